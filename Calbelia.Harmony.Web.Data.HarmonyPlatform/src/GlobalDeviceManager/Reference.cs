namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Dat" +
        "a")]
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
        PCTV = 53,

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GlobalDeviceManager.IGlobalDeviceManager")]
    public interface IGlobalDeviceManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IGlobalDeviceManager/GetInputInfo", ReplyAction="http://tempuri.org/IGlobalDeviceManager/GetInputInfoResponse")]
        System.IAsyncResult BeginGetInputInfo(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> versionIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputInformation> EndGetInputInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IGlobalDeviceManager/GetDeviceInputType", ReplyAction="http://tempuri.org/IGlobalDeviceManager/GetDeviceInputTypeResponse")]
        System.IAsyncResult BeginGetDeviceInputType(Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId deviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.CountryType countryType, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType EndGetDeviceInputType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IGlobalDeviceManager/GetGlobalDevices", ReplyAction="http://tempuri.org/IGlobalDeviceManager/GetGlobalDevicesResponse")]
        System.IAsyncResult BeginGetGlobalDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId> deviceVersionIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice> EndGetGlobalDevices(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Icon", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Dat" +
        "a")]
    public enum Icon : int {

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
        Revue = 49,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TVCamera = 50,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppleTV = 51,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Roku = 52,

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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InputType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Dat" +
        "a")]
    public enum InputType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = -2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Discrete = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Toggle = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MenuDiscrete = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MenuToggle = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiMethod = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleInput = 6,
    }
}

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="HelpContent.IHelpContentService")]
    public interface IHelpContentService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IHelpContentService/GetHelpDocument", ReplyAction="http://tempuri.org/IHelpContentService/GetHelpDocumentResponse")]
        System.IAsyncResult BeginGetHelpDocument(string locale, string documentId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.HelpContent.HelpDocument EndGetHelpDocument(System.IAsyncResult result);
    }
}
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InfraredAnalysisManager.IInfraredAnalysisManager")]
    public interface IInfraredAnalysisManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IInfraredAnalysisManager/AnalyzeInfrared", ReplyAction="http://tempuri.org/IInfraredAnalysisManager/AnalyzeInfraredResponse")]
        System.IAsyncResult BeginAnalyzeInfrared(Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.DeviceId deviceId, string rawSequence, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager.AnalyzeInfraredResult EndAnalyzeInfrared(System.IAsyncResult result);
    }
}
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductManager {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonDefinitionType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Product.Dat" +
        "aContract")]
    public enum ButtonDefinitionType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonModifiableButton = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FavoriteChannelButton = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        StandardButton = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        QuickPowerButton = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeButton = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompilerArchitectureType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Co" +
        "ntracts.Data")]
    public enum CompilerArchitectureType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActivityCompiledController = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CompiledController = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmartController = 3,
    }
}
