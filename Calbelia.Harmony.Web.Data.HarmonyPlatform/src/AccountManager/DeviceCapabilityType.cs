namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceCapabilityType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Comm" +
        "on.Contracts.Data")]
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
        Lightbulb = 44,
        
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

        // a device controlled by key presses sent over the home network (IP)
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DCAP_IP_KEYPRESS,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlViaSonosHTTPAPI,
    }
}
