namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    
    
    /// <summary>
    /// UserTargetOperation
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserTargetOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Cont" +
        "racts.Data.Logging")]
    public enum UserTargetOperation : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddRemote = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddSetupRating = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AnalyzeIR = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Authentication = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckLatestFirmware = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DetectLanguage = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DetectLanguageForMultiCodeDevice = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadFirmware = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetAllTeachingCommands = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetButtonMaps = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetCommands = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetDevice = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetDevices = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetMyAccount = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetPasswordQuestion = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRemote = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRemoteCanvas = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRemoteConfigAndStartConfigUpdate = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRootButtonMap = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetTaskCache = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HandleGlobalError = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Operation = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegisterSuccessfulCompile = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResetToDefaultButtonMaps = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SearchGlobalDevice = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SearchGlobalDevices = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SearchManufacturers = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SearchPublicDevices = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartCompile = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnitDisconnected = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnitInitialization = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateButtonMaps = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateMultiple = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateMyAccountProperties = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateMyData = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdatePasswordByOldPassword = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdatePasswordByPasswordAnswer = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdatePasswordQuestionAndAnswer = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidateAuthentication = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidateDevice = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SubmitUserDataLogs = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetActivities = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveActivities = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CrashLog = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddPublicDevice = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddPrivateDevice = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EasyZapperMigration = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveRemoteSettings = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRootDeviceModeButtonMap = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoadXapCache = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResetToDefaultDeviceModeButtonMaps = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateDeviceModeButtonMaps = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetInputInfo = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteSync = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeleteActivities = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRemoteDefinitions = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetUserFeatures = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveUserFeatures = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeleteUserFeatures = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetDefaultButtonMaps = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveButtonMaps = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResetActivitiesToDefault = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetActivityRoles = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRecommendedActivitiesFromDevicesAsync = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeleteDevices = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResolvePrimaryDeviceForActivityAsync = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActivityManagerPing = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SimpleGetActivities = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetActivityTypesAndRoles = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartTeachingSession = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetTeachingStatus = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartIsRemoteSyncRequired = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartIsUserConfigChanged = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateUserModeMapping = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveWifiNetworkSettings = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveUnitProperties = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BeginGetAvailableWifiNetworks = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetSavedWifiNetworkSettings = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NinjectInvocation = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BeginGetWifiNetworkStatus = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetAllLocales = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetDefaultLocaleMappings = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveRemoteProperties = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetKeyboardLocales = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeleteButtonMaps = 85,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddRemoteToAccount = 86,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsolatedStorageSave = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartCompileWithLocaleId = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SavePairings = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetAccountProducts = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetActivityUserModeMappingByAccountId = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveUserActivityModeMappings = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveAuthToken = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetUserAuthToken = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveProvisionSettings = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateForUser = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BeginGetProvisionSettingStatus = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRemoteSettings = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRootButtonMapForSurface = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreateNewAccountForHouseHold = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BeginSyncRemote = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BeginGetDeviceInfo = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetLatestFirmwareUpdate = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetNamedActivityTypes = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRemoteContext = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PushSyncNotification = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetProvisionInfo = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveProvisionInfo = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetRequest = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PostResponse = 110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteSyncRequired = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateDevices = 112,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnTextingDeviceChanged = 113,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetImageStoreInfo = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateMyHousehold = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MigrateEasyZapperAccount = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetOnRemoteChanges = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveConfigChanged = 118,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreateButtonMaps = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveSequence = 120,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeleteSequence = 121,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnActivityChanged = 122,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HubFirmwareUpgrade = 123,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteOperation = 124,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientInfo = 125,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FixIncorrectModelNumber = 126,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReplaceDevice = 127,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BeginSimplePostResponse = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplicationException = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSException = 130,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommunicationException = 131,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecureControllerHandshake = 132,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoveAccountFromHousehold = 133,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ValidateUser = 134,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Login = 135,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsLoggedIn = 136,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Logout = 137,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountManagerPing = 138,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetProductButtonList = 139,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetProduct = 140,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetHarmonyProducts = 141,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifySyncStatus = 142,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetRemoteSyncRequired = 143,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        General = 144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UploadImage = 145,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadConfigURI = 146,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddRemoteByMode = 147,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserAccountCloning = 148,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpgradeOrDowngrade = 149,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetActivityTypeRoles = 150,
    }
    
    
    /// <summary>
    /// VendorId
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VendorId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Product.DataCon" +
        "tract")]
    public enum VendorId : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Calbelia = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dish = 1,
    }
}
