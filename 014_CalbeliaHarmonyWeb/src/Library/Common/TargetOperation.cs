namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// Names of complete api call.
    /// </summary>
    public enum TargetOperation
    {
        /// <summary>
        /// Members take implicit values from their position, starting at General = 0, so inserting
        /// or reordering a member shifts the numeric value of every member after it. Append new
        /// members at the end if these values are stored or sent as numbers.
        /// </summary>
        General,
        AddRemote,
        AddSetupRating,
        AnalyzeIR,
        Authentication,
        CheckLatestFirmware,
        DetectLanguage,
        DetectLanguageForMultiCodeDevice,
        DownloadFirmware,
        GetAllTeachingCommands,
        GetButtonMaps,
        GetCommands,
        GetDevice,
        GetDevices,
        GetMyAccount,
        GetPasswordQuestion,
        GetRemote,
        GetRemoteCanvas,
        GetRemoteConfigAndStartConfigUpdate,
        GetRootDeviceModeButtonMap,
        LoadXapCache,
        HandleGlobalError,
        Operation,
        RegisterSuccessfulCompile,
        ResetToDefaultDeviceModeButtonMaps,
        SearchGlobalDevice,
        SearchGlobalDevices,
        SearchManufacturers,
        SearchPublicDevices,
        StartCompile,
        UnitDisconnected,
        UnitInitialization,
        UpdateDeviceModeButtonMaps,
        UpdateMultiple,
        UpdateMyAccountProperties,
        UpdateMyData,
        UpdatePasswordByOldPassword,
        UpdatePasswordByPasswordAnswer,
        UpdatePasswordQuestionAndAnswer,
        ValidateAuthentication,
        ValidateDevice,
        SubmitUserDataLogs,

        /// <summary>
        /// The blank-line groups below only help reading and do not affect any value; numbering
        /// continues straight on from the member above.
        /// </summary>
        GetActivities,
        SaveActivities,
        GetInputInfo,

        RemoteSync,

        DeleteActivities,
        GetRemoteDefinitions,

        GetUserFeatures,
        SaveUserFeatures,
        DeleteUserFeatures,

        GetDefaultButtonMaps,
        SaveButtonMaps,
        ResetActivitiesToDefault,
        GetActivityRoles,
        GetRecommendedActivitiesFromDevicesAsync,
        DeleteDevices,
        ResolvePrimaryDeviceForActivityAsync,

        ActivityManagerPing,
        SimpleGetActivities,
        GetActivityTypesAndRoles,
        StartTeachingSession,
        GetTeachingStatus,

        StartIsRemoteSyncRequired,
        StartIsUserConfigChanged,

        UpdateUserModeMapping,

        SaveWifiNetworkSettings,
        SaveUnitProperties,
        BeginGetAvailableWifiNetworks,
        GetSavedWifiNetworkSettings,

        NinjectInvocation,

        BeginGetWifiNetworkStatus,

        GetAllLocales,
        GetDefaultLocaleMappings,
        SaveRemoteProperties,
        GetKeyboardLocales,
        DeleteButtonMaps,
        AddRemoteToAccount,
        IsolatedStorageSave,
        StartCompileWithLocaleId,
        SavePairings,
        GetAccountProducts,
        GetActivityUserModeMappingByAccountId,
        SaveUserActivityModeMappings,
        SaveAuthToken,
        GetUserAuthToken,

        SaveProvisionSettings,
        UpdateForUser,
        BeginGetProvisionSettingStatus,

        GetRemoteSettings,
        SaveRemoteSettings,

        GetRootButtonMapForSurface,
        CreateNewAccountForHouseHold,

        BeginSyncRemote,

        BeginGetDeviceInfo,
        GetLatestFirmwareUpdate,
        GetNamedActivityTypes,
        GetRemoteContext,
        PushSyncNotification,

        GetProvisionInfo,
        SaveProvisionInfo,

        GetRequest,
        PostResponse,
        RemoteSyncRequired,
        UpdateDevices,
        OnTextingDeviceChanged,

        GetImageStoreInfo,

        UpdateMyHousehold,
        MigrateEasyZapperAccount,
        GetOnRemoteChanges,
        SaveConfigChanged,
        CreateButtonMaps,

        SaveSequence,
        DeleteSequence,

        OnActivityChanged,
        HubFirmwareUpgrade,
        RemoteOperation,
        ClientInfo,
        FixIncorrectModelNumber,
        ReplaceDevice,

        BeginSimplePostResponse,

        ApplicationException,
        DSException,
        CommunicationException,

        SecureControllerHandshake,

        RemoveAccountFromHousehold,
        ValidateUser,
        Login,
        IsLoggedIn,
        Logout,
        AccountManagerPing,
        GetProductButtonList,
        GetProduct,
        GetHarmonyProducts,

        NotifySyncStatus,
        SetRemoteSyncRequired,
        UploadImage,

        DownloadConfigURI,

        GetCountrySearch,
        GetProviders,
        GetProviderChannels,
        GetAllCountry,
        GetDeviceProfile,
        GetUserProfile,
        AddRemoteByMode,
        SaveUserProfile,
        SaveDeviceProfile,
        GetRootButtonMap,
        GetTaskCache,
        ResetToDefaultButtonMaps,
        UpdateButtonMaps,
        CrashLog,
        AddPublicDevice,
        AddPrivateDevice,
        EasyZapperMigration,
        /// <summary>
        /// None sits in the middle of the list, so it is not the default value:
        /// default(TargetOperation) is General.
        /// </summary>
        None,
        Impersonate,
        SaveImage,
        GetImage,
        ContentServiceGet,
        ContentServicePut,
        GetScaledImageData,
        ScalePNGImage,
        GetLatestFirmwareImageUpdate,
        DSControllerOperations,
        HttpProxyOperations,
        ProvisionControllerOperations,
        ServiceControllerOperations,
        RemoteUpdateManagerOperations,
        ProfileHelper,
        CancelChangeWiFiSettings,
        TaskXAPLoading,
        DeferredExecutionManager,

        GetHubSysInfo,
        RFPairing,
        GetHubRFConnectivityStatus,
        InitiateHubProvision,
        ProvisionRemoteWithMode,
        ReadRemoteOfflineQueue,
        GetMyHouseHold,
        StartSetupSession,
        GetRemoteLogs,
        GetHubLogs,
        FactoryReset,
        FirmwarePatch,
        GetProductCapabilities,
        GetHouseholdProducts,
        RegenerateButtonMaps,
        RFUnPairing,
        UpdateDeviceCommand,
        AuthorizeOnHousehold,
        GetHousehold,
        GetAutomationConfig,
        SaveAutomationConfig,
        MigrateHarmonyAccount,
        RegisterSuccessfulSync,
        GetRecommendedActivities,
        InitiateHubIpScan,
        GetRokuChannels,
        UpgradeOrDowngrade,

        GetUserModeMappings,
        SaveUserModeMappings,
        ResetUserModeMappings,
        SearchMultipleGlobalDevices,
        GetGlobalDevices,
        MobileRedirect,
        GetDefaultTimeZone,
        UpdateAccountProperties,
        GetGeorestrictions,
        GetNestAuthorizationConfig,
        GetZigBeeZWaveManufacturers,

        SendPasswordResetMail,

        RestPlatformGet,
        SearchUser,
        StartIPPair,
        FinishIPPair,
        SearchIPScanDevices,

        GetInstallerInfo,
        GetAllMetaData,
        IPPairStatus,
        GetActivityTypeRoles,
        /// <summary>
        /// An explicit value resets the count, so the member after this one takes this value plus
        /// one.
        /// </summary>
        GetCustomerSupportPolicy = 230,
        GetSupportpolicy
    }
}
