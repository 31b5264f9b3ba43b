namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TargetType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public enum TargetType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountManager = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteManager = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceManager = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoggingManager = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebClient = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActivityManager = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DesktopService = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthenticationManager = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GlobalDeviceManager = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserFeatureManager = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InfraredAnalysisManager = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserButtonMappingManager = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeletionManager = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserAccountDirector = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecurityDirector = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PushServer = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CoreControl = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductManager = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FavoriteChannelImageManager = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirmwareRetriever = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContentManager = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        KaDevice = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentService = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeServer = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GeorestrictionsServer = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AUTOMATION_CONFIG = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Account = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Action = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Activity = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActivityManifest = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddRemote = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Analytics = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppFix = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppMessageDialog = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppMethod = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Application = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthenticationSignInRest = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutomationConfig = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Browser = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Button = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ButtonMapping = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientApp = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommunicationFailure = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Configuration = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectRemoteAndHubView = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Control = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Controller = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CountryContent = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DEVICE_VIEW = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DashBoardPage = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dashboard = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DashboardTaskFavoriteChannelId = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataAccess = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataProcessingComplete = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DesktopServicesRest = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Device = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceDetails = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceFirmware = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dialog = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Directory = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMService = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Errors = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Exception = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        F = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Firmware = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirmwareUpgradeViewModel = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FrameWork = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GENERAL = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GLOBALSTATE = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        General = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GlobalDeviceService = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HARMONY_SERVICES = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HBUS = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HBusCommunicator = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HC = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Harmony = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HarmonyDevice = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HarmonyHub = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HarmonyPlatformServiceClient = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HarmonyWebService = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HomeAutomation = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HouseholdViewModel = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HttpRequest = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hub = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HubConnection = 85,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HubDiscoveryManager = 86,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HubInBox = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IPScanResults = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageDataAccess = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InitiateFirmwareUpgradeOnRemote = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IoExceptions = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JavaScript = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Js_App = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Listdatatemplate = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Login = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoginController = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LogoSilver = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MSG = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManufacturerFAQ = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MartiniCoreApp = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MartiniWeb = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MicroService = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Miscellaneous = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Models = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MyHarmonyWebApplication = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NA = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonExactMatchDeviceFromNetrics = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nothing = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationProgressBar = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Page = 110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PageData = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartnerService = 112,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlatformService = 113,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Product = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REMOTE = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Redesign = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Remote = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteAdapter = 118,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteConfigurations = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteControl = 120,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteEdit = 121,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteFirmware = 122,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemotePeripheral = 123,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteSetting = 124,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteSettings = 125,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteSyncTask = 126,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteSyncUserControlModel = 127,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteUpdateManager = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteUpdateSettings = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Remote_AddRemoteByMode = 130,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestService = 131,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Roku = 132,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RoleToDeviceMapping = 133,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RoomManagement = 134,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SLP = 135,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SYNC = 136,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SensitivePoint = 137,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sensor = 138,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Server = 139,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Service = 140,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceAPI = 141,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceCallback = 142,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceConf = 143,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Service_Error = 144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Setting = 145,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Settings = 146,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Setup = 147,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SpeakerDevice = 148,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StaticText = 149,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Status = 150,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 151,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Support_FAQ = 152,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SyncData = 153,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SyncProgressView = 154,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        System_JSON_Object_v2 = 155,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Task = 156,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaskController = 157,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tasks = 158,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimerFunctionality = 159,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 160,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 161,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 162,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserAccount = 163,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserConfirm = 164,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserProfile = 165,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidationFailure = 166,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 167,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        View = 168,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirtualDevice = 169,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WCFService = 170,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WFMActivityController = 171,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WIFI = 172,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Web = 173,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebDeviceManager = 174,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebRequest = 175,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebServicesClient = 176,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebUserAccountDirector = 177,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebUserButtonMappingManager = 178,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WelcomePage = 179,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Wifi = 180,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Window = 181,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Workbench = 182,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZWAVEDEVICELIST = 183,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZigBeeZWaveDevices = 184,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        remote = 185,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        unknown = 186,
    }
}
