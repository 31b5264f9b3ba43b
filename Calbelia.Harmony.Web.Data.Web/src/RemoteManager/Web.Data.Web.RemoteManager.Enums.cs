/*
 * Remote-level enums for the background image source, capability bits and sync state, each
 * numbered from 0.
 */
namespace Calbelia.Harmony.Web.Data.Web.RemoteManager
{
    using System;
    using System.Runtime.Serialization;

    public enum BackgroundImageType
    {
        DefaultImage = 0,
        UserImage = 1,
    }

    /// <summary>
    /// Each capability is a single bit, so a remote's set is built with OR: SupportsActivities |
    /// SupportsWifi is 17, and None (0) means no bit is set.
    /// </summary>
    [DataContract]
    [Flags]
    public enum RemoteCapabilities
    {
        [EnumMember] None = 0,
        [EnumMember] SupportsActivities = 1,
        [EnumMember] SupportsButtonMap = 2,
        [EnumMember] SupportsFavoriteChannels = 4,
        [EnumMember] SupportsModeMap = 8,
        [EnumMember] SupportsWifi = 16,
        [EnumMember] SupportsRemoteSettings = 32,
        [EnumMember] SupportsColourDisplay = 64
    }

    /// <summary>
    /// Unknown is 0, so a default or unset SyncStatus reads as Unknown.
    /// </summary>
    public enum SyncStatus
    {
        Unknown,
        Successful,
        Failed,
        Expired,
        Waiting,
        Completed,
        Default,
        Processing
    }
}
