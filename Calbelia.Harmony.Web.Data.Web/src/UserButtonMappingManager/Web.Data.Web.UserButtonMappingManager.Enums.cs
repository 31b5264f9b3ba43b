/*
 * Enums for button mapping: device modes, function groups with fixed explicit values, and press
 * kinds.
 */
namespace Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// NoSetting is the 0 default, and ModeTV through ModeAux count up from 1 to 7.
    /// </summary>
    public enum DeviceModeType
    {
        NoSetting = 0,
        ModeTV,
        ModeCable,
        ModeDVD,
        MusicActivity,
        WatchTVActivity,
        MovieActivity,
        ModeAux
    }

    /// <summary>
    /// Values are explicit and sparse, so an integer such as 3 casts to this type without error,
    /// but Enum.IsDefined reports false for it.
    /// </summary>
    [DataContract]
    public enum FunctionGroupType
    {
        [EnumMember] Default = 0,
        [EnumMember] Numeric = 2,
        [EnumMember] ClientActions = 36,
        [EnumMember] KeyboardAlphabets = 1001,
        [EnumMember] KeyboardModifiers = 1002,
        [EnumMember] CursorNavigation = 1003,
        [EnumMember] KeyboardSymbols = 1004,
        [EnumMember] SpecialCharacter = 1005,
        [EnumMember] KeyboardFunctions = 1006,
        [EnumMember] KeyboardSpecialModifiers = 1007,
        [EnumMember] KeyboardNumeric = 1008,
        [EnumMember] HTTPProtocol = 1009,
        // The soft-button groups that the LCD customization keeps (favourite channels, misc).
        [EnumMember] FavoriteChannels = 1010,
        [EnumMember] Misc = 1011,
    }

    /// <summary>
    /// Press kinds numbered 0 to 4, with Unknown as the zero default.
    /// </summary>
    public enum PressActionEventType
    {
        [EnumMember] Unknown = 0,
        [EnumMember] ShortPress = 1,
        [EnumMember] LongPress = 2,
        [EnumMember] DoublePress = 3,
        [EnumMember] UnAssigned = 4
    };
}
