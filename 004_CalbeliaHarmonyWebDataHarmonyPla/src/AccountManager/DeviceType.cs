namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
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
}
