/*
 * Declares three client contracts, one per remote service area: user accounts and remotes, button
 * maps and mode mappings, and per-device user features. Each contract uses the event-based
 * asynchronous pattern: an XxxAsync method starts a call and returns nothing, and its outcome can
 * only arrive later through the matching XxxCompleted event, which every XxxAsync method declared
 * here has. A caller therefore subscribes to the event before starting the call, and handles the
 * result in the handler rather than after the method returns. Each interface takes its parameter
 * types from its own namespace (UserAccountDirector, UserButtonMappingManager,
 * UserFeatureManager). Same-named types from different namespaces, such as AccountId or DeviceId,
 * are distinct types and cannot be passed from one client to another without conversion.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service {

    #region IUserAccountDirectorClient

    /// <summary>
    /// Contract for the account-level service: activities, remotes, products, devices, remote
    /// settings, migrations and support-policy lookups. Completion events are grouped at the top
    /// and start methods below, except PutCapabilitiesCompleted, which sits beside its method.
    /// Where a method comes in two overloads, the longer one adds a trailing state object;
    /// AsyncCompletedEventArgs exposes a UserState property through which handlers can tell apart
    /// several in-flight calls that share one event.
    /// </summary>
    public interface IUserAccountDirectorClient {
        
        /// <summary>
        /// This args type comes from the UserAccountDirector namespace and is a different type from
        /// the one used by IUserFeatureManagerClient.PingCompleted, so one handler method cannot be
        /// attached to both events unless its parameter accepts both types.
        /// </summary>
        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PingCompletedEventArgs> PingCompleted;

        /// <summary>
        /// Declared with the base AsyncCompletedEventArgs, so a handler can read only Error,
        /// Cancelled and UserState here; saving activities reports no typed result through this
        /// event.
        /// </summary>
        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveActivitiesCompleted;

        /// <summary>
        /// Also uses the base args type, so log submission reports only completion, failure or
        /// cancellation.
        /// </summary>
        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SubmitUserDataLogsCompleted;

        /// <summary>
        /// AddRemote and AddRemoteToAccount are separate operations with separate events, so a
        /// handler on one is not raised by a call to the other.
        /// </summary>
        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AddRemoteCompletedEventArgs> AddRemoteCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AddRemoteToAccountCompletedEventArgs> AddRemoteToAccountCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetProductCapabilitiesCompletedEventArgs> GetProductCapabilitiesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetHouseholdProductsCompletedEventArgs> GetHouseholdProductsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.OnTextingDeviceChangedCompletedEventArgs> OnTextingDeviceChangedCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateDevicesCompletedEventArgs> UpdateDevicesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetAccountsProductsCompletedEventArgs> GetAccountsProductsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateEasyZapperAccountCompletedEventArgs> MigrateEasyZapperAccountCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetEasyZapperAccountDetailsCompletedEventArgs> GetEasyZapperAccountDetailsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SimpleGetActivitiesCompletedEventArgs> SimpleGetActivitiesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetRemoteSettingsCompletedEventArgs> GetRemoteSettingsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SaveRemoteSettingsCompletedEventArgs> SaveRemoteSettingsCompleted;

        /// <summary>
        /// Replacing a user device reports no typed result; only Error, Cancelled and UserState
        /// reach the handler.
        /// </summary>
        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ReplaceUserDeviceCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateDevicesAndActivitiesCompletedEventArgs> MigrateDevicesAndActivitiesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateDeviceCommandsCompletedEventArgs> UpdateDeviceCommandsCompleted;

        /// <summary>
        /// Registering a sync reports no typed result through this event.
        /// </summary>
        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterSuccessfulSyncCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetRecommendedActivitiesCompletedEventArgs> GetRecommendedActivitiesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityRolesCompletedEventArgs> GetActivityRolesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypeRolesCompletedEventArgs> GetActivityTypeRolesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypesAndRolesCompletedEventArgs> GetActivityTypesAndRolesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetSmartTVMenuNamesCompletedEventArgs> GetSmartTVMenuNamesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetGlobalRemoteCompletedEventArgs> GetGlobalRemoteCompleted;

        /// <summary>
        /// A handler attached here receives the outcome of SecureSearchUserAsync, whose request
        /// includes a challenge byte array.
        /// </summary>
        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SecureSearchUserCompletedEventArgs> SecureSearchUserCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetCustomerSupportPolicyByAccountIdCompletedEventArgs> GetCustomerSupportPolicyByAccountIdCompleted;

        /// <summary>
        /// Declared as part of the contract, so every implementation must provide it even though no
        /// start method in this interface names it.
        /// </summary>
        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetCustomerSupportPolicyForAccountIdsCompletedEventArgs> GetCustomerSupportPolicyForAccountIdsCompleted;

        /// <summary>
        /// Has no overload with a state object, so concurrent pings cannot be told apart through
        /// UserState.
        /// </summary>
        void PingAsync();

        /// <summary>
        /// The short overload carries no state object; use the overload below when several saves
        /// may complete through the same SaveActivitiesCompleted handler.
        /// </summary>
        void SaveActivitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Activity> activities);

        void SaveActivitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Activity> activities, object userState);

        /// <summary>
        /// Reads activities for a single account; the result arrives in
        /// SimpleGetActivitiesCompletedEventArgs.
        /// </summary>
        void SimpleGetActivitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId);

        void SimpleGetActivitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, object userState);

        /// <summary>
        /// Takes a serial number, an email and a raw challenge byte array; the array is a reference
        /// type, so the caller should not change its contents while the call is in progress unless
        /// the implementation is known to copy it.
        /// </summary>
        void SecureSearchUserAsync(string serialNumber, string email, byte[] challenge);

        void SecureSearchUserAsync(string serialNumber, string email, byte[] challenge, object userState);

        /// <summary>
        /// Unlike most overloads, the trailing state parameter here is named asyncState; it plays
        /// the same role as userState elsewhere. The log type is a plain int, so the contract
        /// itself does not restrict its range.
        /// </summary>
        void SubmitUserDataLogsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ClientUserDataLog> clientUserDataLogs, string userEmail, int logType);

        void SubmitUserDataLogsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ClientUserDataLog> clientUserDataLogs, string userEmail, int logType, object asyncState);

        /// <summary>
        /// USB vendor and product identifiers are passed as strings, and the skin as an int,
        /// whereas the button-map client takes skin identifiers as long.
        /// </summary>
        void AddRemoteAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber);

        void AddRemoteAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber, object userState);

        /// <summary>
        /// Bundles the remote details into one RemoteInfo object rather than separate arguments as
        /// AddRemoteAsync does.
        /// </summary>
        void AddRemoteToAccountAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteInfo remoteInfo);

        void AddRemoteToAccountAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteInfo remoteInfo, object userState);

        void GetProductCapabilitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest productCapabilitiesRequest);

        void GetProductCapabilitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest productCapabilitiesRequest, object userState);

        /// <summary>
        /// Takes a collection of account ids, so one call can cover several accounts;
        /// GetAccountsProductsAsync below takes the same parameter type.
        /// </summary>
        void GetHouseholdProductsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId> accountIds);

        void GetHouseholdProductsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId> accountIds, object userState);

        /// <summary>
        /// Only offered with a state object; callers with no state to pass can supply null.
        /// </summary>
        void OnTextingDeviceChangedAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.TransportTypeOperation> transportTypeOperations, object userState);

        /// <summary>
        /// UpdateDevicesAsync and UpdateDeviceCommandsAsync take the same Operation type but report
        /// through different events with different args types.
        /// </summary>
        void UpdateDevicesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation operation, object userState);

        void UpdateDeviceCommandsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation operation, object userState);

        /// <summary>
        /// Only offered with a state object, named asyncState here.
        /// </summary>
        void GetAccountsProductsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId> accountIds, object asyncState);

        /// <summary>
        /// Takes a single request object; the outcome arrives in
        /// MigrateEasyZapperAccountCompletedEventArgs.
        /// </summary>
        void MigrateEasyZapperAccountAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateEasyZapperAccountRequest request, object asyncState);

        void GetEasyZapperAccountDetailsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetEasyZapperAccountDetailsRequest request, object asyncState);

        /// <summary>
        /// Settings are addressed by both an account id and a remote id; SaveRemoteSettingsAsync
        /// below takes the same pair plus the settings collection.
        /// </summary>
        void GetRemoteSettingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, object userState);

        void SaveRemoteSettingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSetting> remoteSettings, object userState);

        /// <summary>
        /// Identifies the account and both devices by plain strings rather than the AccountId type
        /// used by most other methods, so values from typed ids must be converted before calling.
        /// </summary>
        void ReplaceUserDeviceAsync(string accountId, string existingDeviceId, string replacementDeviceId, object userState);

        void MigrateDevicesAndActivitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesRequest request, object userState);

        /// <summary>
        /// Account and remote are passed as strings; completion is reported through
        /// RegisterSuccessfulSyncCompleted with the base args type.
        /// </summary>
        void RegisterSuccessfulSyncAsync(string accountId, string remoteId);

        void RegisterSuccessfulSyncAsync(string accountId, string remoteId, object userState);

        void GetRecommendedActivitiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetRecommendedActivitiesRequest request, object userState);

        /// <summary>
        /// Declared among the start methods rather than with the other events; it is still an
        /// ordinary member of the interface and must be implemented.
        /// </summary>
        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PutCapabilitiesCompletedEventArgs> PutCapabilitiesCompleted;

        /// <summary>
        /// The account id is a string here, while the capabilities travel as a UserHubCapabilities
        /// object.
        /// </summary>
        void PutCapabilitiesAsync(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserHubCapabilities userHubCapabilities, object userState);

        /// <summary>
        /// The three role lookups each take their own request type and raise their own event, so a
        /// handler for one does not see results of the others.
        /// </summary>
        void GetActivityRolesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityRolesRequest request, object userState);

        void GetActivityTypeRolesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypeRolesRequest request, object userState);

        void GetActivityTypesAndRolesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypesAndRolesRequest request, object userState);

        /// <summary>
        /// Takes no input besides the state object.
        /// </summary>
        void GetSmartTVMenuNamesAsync(object userState);

        /// <summary>
        /// Looks up by serial number only; the overload below adds a state object.
        /// </summary>
        void GetGlobalRemoteAsync(string serialNumber);

        void GetGlobalRemoteAsync(string serialNumber, object userState);

        /// <summary>
        /// Takes one AccountId; the result arrives in
        /// GetCustomerSupportPolicyByAccountIdCompletedEventArgs.
        /// </summary>
        void GetCustomerSupportPolicyByAccountIdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId);

        void GetCustomerSupportPolicyByAccountIdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, object userState);
    }

    #endregion


    #region IUserButtonMappingManagerClient

    /// <summary>
    /// Contract for the button-mapping service: creating, reading, saving, restoring and deleting
    /// button maps, device-mode maps, sequences and user mode mappings. All id and map types come
    /// from the UserButtonMappingManager namespace, including its own AccountId. Several operations
    /// take parallel device-id and activity-id collections, and some identify skins, surfaces and
    /// accounts by plain long values.
    /// </summary>
    public interface IUserButtonMappingManagerClient {
        
        /// <summary>
        /// Saving button maps reports no typed result; only Error, Cancelled and UserState are
        /// available to the handler.
        /// </summary>
        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveButtonMapsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetButtonMapsCompletedEventArgs> GetButtonMapsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetDefaultButtonMapsCompletedEventArgs> GetDefaultButtonMapsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetRemoteCanvasCompletedEventArgs> GetRemoteCanvasCompleted;

        /// <summary>
        /// Both restore operations and the delete below use the base args type, so their handlers
        /// learn only whether the call finished, failed or was cancelled.
        /// </summary>
        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RestoreToDefaultButtonMapsCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteButtonMapsCompleted;

        /// <summary>
        /// Creation, unlike saving, reports a typed result through
        /// CreateButtonMapsCompletedEventArgs.
        /// </summary>
        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.CreateButtonMapsCompletedEventArgs> CreateButtonMapsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetImageStoreInfoCompletedEventArgs> GetImageStoreInfoCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteTaughtCommandButtonMapsCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteTaughtDeviceModeCommandButtonMapsCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateDeviceModeButtonMapsCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetToDefaultDeviceModeButtonMapsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetRootDeviceModeButtonMapCompletedEventArgs> GetRootDeviceModeButtonMapCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetDeviceModeButtonMapsCompletedEventArgs> GetDeviceModeButtonMapsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UpdateUserModeMappingCompletedEventArgs> UpdateUserModeMappingCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetActivityUserModeMappingByAccountIdCompletedEventArgs> GetActivityUserModeMappingByAccountIdCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveUserActivityModeMappingsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetRootButtonMapForSurfaceCompletedEventArgs> GetRootButtonMapForSurfaceCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetNamedActivityTypesCompletedEventArgs> GetNamedActivityTypesCompleted;

        /// <summary>
        /// Saving and deleting a sequence both report typed results, unlike the other save and
        /// delete operations in this interface.
        /// </summary>
        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SaveSequenceCompletedEventArgs> SaveSequenceCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeleteSequenceCompletedEventArgs> DeleteSequenceCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.OnActivityChangedCompletedEventArgs> OnActivityChangedCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsCompletedEventArgs> RegenerateButtonMapsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GetUserModeMappingsCompletedEventArgs> GetUserModeMappingsCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SaveUserModeMappingsCompletedEventArgs> SaveUserModeMappingsCompleted;

        /// <summary>
        /// Resetting user mode mappings reports no typed result.
        /// </summary>
        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetUserModeMappingsCompleted;

        /// <summary>
        /// Accepts the abstract map type, so one collection can hold any concrete button-map kind.
        /// </summary>
        void SaveButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> buttonMaps);
        
        void SaveButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> buttonMaps, object userState);

        /// <summary>
        /// Device ids and activity ids are passed as two separate AbstractId collections, together
        /// with a skin id, the account and a surface id given as a long.
        /// </summary>
        void GetButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId);
        
        void GetButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, object userState);

        /// <summary>
        /// Unlike GetButtonMapsAsync, takes the concrete DeviceId and ActivityId collection types
        /// and no surface id.
        /// </summary>
        void GetDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId);
        
        void GetDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, object userState);

        /// <summary>
        /// Takes the same device, activity, skin and account arguments as GetButtonMapsAsync
        /// without the surface id; the outcome carries no typed result.
        /// </summary>
        void RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId);
        
        void RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, object userState);

        /// <summary>
        /// Takes only a skin id, as a long.
        /// </summary>
        void GetRemoteCanvasAsync(long skinId);
        
        void GetRemoteCanvasAsync(long skinId, object userState);

        /// <summary>
        /// Selects maps by their own ids rather than by device and activity, unlike
        /// RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync.
        /// </summary>
        void RestoreToDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> buttonMapIds);
        
        void RestoreToDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> buttonMapIds, object userState);

        /// <summary>
        /// Only offered with a state object; deletion is selected by device ids and activity ids.
        /// </summary>
        void DeleteButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, object userState);

        /// <summary>
        /// Takes no input besides the optional state object.
        /// </summary>
        void GetImageStoreInfoAsync();
        
        void GetImageStoreInfoAsync(object userState);

        /// <summary>
        /// Only offered with a state object, and takes DeviceId values rather than AbstractId.
        /// </summary>
        void GetDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, object userState);

        /// <summary>
        /// Takes a collection of ButtonMap objects, although the parameter name is singular.
        /// </summary>
        void UpdateDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> deviceButtonMap);
        
        void UpdateDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> deviceButtonMap, object userState);

        /// <summary>
        /// Selects maps by ButtonMapId, the same id type used by the sequence methods below.
        /// </summary>
        void ResetToDefaultDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId> buttonMapIds);
        
        void ResetToDefaultDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId> buttonMapIds, object userState);

        /// <summary>
        /// Takes a RemoteId from this interface's namespace, a different type from the
        /// UserAccountDirector RemoteId.
        /// </summary>
        void GetRootDeviceModeButtonMapAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId remoteId);
        
        void GetRootDeviceModeButtonMapAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId remoteId, object userState);

        /// <summary>
        /// The dictionary maps each ButtonMapType to one DeviceId, so a call can assign at most one
        /// device per map type; the bool chooses whether the mode mapping is deleted.
        /// </summary>
        void UpdateUserModeMappingAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> buttonMaptypes, bool deleteModeMapping);
        
        void UpdateUserModeMappingAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> buttonMaptypes, bool deleteModeMapping, object userState);

        /// <summary>
        /// Reads activity mode mappings for one account; the result arrives in
        /// GetActivityUserModeMappingByAccountIdCompletedEventArgs.
        /// </summary>
        void GetActivityUserModeMappingByAccountIdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, object userState);

        /// <summary>
        /// Activity mode mappings are saved as UserActivityModeMappingInfo items, a different type
        /// from the UserModeMappingInfo used by SaveUserModeMappingsAsync.
        /// </summary>
        void SaveUserActivityModeMappingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos, object userState);

        /// <summary>
        /// The surface is passed here as a SurfaceId object, whereas GetButtonMapsAsync and
        /// CreateButtonMapsAsync pass it as a long.
        /// </summary>
        void GetRootButtonMapForSurfaceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId surfaceId, object userState);

        /// <summary>
        /// Takes only a skin id, as a long.
        /// </summary>
        void GetNamedActivityTypesAsync(long remoteSkinId, object userState);

        /// <summary>
        /// Same argument list as the longer GetButtonMapsAsync overload, but reports through
        /// CreateButtonMapsCompleted.
        /// </summary>
        void CreateButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, object userState);

        /// <summary>
        /// Saving takes a whole Sequence object, while deleting below takes only a long sequence
        /// id; both also need the account and the owning button map id.
        /// </summary>
        void SaveSequenceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence sequence, object userState);

        void DeleteSequenceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, long sequenceId, object userState);

        /// <summary>
        /// Taught commands are selected here by name strings, while the device-mode variant below
        /// selects them by long ids.
        /// </summary>
        void DeleteTaughtCommandButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, System.Collections.ObjectModel.ObservableCollection<string> taughtCommandNames, object userState);

        void DeleteTaughtDeviceModeCommandButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<long> taughtCommandIds, object userState);

        /// <summary>
        /// Takes a single ActivityChangeRequest; the outcome arrives in
        /// OnActivityChangedCompletedEventArgs.
        /// </summary>
        void OnActivityChangedAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeRequest request, object userState);
        
        /// <summary>
        /// Takes a single request object; the overload below adds a state object.
        /// </summary>
        void RegenerateButtonMapsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request);
        
        void RegenerateButtonMapsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request, object userState);

        /// <summary>
        /// The account is passed as a long here, not as an AccountId object as in
        /// SaveUserModeMappingsAsync.
        /// </summary>
        void GetUserModeMappingsAsync(long accountId, object userState);

        /// <summary>
        /// Mode mappings are sent as UserModeMappingInfo items for one account.
        /// </summary>
        void SaveUserModeMappingsAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> modeMapInfos, object userState);

        /// <summary>
        /// Like GetUserModeMappingsAsync, identifies the account by a long.
        /// </summary>
        void ResetUserModeMappingsAsync(long accountId, object userState);
    }

    #endregion


    #region IUserFeatureManagerClient

    /// <summary>
    /// Contract for the per-device feature service: ping, read, save and delete user features and
    /// copy features from a global device version. Its types come from the UserFeatureManager
    /// namespace, so DeviceId here is distinct from the button-mapping DeviceId.
    /// </summary>
    public interface IUserFeatureManagerClient {
        
        /// <summary>
        /// A separate event from IUserAccountDirectorClient.PingCompleted, with its own args type.
        /// </summary>
        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.PingCompletedEventArgs> PingCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.GetUserFeaturesCompletedEventArgs> GetUserFeaturesCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveUserFeaturesCompleted;

        /// <summary>
        /// Open and close completion use the base args type, so handlers receive only Error,
        /// Cancelled and UserState.
        /// </summary>
        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteUserFeaturesCompleted;

        event System.EventHandler<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.CopyFeaturesFromGlobalDeviceCompletedEventArgs> CopyFeaturesFromGlobalDeviceCompleted;

        void PingAsync();

        /// <summary>
        /// Reads features for the devices in the collection; the result arrives in
        /// GetUserFeaturesCompletedEventArgs.
        /// </summary>
        void GetUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceId> devicesInAccount);
        
        void GetUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceId> devicesInAccount, object userState);

        /// <summary>
        /// Save and delete take the same DeviceFeature collection type, so a collection read and
        /// edited by a caller can be passed to either.
        /// </summary>
        void SaveUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature> userfeatures);
        
        void SaveUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature> userfeatures, object userState);

        void DeleteUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature> userfeatures);
        
        void DeleteUserFeaturesAsync(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature> userfeatures, object userState);

        /// <summary>
        /// Takes the target device and a GlobalDeviceVersionId naming the global device version to
        /// copy from; the result arrives in CopyFeaturesFromGlobalDeviceCompletedEventArgs.
        /// </summary>
        void CopyFeaturesFromGlobalDeviceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceId deviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.GlobalDeviceVersionId globalDeviceVersionId);
        
        void CopyFeaturesFromGlobalDeviceAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceId deviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.GlobalDeviceVersionId globalDeviceVersionId, object userState);
    }

    #endregion

}
