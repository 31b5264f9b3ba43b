using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Serialized by member name under the contract namespace. Renaming a member breaks stored
    /// activities, and appending keeps the existing numeric values.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public enum ActivityType
    {
        [EnumMember]
        NotSpecified,
        [EnumMember]
        WatchTV,
        [EnumMember]
        WatchDvd,
        [EnumMember]
        PlayGame,
        [EnumMember]
        ListenToMusic,
        [EnumMember]
        Custom,
        [EnumMember]
        SurfWeb,
        [EnumMember]
        WatchNetflix,
        [EnumMember]
        MakeVideoCall,
        [EnumMember]
        WatchAppleTV,
        [EnumMember]
        WatchRoku,
        [EnumMember]
        PCTV,
        [EnumMember]
        SmartTV,
        [EnumMember]
        WatchFireTV,
        [EnumMember]
        ListenToSonos,
		[EnumMember]
        WatchApp,
        [EnumMember]
		ListenToSpeaker
    }
}
