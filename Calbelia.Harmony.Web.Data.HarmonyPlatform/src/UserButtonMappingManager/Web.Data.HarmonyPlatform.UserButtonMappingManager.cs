namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    
    
    /// <summary>
    /// ActivityType
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataC" +
        "ontract.Activity")]
    public enum ActivityType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchTV = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchDvd = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlayGame = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListenToMusic = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Custom = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurfWeb = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchNetflix = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MakeVideoCall = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchAppleTV = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchRoku = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PCTV = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmartTV = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchFireTV = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListenToSonos = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WatchApp = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListenToSpeaker = 16,
    }
    
    /// <summary>
    /// ButtonMapType
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonMapType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Commo" +
        "n.Contracts.Data")]
    public enum ButtonMapType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoSetting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeTV = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeCable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeDVD = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeAux = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Root = 5,
    }
    
    /// <summary>
    /// ButtonState
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonState", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Da" +
        "taContract.UserButtonMapping")]
    public enum ButtonState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Original = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Added = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Modified = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deleted = 4,
    }
    
    /// <summary>
    /// DeviceModeType
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceModeType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Serv" +
        "ices.DataContract.ButtonMapping")]
    public enum DeviceModeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoSetting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeTV = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeCable = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeDVD = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeAux = 4,
    }
    
    /// <summary>
    /// FunctionGroupType
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FunctionGroupType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Serv" +
        "ices.Common.Contracts.Data")]
    public enum FunctionGroupType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Numeric = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientActions = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyboardAlphabets = 1001,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyboardModifiers = 1002,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CursorNavigation = 1003,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyboardSymbols = 1004,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SpecialCharacter = 1005,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyboardFunctions = 1006,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyboardSpecialModifiers = 1007,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyboardNumeric = 1008,
    }
}
