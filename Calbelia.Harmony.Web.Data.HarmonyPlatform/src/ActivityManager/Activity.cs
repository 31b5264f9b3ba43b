namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.ServiceModel;
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceCapabilityType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Dat" +
        "a")]
    public enum DeviceCapabilityType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Volume = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Display = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangingChannel = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlayGame = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlayMedia = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlayMovie = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RunCalbeliaGoogleTV = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputSwitching = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsNetflix = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessInternet = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VideoCalling = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsAppleTV = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsRoku = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomationGateway = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsComputer = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyboardTextEntry = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BluetoothHid = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UsbHid = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IPControl = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BluetoothAvrcp = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HomeAutomation = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MacOS = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WindowsOS = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsSmartTV = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TrackpadHID = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AcceleratedTrackpadHID = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Channels = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentMetaData = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleIPDevice = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Infrared = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoTextEntrySupport = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsMediaPlayer = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsSonos = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HomeControl = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Amplifier = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZigBee = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZWave = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Module = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lock = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Thermostat = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sensor = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dimmer = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Switch = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Netflix = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NexusPlayer = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SupportsOnlineApps = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ColourControl = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Motion = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Moisture = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contact = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Humidity = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alarm = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Temperature = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnergyManagement = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZHub = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BDPlayer = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SoundBar = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HDMICEC = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FourK = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiZone = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MainZone = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shield = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IPPairing = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HEOS = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TCPControl = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IPPairingYesOrNo = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppSupport = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DynamicApps = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProxyRequired = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlexaSupported = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnSupported = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BTAppSupport = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlatformAppleTv = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROD_113_UnSupported_No = 500,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROD_113_UnSupported_Yes = 501,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROD_113_BluetoothHid_Yes = 502,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROD_113_KeyboardTextEntry_Yes = 503,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROD_113_TrackpadHID_Yes = 504,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityGroup", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Ac" +
        "tivity")]
    public enum ActivityGroup : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirtualGeneric = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirtualTelevisionN = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirtualDvd = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirtualCdMulti = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirtualGameConsole = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityRoleType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Ac" +
        "tivity")]
    public enum ActivityRoleType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Volume = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Display = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangingChannel = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PassThrough = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlayGame = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlayMedia = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlayMovie = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RunCalbeliaGoogleTV = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PowerInputActivityRole = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsNetflix = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessInternet = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Silent = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsVideoCall = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsAppleTV = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsRoku = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsComputer = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KeyboardTextEntry = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmartTV = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsMediaPlayer = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsSonos = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsApp = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlsSpeaker = 22,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityState", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Ac" +
        "tivity")]
    public enum ActivityState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Setup = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonSetup = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Ac" +
        "tivity")]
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

}
