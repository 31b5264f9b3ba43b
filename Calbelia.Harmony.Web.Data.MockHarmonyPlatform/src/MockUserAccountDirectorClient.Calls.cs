/*
 * A mock of the user account director's client that answers every call at once, by raising its
 * completion event on the calling thread, with no error and not cancelled. Calls that write
 * (saving activities and remote settings, adding remotes, taught commands, device control types,
 * hub capabilities, migrations, sync registration) change the injected MockDataModel even when
 * nobody listens. Calls that only read build their answer only when a handler is attached. The
 * model's ConfigurationChanged flag links them: the two saves set it, and registering a successful
 * sync clears it. Each overload without userState forwards to the one with it, passing null.
 */
namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
    using Ninject.Core;

    /// <summary>
    /// The calls of the mock user account director. Each completes synchronously, before the call
    /// returns, with no error and not cancelled, and only when someone has subscribed to its
    /// completion event. Saved activities, saved remote settings and added remotes are kept in
    /// MockDataModel, and later reads answer from there; the activity types and roles, and the
    /// roles each of the caller's devices can fill, come from the model's definitions; the other
    /// calls answer with empty results.
    /// </summary>
    public partial class MockUserAccountDirectorClient
    {
        /// <summary>
        /// Filled by Ninject field injection after construction.
        /// </summary>
        [Inject]
        public MockDataModel MockDataModel;

        public void PingAsync()
        {
            if (PingCompleted != null)
            {
                PingCompleted(this, new PingCompletedEventArgs(new object[] { DateTime.Now }, null, false, null));
            }
        }

        public void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities)
        {
            SaveActivitiesAsync(accountId, activities, null);
        }

        public void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities, object userState)
        {
            // The account id's Value goes through Convert.ToInt64, so a numeric string such as
            // "42" and a boxed number both key the same account, and a null Value becomes 0.
            MockDataModel.SaveActivities(Convert.ToInt64(accountId.Value), activities);
            // The flag is set only after the activities are stored, and before the event is
            // raised, so a handler that reads the model sees both the new activities and the
            // changed configuration.
            MockDataModel.ConfigurationChanged = true;
            if (SaveActivitiesCompleted != null)
            {
                // The completion has no result object; AsyncCompletedEventArgs carries only the
                // error, the cancel flag and userState.
                SaveActivitiesCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
            }
        }

        public void SimpleGetActivitiesAsync(AccountId accountId)
        {
            SimpleGetActivitiesAsync(accountId, null);
        }

        public void SimpleGetActivitiesAsync(AccountId accountId, object userState)
        {
            if (SimpleGetActivitiesCompleted != null)
            {
                // The model's activities are copied into a new ObservableCollection, so adding to
                // or removing from the answered collection does not change the model's list; the
                // Activity objects themselves are the model's.
                var activities = new ObservableCollection<Activity>(MockDataModel.GetActivities(Convert.ToInt64(accountId.Value)));
                SimpleGetActivitiesCompleted(this, new SimpleGetActivitiesCompletedEventArgs(new object[] { activities }, null, false, userState));
            }
        }

        public void SecureSearchUserAsync(string serialNumber, string email, byte[] challenge)
        {
            SecureSearchUserAsync(serialNumber, email, challenge, null);
        }

        public void SecureSearchUserAsync(string serialNumber, string email, byte[] challenge, object userState)
        {
            if (SecureSearchUserCompleted != null)
            {
                // Nothing is searched: the serial number, e-mail and challenge are ignored, and
                // the answer is always a new, empty SearchResult.
                SecureSearchUserCompleted(this, new SecureSearchUserCompletedEventArgs(new object[] { new SearchResult() }, null, false, userState));
            }
        }

        public void AddRemoteAsync(AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber)
        {
            AddRemoteAsync(accountId, usbVid, usbPid, remoteSkin, serialNumber, null);
        }

        public void AddRemoteAsync(AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber, object userState)
        {
            // The USB vendor and product ids play no part; the remote is added under the account
            // with only its skin and serial number, and the id the model hands back is answered.
            long remoteId = MockDataModel.AddRemote(Convert.ToInt64(accountId.Value), remoteSkin, serialNumber);
            if (AddRemoteCompleted != null)
            {
                AddRemoteCompleted(this, new AddRemoteCompletedEventArgs(new object[] { new RemoteId { Value = remoteId } }, null, false, userState));
            }
        }

        public void AddRemoteToAccountAsync(RemoteInfo remoteInfo)
        {
            AddRemoteToAccountAsync(remoteInfo, null);
        }

        public void AddRemoteToAccountAsync(RemoteInfo remoteInfo, object userState)
        {
            // The same model call as AddRemoteAsync, with the account, skin and serial number
            // taken from remoteInfo; remoteInfo and its AccountId must not be null.
            long remoteId = MockDataModel.AddRemote(Convert.ToInt64(remoteInfo.AccountId.Value), remoteInfo.SkinId, remoteInfo.SerialNumber);
            if (AddRemoteToAccountCompleted != null)
            {
                AddRemoteToAccountCompleted(this, new AddRemoteToAccountCompletedEventArgs(new object[] { new RemoteId { Value = remoteId } }, null, false, userState));
            }
        }

        public void GetProductCapabilitiesAsync(ProductCapabilitiesRequest productCapabilitiesRequest)
        {
            GetProductCapabilitiesAsync(productCapabilitiesRequest, null);
        }

        public void GetProductCapabilitiesAsync(ProductCapabilitiesRequest productCapabilitiesRequest, object userState)
        {
            if (GetProductCapabilitiesCompleted != null)
            {
                // An empty ProductCapabilitiesResponse whatever the request holds; household
                // products below are where capabilities are actually built.
                GetProductCapabilitiesCompleted(this, new GetProductCapabilitiesCompletedEventArgs(new object[] { new ProductCapabilitiesResponse() }, null, false, userState));
            }
        }

        /// <summary>
        /// What a Harmony 300, the mock's remotes' kind, supports: activities, button mapping on
        /// the remote, favourite channels and their labels.
        /// </summary>
        private static readonly string[] Harmony300Capabilities = { "IsActivitySupported", "IsButtonMappingSupportedOnRemote", "IsFavoritesSupported", "IsLabelFavoritesSupported" };

        /// <summary>
        /// What a Harmony Hub adds, on the home network: home control (paired lights such as Hue, signed-in
        /// thermostats such as Nest) and the IP devices it finds on the network (speakers such as Sonos); its
        /// firmware comes from the cloud (CLOUD); it is synced from the mobile app as well (FlingSupport).
        /// </summary>
        private static readonly string[] HubCapabilities = { "Hub", "HOME_CONTROL", "HC", "HUE", "Nest", "IP", "IP_DEVICE_SCANNING", "ProductSupportsSonosAndRoku", "INTERNAL_IPCONTROL_ENABLEMENT", "RemoteRFPair", "CLOUD", "FlingSupport" };

        public void GetHouseholdProductsAsync(ObservableCollection<AccountId> accountIds)
        {
            GetHouseholdProductsAsync(accountIds, null);
        }

        public void GetHouseholdProductsAsync(ObservableCollection<AccountId> accountIds, object userState)
        {
            if (GetHouseholdProductsCompleted != null)
            {
                // Each account's product is its remote's: the account's product identifier, else the remote's skin, names the product.
                var products = new Dictionary<long, Product>();
                // accountIds must not be null. An account id listed twice is built twice, and the
                // second build overwrites the first under the same key.
                foreach (AccountId accountId in accountIds)
                {
                    // Both ids go through Convert.ToInt64, so an account whose Id.Value is 42
                    // matches a requested Value of "42".
                    var account = MockDataModel.Accounts.FirstOrDefault(a => Convert.ToInt64(a.Id.Value) == Convert.ToInt64(accountId.Value));
                    // OrderByDescending is a stable sort that puts remotes with IsActiveRemote
                    // true before false, so an active remote wins. Example: remotes [A inactive, B
                    // active] pick B; with none active, A, the first in list order, is picked. An
                    // unknown account, or one with no remotes, gets no entry in the answer.
                    var remote = account == null || account.Remotes == null ? null : account.Remotes.OrderByDescending(r => r.IsActiveRemote).FirstOrDefault();
                    if (remote != null)
                    {
                        // Only the hub skin gets the hub name and family, the larger device limit
                        // and the hub capabilities appended after the base list. Every other skin
                        // starts from the base values and may be renamed by the checks below.
                        bool hub = remote.SkinId == MockDataModel.HubSkinId;
                        // The product identifier falls back to the skin number as text, e.g. "12"
                        // for SkinId 12, when the account has none.
                        products[Convert.ToInt64(accountId.Value)] = new Product { ProductIdentifier = account.ProductIdentifier ?? remote.SkinId.ToString(), SkinId = remote.SkinId, Name = hub ? "Harmony Hub" : "Harmony 300", DisplayName = hub ? "Harmony Hub" : "Harmony 300", ProductFamily = hub ? "HarmonyUltimateHub" : "Harmony300", MaxDevicesPerAccount = hub ? 50 : 15, IsEnabled = true,
                            SupportedCapabilities = new ObservableCollection<ProductCapability>((hub ? Harmony300Capabilities.Concat(HubCapabilities) : Harmony300Capabilities).Select(name => new ProductCapability { Name = name })) };
                        // These overrides run in order on the entry just stored. A skin also
                        // listed in SkinProducts is renamed again below, so SkinProducts' name and
                        // family win.
                        if (remote.SkinId == MockDataModel.Harmony650SkinId)
                        {
                            // a remote with a screen: its favourite channels are soft buttons shown on it
                            Product screenRemote = products[Convert.ToInt64(accountId.Value)];
                            screenRemote.Name = screenRemote.DisplayName = "Harmony 650";
                            screenRemote.ProductFamily = "Molson";
                            screenRemote.MaxFavoriteChannels = 23;
                            screenRemote.Displays = new ObservableCollection<Display> { new Display() };
                            // the platform's capability 4: the remote has settings of its own
                            screenRemote.SupportedCapabilities.Add(new ProductCapability { Name = "RemoteSettings", CapabilityId = 4 });
                        }
                        // The capabilities added here come on top of the base list, so this
                        // product answers the base capabilities plus these two.
                        if (remote.SkinId == MockDataModel.Harmony700SkinId)
                        {
                            // a Molson remote whose activities' buttons can run sequences
                            Product sequenceRemote = products[Convert.ToInt64(accountId.Value)];
                            sequenceRemote.Name = sequenceRemote.DisplayName = "Harmony 700";
                            sequenceRemote.ProductFamily = "Molson";
                            sequenceRemote.SupportedCapabilities.Add(new ProductCapability { Name = "RFMacroCommands" });
                            // its add device task leads a private device through its inputs' views (the activity navigator)
                            sequenceRemote.SupportedCapabilities.Add(new ProductCapability { Name = "SecondaryDevice" });
                        }
                        string[] named;
                        // named[0] is used as the name and display name and named[1] as the
                        // family, so each SkinProducts entry needs at least two elements or
                        // indexing throws.
                        if (MockDataModel.SkinProducts.TryGetValue(remote.SkinId, out named))
                        {
                            // another remote's product: its name and family
                            Product namedRemote = products[Convert.ToInt64(accountId.Value)];
                            namedRemote.Name = namedRemote.DisplayName = named[0];
                            namedRemote.ProductFamily = named[1];
                        }
                        Dictionary<int, string> pairings;
                        // Pairings are the model's own dictionary instance, handed over, not
                        // copied.
                        if (MockDataModel.ProductPairings.TryGetValue(Convert.ToInt64(accountId.Value), out pairings))
                        {
                            products[Convert.ToInt64(accountId.Value)].Pairings = pairings;
                        }
                        string[] more;
                        // Extra capabilities are appended with no duplicate check, so a name
                        // already in the base list appears twice.
                        if (MockDataModel.ProductCapabilities.TryGetValue(Convert.ToInt64(accountId.Value), out more))
                        {
                            foreach (string name in more)
                            {
                                products[Convert.ToInt64(accountId.Value)].SupportedCapabilities.Add(new ProductCapability { Name = name });
                            }
                        }
                        // The same append, marking each capability as required for setup. The out
                        // variable more is reused, so after a miss it is null and is not read
                        // again.
                        if (MockDataModel.CapabilitiesRequiredForSetup.TryGetValue(Convert.ToInt64(accountId.Value), out more))
                        {
                            foreach (string name in more)
                            {
                                products[Convert.ToInt64(accountId.Value)].SupportedCapabilities.Add(new ProductCapability { Name = name, RequiredFor = "setup" });
                            }
                        }
                    }
                }
                // Accounts that had no remote are simply absent, so a caller must expect fewer
                // keys than ids it asked for.
                GetHouseholdProductsCompleted(this, new GetHouseholdProductsCompletedEventArgs(new object[] { products }, null, false, userState));
            }
        }

        public void OnTextingDeviceChangedAsync(AccountId accountId, ObservableCollection<TransportTypeOperation> transportTypeOperations, object userState)
        {
            // each device's new control type (the keyboard's receiver hooked up to it, or none), kept on the account's device
            foreach (TransportTypeOperation operation in transportTypeOperations ?? new ObservableCollection<TransportTypeOperation>())
            {
                // Single needs exactly one device with that id on the signed-in account; none or
                // several throw InvalidOperationException before the event is raised. The control
                // type moves between the two enums by its numeric value through int.
                MockDataModel.SignedInAccount.Devices.Single(d => Convert.ToInt64(d.Id.Value) == Convert.ToInt64(operation.DeviceId.Value)).AdditionalControlType = (HarmonyPlatform.AccountManager.ControlType)(int)operation.AdditionalControlType;
            }
            if (OnTextingDeviceChangedCompleted != null)
            {
                // The answer is always an empty id map, whatever changed.
                OnTextingDeviceChangedCompleted(this, new OnTextingDeviceChangedCompletedEventArgs(new object[] { new Dictionary<object, AbstractId>() }, null, false, userState));
            }
        }

        public void UpdateDevicesAsync(Operation operation, object userState)
        {
            if (UpdateDevicesCompleted != null)
            {
                // No device is changed; the operation is ignored and an empty id map answered.
                UpdateDevicesCompleted(this, new UpdateDevicesCompletedEventArgs(new object[] { new Dictionary<object, AbstractId>() }, null, false, userState));
            }
        }

        /// <summary>
        /// Keeps each command taught in the operation (alone or in a bag) on its device.
        /// </summary>
        public void UpdateDeviceCommandsAsync(Operation operation, object userState)
        {
            // A bag whose Items is null is handled as a single operation, and OfType drops both
            // null items and operations that do not add commands.
            var bag = operation as OperationBag;
            foreach (AddCommandOperation add in (bag != null && bag.Items != null ? bag.Items : new ObservableCollection<Operation> { operation }).OfType<AddCommandOperation>())
            {
                // Added commands with no device id are skipped without error.
                if (add.DeviceId != null)
                {
                    MockDataModel.AddTaughtCommand(Convert.ToInt64(add.DeviceId.Value), add.Name);
                }
            }
            if (UpdateDeviceCommandsCompleted != null)
            {
                UpdateDeviceCommandsCompleted(this, new UpdateDeviceCommandsCompletedEventArgs(new object[] { new UpdateCommandResult() }, null, false, userState));
            }
        }

        public void GetAccountsProductsAsync(ObservableCollection<AccountId> accountIds, object asyncState)
        {
            if (GetAccountsProductsCompleted != null)
            {
                // Always an empty map of remote to product information.
                GetAccountsProductsCompleted(this, new GetAccountsProductsCompletedEventArgs(new object[] { new Dictionary<RemoteId, ProductInfo>() }, null, false, asyncState));
            }
        }

        /// <summary>
        /// Copies the devices and activities of the account whose e-mail is the source user name
        /// to the target account in MockDataModel and answers Success with what was copied; an
        /// unknown source or target account answers its retrieval failed.
        /// </summary>
        public void MigrateEasyZapperAccountAsync(MigrateEasyZapperAccountRequest request, object asyncState)
        {
            // Equals(object, object) treats a null e-mail safely and compares strings
            // case-sensitively, so "A@x" does not match "a@x".
            var source = MockDataModel.Accounts.FirstOrDefault(a => a.Properties != null && Equals(a.Properties.Email, request.SourceAccountUserName));
            var target = MockDataModel.Accounts.FirstOrDefault(a => a.Id != null && Convert.ToInt64(a.Id.Value) == request.TargetAccountId);
            var targetActivities = new HarmonyPlatform.ActivityManager.AccountId { Value = request.TargetAccountId };
            // Both counts are taken before migrating, because the answer lists only what the
            // migration appended. Example: 3 devices before and 5 after means Skip(3) yields the 2
            // migrated devices.
            int devicesBefore = target != null && target.Devices != null ? target.Devices.Count : 0;
            // The activity counts use the activity manager's AccountId type, built from the raw
            // target id, for the managed activities lookup.
            int activitiesBefore = MockDataModel.GetManagedActivities(targetActivities).Count;
            // A null device list is passed, the same as the later migration call when the request
            // lists no devices. An unknown source skips the migration and leaves counts null.
            int[] counts = source == null ? null : MockDataModel.MigrateDevicesAndActivities(Convert.ToInt64(source.Id.Value), null, request.TargetAccountId);

            // Starts as the failure status and is switched to Success only when the model returned
            // counts.
            var response = new MigrateEasyZapperAccountResponse { AccountMigrationStatus = AccountMigrationStatus.AccountRetrieveFailed };
            if (counts != null)
            {
                response.AccountMigrationStatus = AccountMigrationStatus.Success;
                // Only manufacturer and model are reported for each device appended to the target;
                // nothing is ever reported as discarded.
                response.MigratedDevices = new ObservableCollection<DeviceDescription>(target.Devices.Skip(devicesBefore)
                    .Select(d => new DeviceDescription { ManufacturerName = d.Manufacturer, ModelName = d.Model }));
                response.DiscardedDevices = new ObservableCollection<DeviceDescription>();
                // The same skip as for devices, applied to the target's managed activities and
                // keyed by activity name.
                response.MigratedActivities = new ObservableCollection<ActivityDescription>(MockDataModel.GetManagedActivities(targetActivities).Skip(activitiesBefore)
                    .Select(a => new ActivityDescription { Name = a.Name }));
                response.DiscardedActivities = new ObservableCollection<ActivityDescription>();
                response.Unit = new UnitDescription();
            }

            if (MigrateEasyZapperAccountCompleted != null)
            {
                MigrateEasyZapperAccountCompleted(this, new MigrateEasyZapperAccountCompletedEventArgs(new object[] { response }, null, false, asyncState));
            }
        }

        public void GetEasyZapperAccountDetailsAsync(GetEasyZapperAccountDetailsRequest request, object asyncState)
        {
            if (GetEasyZapperAccountDetailsCompleted != null)
            {
                GetEasyZapperAccountDetailsCompleted(this, new GetEasyZapperAccountDetailsCompletedEventArgs(new object[] { new EasyZapperAccountDetailsResponse() }, null, false, asyncState));
            }
        }

        /// <summary>
        /// Answers with the settings last saved for the remote, or with empty settings.
        /// </summary>
        public void GetRemoteSettingsAsync(AccountId accountId, RemoteId remoteId, object userState)
        {
            if (GetRemoteSettingsCompleted != null)
            {
                RemoteSettings settings;
                // Settings are keyed only by remote id; the account id plays no part, so the same
                // remote under two accounts shares one entry.
                if (!MockDataModel.RemoteSettings.TryGetValue(Convert.ToInt64(remoteId.Value), out settings))
                {
                    // The empty settings are answered but not stored, so a later read still finds
                    // nothing saved.
                    settings = new RemoteSettings { Settings = new ObservableCollection<RemoteSetting>() };
                }
                GetRemoteSettingsCompleted(this, new GetRemoteSettingsCompletedEventArgs(new object[] { settings }, null, false, userState));
            }
        }

        public void SaveRemoteSettingsAsync(AccountId accountId, RemoteId remoteId, ObservableCollection<RemoteSetting> remoteSettings, object userState)
        {
            // Stores a new collection holding the given settings, or none when null, replacing
            // whatever was saved for the remote before. Later changes to the caller's collection
            // do not reach the model, but the RemoteSetting objects are shared.
            MockDataModel.RemoteSettings[Convert.ToInt64(remoteId.Value)] = new RemoteSettings { Settings = new ObservableCollection<RemoteSetting>(remoteSettings ?? new ObservableCollection<RemoteSetting>()) };
            MockDataModel.ConfigurationChanged = true;
            if (SaveRemoteSettingsCompleted != null)
            {
                SaveRemoteSettingsCompleted(this, new SaveRemoteSettingsCompletedEventArgs(new object[] { new SaveRemoteSettingsResult() }, null, false, userState));
            }
        }

        public void ReplaceUserDeviceAsync(string accountId, string existingDeviceId, string replacementDeviceId, object userState)
        {
            if (ReplaceUserDeviceCompleted != null)
            {
                // Nothing is replaced; the ids are ignored.
                ReplaceUserDeviceCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
            }
        }

        /// <summary>
        /// Copies the source account's listed devices and its activities to the target account in
        /// MockDataModel and answers Migrated with the counts; an unknown source account answers
        /// its devices' retrieval failed, an unknown target their clone failed.
        /// </summary>
        public void MigrateDevicesAndActivitiesAsync(MigrateHarmonyPlatformDevicesAndActivitiesRequest request, object userState)
        {
            long sourceAccountId = Convert.ToInt64(request.sourceAccountId.Value);
            long targetAccountId = Convert.ToInt64(request.targetAccountId.Value);
            // Stays null when the request lists no devices; the model's
            // MigrateDevicesAndActivities receives that null.
            System.Collections.Generic.IEnumerable<long> deviceIds = null;
            if (request.sourceAccountIdDeviceIdsCollection != null)
            {
                // Only pairs keyed by the source account count. Example: {source: [7, 8], other:
                // [9]} gives [7, 8]. ToList evaluates the query once, before the model migrates.
                deviceIds = request.sourceAccountIdDeviceIdsCollection.Where(pair => Convert.ToInt64(pair.Key.Value) == sourceAccountId)
                    .SelectMany(pair => pair.Value).Select(id => Convert.ToInt64(id.Value)).ToList();
            }
            int[] counts = MockDataModel.MigrateDevicesAndActivities(sourceAccountId, deviceIds, targetAccountId);

            // The request's household id fills both targetHouseholdId and Household; Status stays
            // at its default unless migration succeeds.
            var response = new MigrateHarmonyPlatformDevicesAndActivitiesResponse
            {
                SourceAccountId = request.sourceAccountId,
                targetAccountId = request.targetAccountId,
                targetHouseholdId = request.targetHouseholdId,
                Household = request.targetHouseholdId,
                LogCloneStatus = new System.Collections.Generic.Dictionary<string, string>()
            };
            if (counts != null)
            {
                response.Status = Status.Migrated;
                // counts[0] is read as the devices migrated and counts[1] as the activities, the
                // order this code relies on from the model.
                response.NoOfMigratedDevices = counts[0];
                response.NoOfMigratedActivities = counts[1];
            }
            else if (!MockDataModel.Accounts.Any(a => a.Id != null && Convert.ToInt64(a.Id.Value) == sourceAccountId))
            {
                response.LogCloneStatus["OldDevice"] = "Retrive Failed";
            }
            else
            {
                response.LogCloneStatus["NewDevice"] = "Clone Failed";
            }

            if (MigrateDevicesAndActivitiesCompleted != null)
            {
                MigrateDevicesAndActivitiesCompleted(this, new MigrateDevicesAndActivitiesCompletedEventArgs(new object[] { response }, null, false, userState));
            }
        }

        public void RegisterSuccessfulSyncAsync(string accountId, string remoteId)
        {
            RegisterSuccessfulSyncAsync(accountId, remoteId, null);
        }

        public void RegisterSuccessfulSyncAsync(string accountId, string remoteId, object userState)
        {
            // Cleared before the loop, so the configuration counts as synced even when no remote
            // matches remoteId; accountId is ignored.
            MockDataModel.ConfigurationChanged = false;
            // the remote's last sync date is now, as the platform records a sync
            foreach (var remote in MockDataModel.Accounts.Where(a => a.Remotes != null).SelectMany(a => a.Remotes)
                         .Where(r => r.Id != null && Convert.ToString(r.Id.Value) == remoteId))
            {
                // The invariant culture's general format, month/day/year then a 24-hour time, in
                // UTC.
                remote.LastSyncDate = DateTime.UtcNow.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            if (RegisterSuccessfulSyncCompleted != null)
            {
                RegisterSuccessfulSyncCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
            }
        }

        /// <summary>
        /// Keeps the hub capabilities put for the account: each replaces the account's capability of its id; answers
        /// the account's capabilities.
        /// </summary>
        public void PutCapabilitiesAsync(string accountId, UserHubCapabilities userHubCapabilities, object userState)
        {
            UserHubCapabilities kept;
            // Convert.ToInt64 on the string throws FormatException for non-numeric text, while a
            // null id becomes 0. A new capability set is stored for an unknown account before
            // anything is added.
            if (!MockDataModel.HubCapabilities.TryGetValue(Convert.ToInt64(accountId), out kept))
            {
                kept = MockDataModel.HubCapabilities[Convert.ToInt64(accountId)] = new UserHubCapabilities { Capabilities = new ObservableCollection<UserHubCapability>() };
            }
            // userHubCapabilities must not be null, though its Capabilities may be.
            foreach (UserHubCapability capability in userHubCapabilities.Capabilities ?? new ObservableCollection<UserHubCapability>())
            {
                // Remove(null) returns false when no capability has that id, so a new id is simply
                // added. A replaced one moves to the end. Example: kept [1, 2] with put [2']
                // becomes [1, 2'].
                kept.Capabilities.Remove(kept.Capabilities.FirstOrDefault(c => c.Id == capability.Id));
                kept.Capabilities.Add(capability);
            }
            if (PutCapabilitiesCompleted != null)
            {
                // The stored set itself is answered, so a handler that changes it changes the
                // model.
                PutCapabilitiesCompleted(this, new PutCapabilitiesCompletedEventArgs(new object[] { kept }, null, false, userState));
            }
        }

        public void GetRecommendedActivitiesAsync(GetRecommendedActivitiesRequest request, object userState)
        {
            if (GetRecommendedActivitiesCompleted != null)
            {
                GetRecommendedActivitiesCompleted(this, new GetRecommendedActivitiesCompletedEventArgs(new object[] { new GetRecommendedActivitiesResponse { Data = MockDataModel.RecommendActivities(request.DevicesWithCapabilities) } }, null, false, userState));
            }
        }

        public void GetActivityRolesAsync(GetActivityRolesRequest request, object userState)
        {
            if (GetActivityRolesCompleted != null)
            {
                var data = new Dictionary<ActivityType, RoleToDeviceMapping>();
                foreach (ActivityType activityType in request.ActivityTypes ?? new ObservableCollection<ActivityType>())
                {
                    // A repeated activity type maps again and overwrites its earlier entry.
                    data[activityType] = MockDataModel.MapRolesToDevices(activityType, request.DevicesWithCapabilities);
                }
                GetActivityRolesCompleted(this, new GetActivityRolesCompletedEventArgs(new object[] { new GetActivityRolesResponse { Data = data } }, null, false, userState));
            }
        }

        public void GetActivityTypeRolesAsync(GetActivityTypeRolesRequest request, object userState)
        {
            if (GetActivityTypeRolesCompleted != null)
            {
                // keyed by each recommended activity's display, as the caller looks it up
                var data = new Dictionary<string, RoleToDeviceMapping>();
                foreach (RecommendedActivity activityType in request.ActivityTypes ?? new ObservableCollection<RecommendedActivity>())
                {
                    if (activityType != null)
                    {
                        // An entry with no suggested display is keyed by its type's text, and two
                        // entries with the same key leave only the last mapping.
                        data[activityType.SuggestedDisplay ?? activityType.Type.ToString()] = MockDataModel.MapRolesToDevices(activityType.Type, request.DevicesWithCapabilities);
                    }
                }
                GetActivityTypeRolesCompleted(this, new GetActivityTypeRolesCompletedEventArgs(new object[] { new GetActivityTypeRolesResponse { Data = data } }, null, false, userState));
            }
        }

        public void GetActivityTypesAndRolesAsync(GetActivityTypesAndRolesRequest request, object userState)
        {
            if (GetActivityTypesAndRolesCompleted != null)
            {
                // The answer comes entirely from the model's activity definitions; the request is
                // ignored.
                GetActivityTypesAndRolesCompleted(this, new GetActivityTypesAndRolesCompletedEventArgs(new object[] { new GetActivityTypesAndRolesResponse { Data = MockDataModel.GetActivityTypesAndRoles() } }, null, false, userState));
            }
        }

        public void GetSmartTVMenuNamesAsync(object userState)
        {
            if (GetSmartTVMenuNamesCompleted != null)
            {
                // An empty map of menu names, whatever is asked.
                GetSmartTVMenuNamesCompleted(this, new GetSmartTVMenuNamesCompletedEventArgs(new object[] { new Dictionary<string, ObservableCollection<string>>() }, null, false, userState));
            }
        }

        public void GetGlobalRemoteAsync(string serialNumber)
        {
            GetGlobalRemoteAsync(serialNumber, null);
        }

        public void GetGlobalRemoteAsync(string serialNumber, object userState)
        {
            if (GetGlobalRemoteCompleted != null)
            {
                // A new, empty GlobalRemote whatever the serial number.
                GetGlobalRemoteCompleted(this, new GetGlobalRemoteCompletedEventArgs(new object[] { new GlobalRemote() }, null, false, userState));
            }
        }

        public void GetCustomerSupportPolicyByAccountIdAsync(AccountId accountId)
        {
            GetCustomerSupportPolicyByAccountIdAsync(accountId, null);
        }

        public void GetCustomerSupportPolicyByAccountIdAsync(AccountId accountId, object userState)
        {
            if (GetCustomerSupportPolicyByAccountIdCompleted != null)
            {
                // A new, empty policy for any account.
                GetCustomerSupportPolicyByAccountIdCompleted(this, new GetCustomerSupportPolicyByAccountIdCompletedEventArgs(new object[] { new CustomerSupportPolicy() }, null, false, userState));
            }
        }
    }
}
