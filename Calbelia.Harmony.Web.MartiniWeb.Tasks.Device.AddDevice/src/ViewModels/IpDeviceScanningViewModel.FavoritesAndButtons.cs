/*
 * Drives the per-device favorites step for scanned IP devices, and the back, cancel and next
 * buttons of the scanning view. For the current scanned device, always
 * `_ipDevicesList[_rokuDeviceCounter - 1]`, the chain runs as a sequence of callbacks: read the
 * device profile, update or create it with the scanned services, save it, read the household user
 * profile, write the device's station list into its preferences, save it. The chain then calls
 * CheckForIPDevicesAndAddChannels to move on. Each failed or skipped step adds a "Manufacturer -
 * ModelNumber - Name" label to AppsAdditionFailedList and also moves on, so one bad device does
 * not stop the loop. The button handlers clear the scan lists and choose a navigation target from
 * global state, showing the failure popup first when that list is not empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using System.Net;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using System.Windows.Browser;
using System.Linq;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public partial class IpDeviceScanningViewModel : ViewModel
    {
        /// <summary>
        /// First callback of the chain; `e.UserState` carries the services dictionary for the
        /// device, and `_rokuDeviceCounter` must already be at least 1 and point one past the
        /// device being processed.
        /// </summary>
        void OnGetDeviceProfileCompleted(DeviceProfile existingDeviceProfile, HttpStatusCode httpStatusCode, HarmonyWebUserState e)
        {
            ClientSideLogger.Log(TargetOperation.GetDeviceProfile,
                  UserEventType.Informational, TargetType.Device, SubType.RequestRouter,
                      new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - OnGetDeviceProfileCompleted" }
                      );

            // Stays empty unless the scanned device is found in the account; it is only used as
            // the URI of a newly built profile in the NotFound/NoContent branch.
            string old_device_profile_uri = string.Empty;
            // Matches account devices to the scanned entry by comparing Id strings; account
            // devices with a null Id are skipped, but the scanned entry's Id must have a value.
            var currentDevice = GlobalState.Devices.FirstOrDefault(item => item.Id != null && item.Id.Value.ToString().Equals(_ipDevicesList[_rokuDeviceCounter - 1].Id.Value.ToString()));
            if (currentDevice != null)
            {
                // The account device must have a DeviceProfileUri, since OriginalString is read
                // unconditionally.
                old_device_profile_uri = currentDevice.DeviceProfileUri.OriginalString;

                // The `as` cast yields null if the user state is not this dictionary type, and
                // that null would then be stored as the services.
                var services = e.UserState as Dictionary<string, DeviceService>;

                // OK means a profile exists: its services are replaced as a whole by the scanned
                // ones, not merged, and the profile is saved.
                if (httpStatusCode.Equals(HttpStatusCode.OK))
                {
                    ClientSideLogger.Log(TargetOperation.SaveDeviceProfile,
                        UserEventType.Informational, TargetType.Device, SubType.Updated,
                            new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - SaveDeviceProfile" },
                            new NameValuePair() { Name = " GetDeviceProfile response code :", Value = httpStatusCode.ToString() }
                            );

                    existingDeviceProfile.services = services;
                    WebContentManager.SaveDeviceProfile(existingDeviceProfile, OnSaveDeviceProfileCompleted);
                }
                else if (httpStatusCode.Equals(HttpStatusCode.NotFound) || httpStatusCode.Equals(HttpStatusCode.NoContent))
                {
                    // NotFound and NoContent both mean no stored profile, so a new one is built
                    // holding only the services and the account device's existing profile URI.
                    ClientSideLogger.Log(TargetOperation.SaveDeviceProfile,
                        UserEventType.Informational, TargetType.Device, SubType.Updated,
                            new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - SaveDeviceProfile" },
                            new NameValuePair() { Name = " GetDeviceProfile response code :", Value = httpStatusCode.ToString() }
                            );

                    DeviceProfile dp = new DeviceProfile()
                    {
                        services = services,
                        device_profile_uri = old_device_profile_uri
                    };

                    WebContentManager.SaveDeviceProfile(dp, OnSaveDeviceProfileCompleted);
                }
                else
                {
                    // Any other status is treated as a failure for this device.
                    ClientSideLogger.Log(TargetOperation.AddDevice,
                        UserEventType.Informational, TargetType.Device, SubType.Error,
                            new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - OnGetDeviceProfileCompleted - Error occurred" },
                            new NameValuePair() { Name = "log", Value = "GetDeviceProfile response code : " + httpStatusCode.ToString() }
                            );

                    // The label is recorded for the failure popup, and the next device is started
                    // rather than retrying this one.
                    var scannedDevice = _ipDevicesList[_rokuDeviceCounter - 1];
                    AppsAdditionFailedList.Add(scannedDevice.Manufacturer + " - " + scannedDevice.ModelNumber + " - " + scannedDevice.AutoDetectedDevice.Name);
                    CheckForIPDevicesAndAddChannels();
                }
            }
            else
            {
                // The scanned device has no matching account device, so no profile is saved and it
                // counts as failed.
                ClientSideLogger.Log(TargetOperation.AddFavorites,
                       UserEventType.Informational, TargetType.Device, SubType.RequestRouter,
                           new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - OnGetDeviceProfileCompleted - No Roku found in the account,  so skipping SaveDeviceProfile call for the device" }
                       );

                var scannedDevice = _ipDevicesList[_rokuDeviceCounter - 1];
                AppsAdditionFailedList.Add(scannedDevice.Manufacturer + " - " + scannedDevice.ModelNumber + " - " + scannedDevice.AutoDetectedDevice.Name);
                CheckForIPDevicesAndAddChannels();
            }

        }

        /// <summary>
        /// Runs after the device profile save; `ex` is not inspected, so the chain goes on to the
        /// user profile step either way.
        /// </summary>
        void OnSaveDeviceProfileCompleted(object deviceProfile, Exception ex)
        {
            ClientSideLogger.Log(TargetOperation.SaveDeviceProfile,
                       UserEventType.Informational, TargetType.Device, SubType.RequestRouter,
                           new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - OnSaveDeviceProfileCompleted" }
                       );

            // The household user profile URI comes from the remote context in global state and is
            // URL-encoded before being passed to the request.
            string userProfileUri = HttpUtility.UrlEncode(GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext").HouseholdUserProfileUri.OriginalString);
            ClientSideLogger.Log(TargetOperation.GetUserProfile,
                 UserEventType.Informational, TargetType.Device, SubType.Updated,
                     new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - GetUserProfile" }
                     );

            // The saved device profile object is handed through as user state so the next callback
            // can read its services.
            WebContentManager.GetUserProfile(userProfileUri, new Action<UserProfile, HttpStatusCode, HarmonyWebUserState>(OnGetUserProfileCompleted), deviceProfile);
        }


        /// <summary>
        /// Second read of the chain: builds the device's favorites from the device profile in
        /// `e.UserState` and merges or creates the user profile.
        /// </summary>
        void OnGetUserProfileCompleted(Data.Web.UserProfile existingUserProfile, HttpStatusCode httpStatusCode, HarmonyWebUserState e)
        {
            ClientSideLogger.Log(TargetOperation.GetUserProfile,
                       UserEventType.Informational, TargetType.Device, SubType.RequestRouter,
                           new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - OnGetUserProfileCompleted" }
                       );

            var deviceProfile = e.UserState as DeviceProfile;
            // Produces one dial-position sequence per service in the device profile.
            var deviceStations = deviceProfile.services.Select(service => service.Value.dialPositions);
            var stations = new UserService();
            stations.stations = new List<UserStation>();
            foreach (var dialPositions in deviceStations)
            {
                // Caps each service separately at 70 stations, keeping their order. For example,
                // services with 100 and 30 dial positions give 70 + 30 = 100 stations in one list.
                foreach (var deviceStation in dialPositions.Take(70))
                {
                    stations.stations.Add(
                        new UserStation()
                        {
                            id = deviceStation.station
                        });
                }
            }

            // Only one app key is written, checked in the order Roku, Sonos, HEOS. All stations
            // from every service go under that key; if none of the keys is present, appList stays
            // empty but is still saved.
            bool isSupportRokuApps = deviceProfile.services.Keys.Contains(ROKUAPPS);           
            Dictionary<string, UserService> appList = new Dictionary<string, UserService>();
            if (isSupportRokuApps)
            {                
                appList.Add(ROKUAPPS, stations);
            }
            else if (deviceProfile.services.Keys.Contains(SONOSAPPS))
            {                
                appList.Add(SONOSAPPS, stations);
            }
            else if (deviceProfile.services.Keys.Contains(HEOSAPPS))
            {                
                appList.Add(HEOSAPPS, stations);
            }            

            // Used only when no user profile exists yet, as the preferences of a fresh profile.
            Dictionary<string, Dictionary<string, UserService>> preferencesInfo = new Dictionary<string, Dictionary<string, UserService>>();
            // Looked up again because only the device profile travels in the user state.
            var device = GlobalState.Devices.FirstOrDefault(item => item.Id != null && item.Id.Value.ToString().Equals(_ipDevicesList[_rokuDeviceCounter - 1].Id.Value.ToString()));
            if (device != null)
            {
                List<string> speakerDevicesOptedForCopyFav = new List<string>();
                string deviceKey = device.Id.Value.ToString();
                var deviceContentkey = device.ContentProfileKey;
                // Takes the first capability, in DeviceCapabilitiesWithPriority order, that is in
                // the common speaker favorite set; it is null when there is none.
                var capability = device.DeviceCapabilitiesWithPriority.Where(q => GlobalState.SupportedCommonSpeakerFavorite.Contains(q.DeviceCapability))
                        .Select(q => q.DeviceCapability).FirstOrDefault();
                //Checking if device supports common speaker favorites and then copying user opted devices fav
                if (GlobalState.SupportedCommonSpeakerFavorite.Contains(capability))
                {
                    // Speaker devices with common favorites are keyed by content profile key
                    // instead of device Id. Every account device reporting the same capability
                    // also receives the same appList under its own Id, and that can include this
                    // device itself.
                    deviceKey = device.ContentProfileKey.ToString();
                    SpeakerContentProfileKeys.Add(deviceContentkey);
                    speakerDevicesOptedForCopyFav.AddRange(GlobalState.Devices.Where(d => GlobalState.HasDeviceCapability(d, capability))
                        .Select(d => d.Id.Value.ToString()));
                }

                preferencesInfo.Add(deviceKey, appList);

                //Adding other devices opted for copy fav
                foreach (var deviceId in speakerDevicesOptedForCopyFav)
                {
                    // Skips keys that are already present, because Dictionary.Add throws on a
                    // duplicate key.
                    if (!preferencesInfo.ContainsKey(deviceId))
                        preferencesInfo.Add(deviceId, appList);
                }

                //Adding the new User Profile
                var remoteContext = GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext");
                // Built for every reply, but only saved in the NotFound/NoContent branch.
                var userProfile = new Data.Web.UserProfile()
                {
                    user_profile_uri = remoteContext.HouseholdUserProfileUri.OriginalString,
                    preferences = preferencesInfo
                };

                // Existing profile: preferences under other keys are kept, and only this device's
                // key and its copy-favorite devices are set. All of these keys share the same
                // appList instance.
                if (httpStatusCode.Equals(HttpStatusCode.OK))
                {
                    ClientSideLogger.Log(TargetOperation.SaveUserProfile,
                        UserEventType.Informational, TargetType.Device, SubType.Updated,
                            new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - SaveUserProfile" },
                            new NameValuePair() { Name = " GetUserProfile response code :", Value = httpStatusCode.ToString() },
                            new NameValuePair() { Name = "Key", Value = deviceKey }
                            );

                    // A stored profile may come back with no preferences at all, so a dictionary
                    // is created before keys are written.
                    if (existingUserProfile.preferences == null)
                    {
                        existingUserProfile.preferences = new Dictionary<string, Dictionary<string, UserService>>();
                    }
                    // Adds the key or overwrites it, so rescanning a device replaces its earlier
                    // favorites.
                    if (!existingUserProfile.preferences.ContainsKey(deviceKey))
                        existingUserProfile.preferences.Add(deviceKey, appList);
                    else
                        existingUserProfile.preferences[deviceKey] = appList;

                    //Updating Other devices opted for copy fav 
                    foreach (var deviceId in speakerDevicesOptedForCopyFav)
                    {
                        if (!existingUserProfile.preferences.ContainsKey(deviceId))
                            existingUserProfile.preferences.Add(deviceId, appList);
                        else
                            existingUserProfile.preferences[deviceId] = appList;
                    }

                    WebContentManager.SaveUserProfile(existingUserProfile, OnSaveUserProfileCompleted);
                }
                else if (httpStatusCode.Equals(HttpStatusCode.NotFound) || httpStatusCode.Equals(HttpStatusCode.NoContent))
                {
                    // No stored user profile, so the fresh one holding only this device's keys is
                    // saved.
                    ClientSideLogger.Log(TargetOperation.SaveUserProfile,
                        UserEventType.Informational, TargetType.Device, SubType.Updated,
                            new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - SaveUserProfile" },
                            new NameValuePair() { Name = " GetUserProfile response code :", Value = httpStatusCode.ToString() },
                            new NameValuePair() { Name = "Key", Value = deviceKey }
                            );

                    WebContentManager.SaveUserProfile(userProfile, OnSaveUserProfileCompleted);
                }
                else
                {
                    // Any other status records the device as failed and moves on without saving.
                    ClientSideLogger.Log(TargetOperation.AddDevice,
                    UserEventType.Informational, TargetType.Device, SubType.Error,
                        new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - SaveDeviceProfile" },
                        new NameValuePair() { Name = " GetDeviceProfile response code :", Value = httpStatusCode.ToString() }
                        );

                    var scannedDevice = _ipDevicesList[_rokuDeviceCounter - 1];
                    AppsAdditionFailedList.Add(scannedDevice.Manufacturer + " - " + scannedDevice.ModelNumber + " - " + scannedDevice.AutoDetectedDevice.Name);
                    CheckForIPDevicesAndAddChannels();
                }
            }
            else
            {
                // The account device disappeared from GlobalState.Devices since the earlier
                // lookup, so the user profile is left untouched.
                ClientSideLogger.Log(TargetOperation.AddFavorites,
                 UserEventType.Informational, TargetType.Device, SubType.RequestRouter,
                     new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - OnGetUserProfileCompleted - No Roku found in the account,  so skipping SaveUserProfile call for the device" }
                 );

                var scannedDevice = _ipDevicesList[_rokuDeviceCounter - 1];
                AppsAdditionFailedList.Add(scannedDevice.Manufacturer + " - " + scannedDevice.ModelNumber + " - " + scannedDevice.AutoDetectedDevice.Name);
                CheckForIPDevicesAndAddChannels();
            }
        }
        /// <summary>
        /// Last step of the chain for a device; `ex` is not inspected, and the next scanned device
        /// is started in all cases.
        /// </summary>
        void OnSaveUserProfileCompleted(object userProfile, Exception ex)
        {
            ClientSideLogger.Log(TargetOperation.SaveUserProfile,
                 UserEventType.Informational, TargetType.Device, SubType.RequestRouter,
                     new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - OnSaveUserProfileCompleted" }
                 );

            CheckForIPDevicesAndAddChannels();
        }

        /// <summary>
        /// Clears both scan lists, then hides the busy indicator and navigates on the UI
        /// dispatcher.
        /// </summary>
        public void HandleBackClick()
        {
            ClientSideLogger.Log(TargetOperation.AddDevice,
                UserEventType.Informational, TargetType.Device, SubType.Error,
                    new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - HandleBackClicked" }
                );
           
            if (ScannedDevices != null && ScannedDevices.Count > 0)
                ScannedDevices.Clear();
            if(ScannedDevicesForNetrics != null && ScannedDevicesForNetrics.Count > 0)
                ScannedDevicesForNetrics.Clear();
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();

                // If the account already has devices, the flag is set and the user is sent to the
                // "more devices" question instead of the previous view.
                if (GlobalState.Account != null && GlobalState.Account.Devices != null && GlobalState.Account.Devices.Count > 0)
                {
                    // SetNoDeviceAddedStateAndNavigateNext reads this flag to decide between its
                    // "cancel" and guided branches.
                    GlobalState.SetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan", true);
                    Navigate("guidedFlowDoYouWantMoreDeviceView");
                    return;
                }
                Navigate("back");
            });
        }

        /// <summary>
        /// Clears both scan lists and starts the no-device navigation, then drops the stored IP
        /// list and resets NoDevices.
        /// </summary>
        public void HandleCancelClick()
        {
            ClientSideLogger.Log(TargetOperation.AddDevice,
               UserEventType.Informational, TargetType.Device, SubType.Error,
                   new NameValuePair() { Name = "comment", Value = "IpDeviceScanningViewModel: - HandleCancelClicked" }
               );
            if (ScannedDevices != null && ScannedDevices.Count > 0)
                ScannedDevices.Clear();
            if (ScannedDevicesForNetrics != null && ScannedDevicesForNetrics.Count > 0)
                ScannedDevicesForNetrics.Clear();
            SetNoDeviceAddedStateAndNavigateNext();
            GlobalState.SetValue<ObservableCollection<UIScannedDevice>>("martiniWeb/IPList", null);
            NoDevices = false;
        }

        /// <summary>
        /// Chooses where to go after leaving the scan without adding devices; it unhooks remote
        /// events first, then checks the per-session IP scan entry for the current account.
        /// </summary>
        private void SetNoDeviceAddedStateAndNavigateNext()
        {
            UnHookRemoteEvents();
            bool fastDeviceScanShown = false;
            if (GlobalState.Account != null && GlobalState.Account.Id != null)
            {
                string accountId = GlobalState.Account.Id.Value.ToString();
                Dictionary<string, bool> enableIPScanOncePerSessionInfo = GlobalState.GetValue<Dictionary<string, bool>>("martiniWeb/EnableIPScanOncePerSession");
                if (enableIPScanOncePerSessionInfo != null && enableIPScanOncePerSessionInfo.Count > 0 && enableIPScanOncePerSessionInfo.ContainsKey(accountId))
                {
                    bool ret;
                    // TryGetValue's return value overwrites `ret`, and ContainsKey has already
                    // passed, so `ret` becomes true for any stored value. For example, a stored
                    // false still sets fastDeviceScanShown.
                    ret = enableIPScanOncePerSessionInfo.TryGetValue(accountId, out ret);
                    if (ret == true)
                    {
                        fastDeviceScanShown = true;
                    }
                }
            }
            // With the session entry present, the failure popup takes priority; otherwise the
            // navigation target is "cancel", with no interaction state.
            if (fastDeviceScanShown)
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    UIStateHelper.HideBusy();
                    if (m_AppsAdditionFailedList != null && m_AppsAdditionFailedList.Count > 0)
                    {
                        FavoriteAdditionFailedPopup();
                        return;
                    }
                    Navigate("cancel");
                });
            }
            else
            {
                SmartDispatcher.BeginInvoke(() =>
                {
                    UIStateHelper.HideBusy();
                    // The interaction state carries "AddDeviceIfNoDevices" = true into the next
                    // view through Navigate.
                    IState state = StateFactory.GetStateInstance(StateType.InteractionState);
                    state.SetState("AddDeviceIfNoDevices", true);

                    // `&&` binds tighter than `||`, so this reads as (a device match is selected
                    // and the back/import flag is not set) or isUserAddingDeviceDuringImport.
                    if (GlobalState.GetValue<PublicDeviceSearchMatch>("/martiniWeb/SelectedDeviceMatch") != null && !GlobalState.GetValue<bool>("martiniWeb/IsImportDoneorBackinIPScan") || isUserAddingDeviceDuringImport)
                    {
                        if (m_AppsAdditionFailedList != null && m_AppsAdditionFailedList.Count > 0)
                        {
                            FavoriteAdditionFailedPopup();
                            return;
                        }
                        Navigate("cancel", state);
                    }
                    else
                    {
                        if (m_AppsAdditionFailedList != null && m_AppsAdditionFailedList.Count > 0)
                        {
                            FavoriteAdditionFailedPopup();
                            return;
                        }
                        // In the guided flow, a product supporting the console MooseHead TV
                        // capability goes to "ZScanView" unless the in-guided popup flag is set,
                        // after the MooseHead flag is recorded in global state.
                        if (GlobalState.GetValue<bool>("/martiniWeb/isGuided") && GlobalState.IsProductSupportsMooseHead && GlobalState.Product.HasCapability(SupportedCapability.SetConsoleMooseHeadTV) && !GlobalState.GetValue<bool>("martiniWeb/IsIpDeviceScanFlowPopupInGuided"))
                        {
                            SetStateValue(StateType.GlobalState, "martiniWeb/IsMooseHeadDeviceAdditionAfterIPScanFlow", true);
                            Navigate("ZScanView");
                        }
                        else if(GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                        {
                            // Any other guided case continues to "next"; outside the guided flow
                            // the target is "cancel".
                            Navigate("next", state);
                        }                        
                        else
                            Navigate("cancel", state);
                    }
                });
            }
        }

        /// <summary>
        /// Passes false to the shared next-click routine.
        /// </summary>
        public void HandleNextClick()
        {
            HandleNextClickInternal(false);         
        }
    }
}
