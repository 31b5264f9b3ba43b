namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlagType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract" +
        ".GlobalDeviceData.Data.Protocol.Infrared")]
    public enum FlagType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HighBitRate = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoCarrier = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HighFrequency = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BitToggle = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAllTeachingCommandsStatus", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceMa" +
        "nager.Contracts.Data")]
    public enum GetAllTeachingCommandsStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedDeviceIdNotFound = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedNoTemplateAvailableForDeviceType = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedDeviceTypeNotSet = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FailedUnknownReason = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalDeviceSearchType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Con" +
        "tracts.Data")]
    public enum GlobalDeviceSearchType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExactMatch = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DidYouMeanMatch = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CloseMatch = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastChanceMatch = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceAutocomplete = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManufacturerAutocomplete = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClassificationMatch = 7,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalDevicesSearchStatus", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Dev" +
        "iceManager.Contracts.Data")]
    public enum GlobalDevicesSearchStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoMatchFound = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DidYouMean = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteModelFound = 3,

        // the IP scan search's answers: the scanned device found in the catalogue, or not
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FoundMatch,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoMatch,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalLanguageSource", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Data.GlobalLanguage")]
    public enum GlobalLanguageSource : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserDevice = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manufacturer = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThirdParty = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalLanguageType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Data.GlobalLanguage")]
    public enum GlobalLanguageType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteLanguage = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceSpecificLanguage = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GenericLanguage = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceTypeManufacturer = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalDeviceOrder", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContra" +
        "ct.GlobalDeviceData.Search")]
    public enum GlobalDeviceOrder : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserDeviceCount = 0,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalLanguageAttributeTypes", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Da" +
        "taContract.GlobalDeviceData.Data.GlobalLanguage")]
    public enum GlobalLanguageAttributeTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Retired = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllCorrectKeyCodes = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HasFullCommandSet = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HasAllCommandsOnTheRemote = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NeedsReview = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HasEmptyKeyCodes = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContainsIrrelevantCommands = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuitedForConfirmIR = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanBeAddedToAPublicDevice = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllCommandsConfirmedWithManufacturer = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllCommandsConfirmedWithCS = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RLAllCommandsConfirmedWithUsersTaughtCommands = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RLMissingMinimumCommands = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RLMissingCommands = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RLCertainCommandsNotConfirmedWithTaughtCommands = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSMinimumCommandsConfirmedByUsers = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCertainCommandsNeedConfirmation = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSNoConfirmation = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 18,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contr" +
        "acts.Data")]
    public enum DeviceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 999,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Amplifier = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AudioVideoSwitch = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CableBox = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CDJukebox = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CDPlayer = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClimateControl = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Computer = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DAT = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DigitalMusicServer = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DigitalSetTopBox = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DVD = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DVDRecorder = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DVDVCR = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DVDRVCR = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GameConsole = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GameConsoleWithDvd = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HomeAppliance = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Laptop = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LaserdiscPlayer = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LightController = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MediaCenterPC = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MiniSystemCDRadioCassette = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MiniSystemDvdCDRadio = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MiniSystemDvdVcrRadio = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MinidiscPlayer = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monitor = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Projector = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PVR = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RadioTuner = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Satellite = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StereoReceiver = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TapeDeck = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Television = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TVDVD = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TVDVDVCR = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TVHDD = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TVVCR = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VCR = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZWave = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TVCamera = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppleTV = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Roku = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomationGateway = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AirConditioner = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fan = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Blinds = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Controller = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoorLock = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Thermostat = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Camera = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProjectorScreen = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TVStand = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MediaPlayer = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sensor = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Plug = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dimmer = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmokeDetector = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Remote = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SoundBar = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Blu_ray = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FireTV = 72,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EncodingType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Da" +
        "taContract.GlobalDeviceData.Data.Protocol.Infrared")]
    public enum EncodingType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BitEncoding = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BiphasicEncoding = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QuadEncoding = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HexEncoding = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ByteEncoding = 4,
    }
}
