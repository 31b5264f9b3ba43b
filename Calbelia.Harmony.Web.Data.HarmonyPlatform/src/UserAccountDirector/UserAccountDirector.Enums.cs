namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Defines the categories for the devices
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="DeviceType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contrac" +
        "ts.Data")]
    public enum DeviceType : int {
        
        [EnumMemberAttribute()]
        Unknown = 0,
        
        [EnumMemberAttribute()]
        Default = 999,
        
        [EnumMemberAttribute()]
        Amplifier = 19,
        
        [EnumMemberAttribute()]
        AudioVideoSwitch = 30,
        
        [EnumMemberAttribute()]
        CableBox = 14,
        
        [EnumMemberAttribute()]
        CDJukebox = 11,
        
        [EnumMemberAttribute()]
        CDPlayer = 3,
        
        [EnumMemberAttribute()]
        ClimateControl = 45,
        
        [EnumMemberAttribute()]
        Computer = 8,
        
        [EnumMemberAttribute()]
        DAT = 20,
        
        [EnumMemberAttribute()]
        DigitalMusicServer = 33,
        
        [EnumMemberAttribute()]
        DigitalSetTopBox = 12,
        
        [EnumMemberAttribute()]
        DVD = 4,
        
        [EnumMemberAttribute()]
        DVDRecorder = 34,
        
        [EnumMemberAttribute()]
        DVDVCR = 25,
        
        [EnumMemberAttribute()]
        DVDRVCR = 47,
        
        [EnumMemberAttribute()]
        GameConsole = 9,
        
        [EnumMemberAttribute()]
        GameConsoleWithDvd = 23,
        
        [EnumMemberAttribute()]
        HomeAppliance = 44,
        
        [EnumMemberAttribute()]
        Laptop = 10,
        
        [EnumMemberAttribute()]
        LaserdiscPlayer = 28,
        
        [EnumMemberAttribute()]
        LightController = 24,
        
        [EnumMemberAttribute()]
        MediaCenterPC = 35,
        
        [EnumMemberAttribute()]
        MiniSystemCDRadioCassette = 21,
        
        [EnumMemberAttribute()]
        MiniSystemDvdCDRadio = 22,
        
        [EnumMemberAttribute()]
        MiniSystemDvdVcrRadio = 32,
        
        [EnumMemberAttribute()]
        MinidiscPlayer = 29,
        
        [EnumMemberAttribute()]
        Monitor = 13,
        
        [EnumMemberAttribute()]
        Projector = 7,
        
        [EnumMemberAttribute()]
        PVR = 18,
        
        [EnumMemberAttribute()]
        RadioTuner = 36,
        
        [EnumMemberAttribute()]
        Satellite = 16,
        
        [EnumMemberAttribute()]
        StereoReceiver = 5,
        
        [EnumMemberAttribute()]
        TapeDeck = 6,
        
        [EnumMemberAttribute()]
        Television = 1,
        
        [EnumMemberAttribute()]
        TVDVD = 37,
        
        [EnumMemberAttribute()]
        TVDVDVCR = 38,
        
        [EnumMemberAttribute()]
        TVHDD = 48,
        
        [EnumMemberAttribute()]
        TVVCR = 15,
        
        [EnumMemberAttribute()]
        VCR = 2,
        
        [EnumMemberAttribute()]
        ZWave = 46,
        
        [EnumMemberAttribute()]
        TVCamera = 49,
        
        [EnumMemberAttribute()]
        AppleTV = 51,
        
        [EnumMemberAttribute()]
        Roku = 52,
        
        [EnumMemberAttribute()]
        AutomationGateway = 53,
        
        [EnumMemberAttribute()]
        AirConditioner = 54,
        
        [EnumMemberAttribute()]
        Fan = 55,
        
        [EnumMemberAttribute()]
        Blinds = 56,
        
        [EnumMemberAttribute()]
        Controller = 57,
        
        [EnumMemberAttribute()]
        DoorLock = 58,
        
        [EnumMemberAttribute()]
        Thermostat = 59,
        
        [EnumMemberAttribute()]
        Camera = 60,
        
        [EnumMemberAttribute()]
        ProjectorScreen = 61,
        
        [EnumMemberAttribute()]
        TVStand = 62,
        
        [EnumMemberAttribute()]
        MediaPlayer = 63,
        
        [EnumMemberAttribute()]
        Sensor = 65,
        
        [EnumMemberAttribute()]
        Plug = 66,
        
        [EnumMemberAttribute()]
        Dimmer = 67,
        
        [EnumMemberAttribute()]
        SmokeDetector = 68,
        
        [EnumMemberAttribute()]
        Remote = 69,
        
        [EnumMemberAttribute()]
        SoundBar = 70,
    }
    
    /// <summary>
    /// Defines the type of IR command encoding
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="EncodingType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract" +
        ".GlobalDeviceData.Data.Protocol.Infrared")]
    public enum EncodingType : int {
        
        [EnumMemberAttribute()]
        BitEncoding = 0,
        
        [EnumMemberAttribute()]
        BiphasicEncoding = 1,
        
        [EnumMemberAttribute()]
        QuadEncoding = 2,
        
        [EnumMemberAttribute()]
        HexEncoding = 3,
        
        [EnumMemberAttribute()]
        ByteEncoding = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="FeatureState", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract" +
        ".UserFeature")]
    public enum FeatureState : int {
        
        [EnumMemberAttribute()]
        NotCompleted = 0,
        
        [EnumMemberAttribute()]
        Completed = 1,
    }
    
    /// <summary>
    /// Defines the additional processing instructions to use for the Infrared signal, when sending
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="FlagType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Gl" +
        "obalDeviceData.Data.Protocol.Infrared")]
    public enum FlagType : int {
        
        [EnumMemberAttribute()]
        HighBitRate = 0,
        
        [EnumMemberAttribute()]
        NoCarrier = 1,
        
        [EnumMemberAttribute()]
        HighFrequency = 2,
        
        [EnumMemberAttribute()]
        BitToggle = 3,
    }
    
    /// <summary>
    /// Defines the categories for the command functions
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="FunctionGroupType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.C" +
        "ontracts.Data")]
    public enum FunctionGroupType : int {
        
        [EnumMemberAttribute()]
        Default = 0,
        
        [EnumMemberAttribute()]
        Numeric = 2,
        
        [EnumMemberAttribute()]
        ClientActions = 36,
        
        [EnumMemberAttribute()]
        KeyboardAlphabets = 1001,
        
        [EnumMemberAttribute()]
        KeyboardModifiers = 1002,
        
        [EnumMemberAttribute()]
        CursorNavigation = 1003,
        
        [EnumMemberAttribute()]
        KeyboardSymbols = 1004,
        
        [EnumMemberAttribute()]
        SpecialCharacter = 1005,
        
        [EnumMemberAttribute()]
        KeyboardFunctions = 1006,
        
        [EnumMemberAttribute()]
        KeyboardSpecialModifiers = 1007,
        
        [EnumMemberAttribute()]
        KeyboardNumeric = 1008,
    }
    
    /// <summary>
    /// Defines GlobalStateValue Action Set Type.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="GlobalStateValueActionSetType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servic" +
        "es.Common.Contracts.Data")]
    public enum GlobalStateValueActionSetType : int {
        
        [EnumMemberAttribute()]
        NotSpecified = 0,
        
        [EnumMemberAttribute()]
        SetStateValue = 1,
        
        [EnumMemberAttribute()]
        ChangeSetStateValue = 2,
    }
    
    /// <summary>
    /// Defines the modulation scheme used to transmit the Infrared signal.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="IRProtocolSendingTypeContract", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servic" +
        "es.DataContract.GlobalDeviceData.Data.Protocol.Infrared")]
    public enum IRProtocolSendingTypeContract : int {
        
        [EnumMemberAttribute()]
        Normal = 0,
        
        [EnumMemberAttribute()]
        NoCarrier = 1,
        
        [EnumMemberAttribute()]
        HighFrequency = 2,
        
        [EnumMemberAttribute()]
        IRDA = 3,
        
        [EnumMemberAttribute()]
        RadioFrequency = 4,
    }
}
