/*
 * Sets up the store's selection state, decides whether a saved activity's button maps need
 * resetting after edits, deletes activities on the server and then drops them from the account's
 * cached activity list, and tracks devices whose input features or skip-unused-inputs flag were
 * edited. The reset check compares m_CurrentActivity with m_SavedActivityCopy, so it only runs
 * once IsSavedActivity is true and the copy is set. Server calls are asynchronous: deletion and
 * update handlers pass success on to the caller and throw on error or cancellation. Input feature
 * edits gathered by UpdateDeviceInputFeature are sent together later by SaveUpdatedInputFeatures.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.WFM;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public partial class ActivityStore
    {
        /// <summary>
        /// Every collection starts empty rather than null. The speaker dictionary is keyed in
        /// advance with one empty list for each of ten capabilities, so indexing it by any of them
        /// finds a list instead of throwing KeyNotFoundException.
        /// </summary>
        public ActivityStore()
        {
            m_SelectedZonesInActivity = new List<long>();
            m_SelectedAllSpeakersInActivity = new Dictionary<DeviceCapabilityType, List<Speaker>>
            {
                { DeviceCapabilityType.MAIN_ZONE_SPEAKERS, new List<Speaker>() },
                { DeviceCapabilityType.SECOND_ZONE_SPEAKERS, new List<Speaker>() },
                // the speaker capabilities the store reads its speakers under
                { DeviceCapabilityType.Audio, new List<Speaker>() },
                { DeviceCapabilityType.AudioGrouping, new List<Speaker>() },
                { DeviceCapabilityType.HEOS, new List<Speaker>() },
                { DeviceCapabilityType.Headphones, new List<Speaker>() },
                { DeviceCapabilityType.ListenTo, new List<Speaker>() },
                { DeviceCapabilityType.ListenToSonosWireless, new List<Speaker>() },
                { DeviceCapabilityType.SonosPlayer, new List<Speaker>() },
                { DeviceCapabilityType.YamahaPlayer, new List<Speaker>() }
            };
            m_RolesToSelectedDevicesMapping = new Dictionary<ActivityRole, ObservableCollection<Device>>();
            m_RolesToAccountDevicesMapping = new Dictionary<ActivityRole, ObservableCollection<Device>>();
            m_RolesWithDeviceConflicts = new Dictionary<ActivityRole, ObservableCollection<Device>>();
            m_DevicesWithUpdatedInputFeatures = new Dictionary<Device, InputFeature>();
            m_DevicesWhichSkipsUnusedInputs = new Dictionary<Device, bool?>();
            m_CurrentSpeakerDeviceCapability = DeviceCapabilityType.MAIN_ZONE_SPEAKERS;
        }

        #region Public methods

        /// <summary>
        /// Fills participatingDeviceIds with the device of every current role, and
        /// affectedRoleDeviceIds with devices of non-PlayOnly role types whose device is new or
        /// changed. Example: if the saved copy has a role type on device 5 and the current activity
        /// has it on device 7, both 7 and 5 are added; 5 is then dropped as non-participating,
        /// leaving 7, so the result is true.
        /// </summary>
        private bool ResetButtonMapsOnSave(ObservableCollection<DeviceId> participatingDeviceIds, ObservableCollection<DeviceId> affectedRoleDeviceIds)
        {
            // With no saved copy there is nothing to compare against, so an unsaved activity never
            // asks for a reset and both collections stay as passed in.
            if (IsSavedActivity && m_SavedActivityCopy != null)
            {
                foreach (AbstractActivityRole currentRole in m_CurrentActivity.Roles)
                {
                    AddDeviceIdInCollectionIfNotExists(currentRole.DeviceId, participatingDeviceIds);

                    // Checking changes in non-PlayOnly activities
                    if (currentRole.GetRoleType() != ActivityRole.PLAYONLY)
                    {
                        // Gathers every saved role of the same type, because a role type may be
                        // held by more than one device.
                        List<AbstractActivityRole> rolesInSavedActivity = m_SavedActivityCopy.Roles.Where(r => r.GetRoleType() == currentRole.GetRoleType()).ToList();
                        if (rolesInSavedActivity.Count() == 0)
                        {
                            AddDeviceIdInCollectionIfNotExists(currentRole.DeviceId, affectedRoleDeviceIds);
                        }
                        else
                        {
                            // The role counts as changed only when no saved role of its type used
                            // this device; then the new device and all devices that held the type
                            // before are marked affected.
                            if (!rolesInSavedActivity.Any(r => r.DeviceId.Value == currentRole.DeviceId.Value))
                            {
                                AddDeviceIdInCollectionIfNotExists(currentRole.DeviceId, affectedRoleDeviceIds);
                                rolesInSavedActivity.ForEach(r => AddDeviceIdInCollectionIfNotExists(r.DeviceId, affectedRoleDeviceIds));
                            }
                        }
                    }
                }

                // The difference is copied with ToList first, since Except is lazy over
                // affectedRoleDeviceIds and removing from that collection while it is enumerated
                // would throw InvalidOperationException. This keeps only affected devices still
                // present in the current activity.
                IList<DeviceId> deviceIdDiff = affectedRoleDeviceIds.Except(participatingDeviceIds).ToList();

                foreach (DeviceId deviceId in deviceIdDiff)
                {
                    affectedRoleDeviceIds.Remove(deviceId);
                }

                // A reset is also needed when the participating device sets differ, even if no
                // role changed device.
                return (DevicesChangedInSavedActivity() || (affectedRoleDeviceIds.Count > 0));
            }

            return false;
        }

        /// <summary>
        /// Runs the comparison with throwaway collections, so callers receive only the decision and
        /// not the affected device ids.
        /// </summary>
        public bool ResetButtonMapsOnSave()
        {
            return ResetButtonMapsOnSave(new ObservableCollection<DeviceId>(), new ObservableCollection<DeviceId>());
        }

        /// <summary>
        /// Wraps each raw id in a DeviceId and skips zero or negative ids, so the result may be
        /// shorter than ParticipatingDeviceIds.
        /// </summary>
        private ObservableCollection<DeviceId> GetParticipatingDeviceIdsOfSelectedActivity()
        {
            ObservableCollection<DeviceId> lParticipatingDeviceIdsOfSelectedActivity = new ObservableCollection<DeviceId>();
            foreach (long lDeviceId in m_CurrentActivity.ParticipatingDeviceIds)
            {
                if (lDeviceId > 0)
                {
                    lParticipatingDeviceIdsOfSelectedActivity.Add(new DeviceId() { Value = lDeviceId });
                }
            }
            return lParticipatingDeviceIdsOfSelectedActivity;
        }

        /// <summary>
        /// Duplicates are judged by Value, not by object identity, so two separate DeviceId objects
        /// both holding 12 are stored once.
        /// </summary>
        private void AddDeviceIdInCollectionIfNotExists(DeviceId deviceId, ICollection<DeviceId> deviceIds)
        {
            if (!deviceIds.Any(d => d.Value == deviceId.Value))
            {
                deviceIds.Add(deviceId);
            }
        }

        /// <summary>
        /// Returns true at the first saved non-PlayOnly role that has no current role with both the
        /// same type and the same device; roles that exist only in the current activity do not make
        /// this true.
        /// </summary>
        private bool DevicesInRolesHaveChangedInSavedActivity()
        {
            bool deviceChanged = false;
            foreach (var savedRole in m_SavedActivityCopy.Roles)
            {
                if (savedRole.GetRoleType() != ActivityRole.PLAYONLY)
                {
                    List<AbstractActivityRole> roles = m_CurrentActivity.Roles.Where(r => r.GetRoleType() == savedRole.GetRoleType() && r.DeviceId.Value == savedRole.DeviceId.Value).ToList();
                    if (roles == null || roles.Count == 0)
                    {
                        deviceChanged = true;
                        break;
                    }
                }
            }
            return deviceChanged;
        }

        /// <summary>
        /// If the union of both id lists is longer than either list, one side holds an id the other
        /// lacks. Example: current {1,2} and saved {1,3} give union {1,2,3}, count 3 &gt; 2, so
        /// true; the same ids in a different order give an equal count and false. The first count
        /// is read from the current activity.
        /// </summary>
        private bool DevicesChangedInSavedActivity()
        {
            var savedActivityDeviceCount = m_CurrentActivity.ParticipatingDeviceIds.ToList().Count;
            var savedActivityDeviceCountCopy = m_SavedActivityCopy.ParticipatingDeviceIds.ToList().Count;
            var deviceDiff = m_CurrentActivity.ParticipatingDeviceIds.Union(m_SavedActivityCopy.ParticipatingDeviceIds).ToList();

            if (deviceDiff.Count > savedActivityDeviceCountCopy || deviceDiff.Count > savedActivityDeviceCount)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches plain TV and the six IDTV variants listed; any other type, including other
        /// displays, returns false.
        /// </summary>
        private bool IsOfTypeTelevision(DeviceType deviceType)
        {
            if ((deviceType == DeviceType.TV) || (deviceType == DeviceType.HDTVIDTV) || (deviceType == DeviceType.SDTVIDTV) || (deviceType == DeviceType.TVIDTV) ||
                (deviceType == DeviceType.TFTIDTV) || (deviceType == DeviceType.PLASMAIDTV) || (deviceType == DeviceType.LCDIDTV))
            {
                return true;
            }
            return false;
        }

        #endregion Public methods

        #region New Activity Store

        /// <summary>
        /// A null id returns at once and the callback is never invoked. The callback runs only on
        /// success; errors are rethrown and cancellation raises an exception inside the completion
        /// handler, so the caller hears nothing in those cases.
        /// </summary>
        public void DeleteActivity(ActivityId activityId, Action<Data.Access.ResponseData> callback)
        {
            if (activityId == null)
                return;

            var ids = new ObservableCollection<ActivityId>();
            ids.Add(activityId);
            DeletionManager.DeleteActivitiesAsync(
                GlobalState.Account.Id,
                ids,
                (d) =>
                {
                    // The cached activity is removed only after the server confirms, so a failed
                    // deletion leaves the local list matching the server. Ids are compared after
                    // converting activityId.Value with Convert.ToInt64.
                    if (d.Error == null && d.Cancelled == false)
                    {
                        // remove from cache last 
                        var activity = GlobalState.Account.Activities
                                            .Where(act => act.ActivityId == Convert.ToInt64(activityId.Value))
                                            .ToList()
                                            .FirstOrDefault();
                        if (activity != null)
                            GlobalState.Account.Activities.Remove(activity);

                        // The return keeps the error and cancellation checks below from running
                        // after success.
                        callback(d);
                        return;
                    }

                    if (d.Error != null)
                        throw d.Error;

                    if (d.Cancelled)
                        throw new Exception("Deletion of Activity was cancelled");
                }, null);
        }

        /// <summary>
        /// Same flow as DeleteActivity for a batch; a null or empty list returns without calling
        /// the server or the callback, and ids with no cached activity are skipped during removal.
        /// </summary>
        public void DeleteActivities(ObservableCollection<ActivityId> activityIds, Action<Data.Access.ResponseData> callback)
        {
            if (activityIds == null || activityIds.Count <= 0)
                return;

            DeletionManager.DeleteActivitiesAsync(
                GlobalState.Account.Id,
                activityIds,
                (d) =>
                {
                    if (d.Error == null && d.Cancelled == false)
                    {
                        foreach (ActivityId activityId in activityIds)
                        {
                            //Remove activity from account
                            var activity = GlobalState.Account.Activities
                                                   .Where(act => act.ActivityId == Convert.ToInt64(activityId.Value)).ToList().FirstOrDefault();
                            if (activity != null)
                                GlobalState.Account.Activities.Remove(activity);                          
                        }
                        callback(d);
                        return;
                    }

                    if (d.Error != null)
                        throw d.Error;

                    if (d.Cancelled)
                        throw new Exception("Deletion of Activity was cancelled");
                }, null);
        }

        /// <summary>
        /// Any earlier entry for the device is replaced, so each device appears once however many
        /// times its inputs are edited.
        /// </summary>
        public void UpdateDeviceInputFeature(Device currentDevice)
        {
            if (currentDevice == null)
                return;

            if (m_DevicesWithUpdatedInputFeatures.ContainsKey(currentDevice))
                m_DevicesWithUpdatedInputFeatures.Remove(currentDevice);

            m_DevicesWithUpdatedInputFeatures.Add(currentDevice, currentDevice.InputFeature);
        }

        public bool HasDevicesWithUpdatedInputFeatures()
        {
            return m_DevicesWithUpdatedInputFeatures.Count() > 0;
        }

        /// <summary>
        /// With no edited devices the callback gets an empty ResponseData at once and no request is
        /// made. Otherwise each device's InputFeature is read at send time, not the value stored in
        /// the map, and all are sent in one request whose response goes straight to the callback.
        /// The map is not cleared here.
        /// </summary>
        protected void SaveUpdatedInputFeatures(Action<Data.Access.ResponseData> callback)
        {
            if (m_DevicesWithUpdatedInputFeatures.Count == 0)
            {
                callback(new Data.Access.ResponseData(false, null, null));
                return;
            }

            ObservableCollection<DeviceFeature> deviceFeaturesToSave = new ObservableCollection<DeviceFeature>();
            foreach (Device device in m_DevicesWithUpdatedInputFeatures.Keys)
            {
                deviceFeaturesToSave.Add(device.InputFeature);
            }
            
            FeatureManager.SaveUserFeaturesAsync(
                deviceFeaturesToSave,
                callback, null);
        }

        /// <summary>
        /// Success does nothing; errors are rethrown and cancellation becomes an exception.
        /// </summary>
        protected void SaveUpdatedInputFeaturesCompleted(ResponseData data)
        {
            if (data.Error != null)
                throw data.Error;

            if (data.Cancelled)
                throw new Exception("Saving of Activity was cancelled");
        }

        /// <summary>
        /// Matches keys by a linear scan with ==. Returns null both for an unknown device and for a
        /// device stored with a null flag, so callers cannot tell those cases apart.
        /// </summary>
        public bool? DoesDeviceSkipUnusedInputs(Device device)
        {
            foreach (KeyValuePair<Device, bool?> deviceSkipWithDevice in m_DevicesWhichSkipsUnusedInputs)
            {
                if (deviceSkipWithDevice.Key == device)
                    return deviceSkipWithDevice.Value;
            }
            return null;
        }

        /// <summary>
        /// Replaces any earlier flag for the device; a null device would make the Dictionary calls
        /// throw ArgumentNullException.
        /// </summary>
        public void UpdateDeviceWhichSkipsInputs(Device device, bool? bSkipsInput)
        {
            if (m_DevicesWhichSkipsUnusedInputs.ContainsKey(device))
                m_DevicesWhichSkipsUnusedInputs.Remove(device);

            m_DevicesWhichSkipsUnusedInputs.Add(device, bSkipsInput);
        }

        /// <summary>
        /// The image store info result is ignored, so the icon upload starts even if fetching that
        /// info failed.
        /// </summary>
        public  void UploadActivityImages(ObservableCollection<Data.Web.Activity> activityList, Action<ResponseData> completed)
        {   // get image store info first

            GetImageStoreInfo((data) =>
            {
                ActivityManager.UploadActivityIcon(activityList, completed);        
            });
        }

        /// <summary>
        /// The caller's callback travels as the request's user state so GetImageStoreInfo_Completed
        /// can find it. When the info is already cached the callback runs synchronously with an
        /// empty response.
        /// </summary>
        public void GetImageStoreInfo(Action<ResponseData> callback)
        {
            if ((ActivityManager as WebActivityManager).ImageStoreInfo == null)
            {
                ActivityManager.GetImageStoreInfoAsync(GetImageStoreInfo_Completed, callback);
                                
            } else
            {
                callback(new ResponseData(false, null, null));          
            }
        }
        /// <summary>
        /// The info is stored on the manager and in global state only when the call succeeded and
        /// returned data. The callback is always invoked, with null rather than the result, so
        /// callers cannot see a failure here.
        /// </summary>
        protected void GetImageStoreInfo_Completed(ImageStoreInfo imageStoreInfo, ResponseData result)
        {
               if (result.Error == null && imageStoreInfo != null)
                {
                    WebActivityManager templateManager = ActivityManager as WebActivityManager;
                    if (templateManager != null)
                    {
                        templateManager.ImageStoreInfo = imageStoreInfo;
                        GlobalState.SetValue("/martiniweb/ImageStoreInfo", imageStoreInfo);
                    }
                }
            (result.UserState as Action<ResponseData>)(null);            
        }

        /// <summary>
        /// Sends the device as an update for the current account; UpdateUserDeviceCompleted only
        /// surfaces errors and cancellation and reports nothing on success.
        /// </summary>
        public void UpdateDevice(Device device)
        {
            UpdateUserDeviceOperation operation = new UpdateUserDeviceOperation { Device = device, ParentAccount = GlobalState.Account.Id };
            DeviceManager.UpdateMyDataAsync(operation, UpdateUserDeviceCompleted, null);
        }

        private void UpdateUserDeviceCompleted(Dictionary<Guid, AbstractId> results, ResponseData data)
        {
            if (data.Error != null)
                throw data.Error;

            if (data.Cancelled)
                throw new Exception("Saving of UpdateForUser was cancelled");
        }

        #region Find Pesudo Input Name For Smart TV
        /// <summary>
        /// Finds the SmartMenuNames entry keyed by the device's manufacturer text, then compares
        /// each input name with each menu name, ignoring all whitespace. The first match is stored
        /// in GlobalState.CurrentSmartTVActivityPesudoInputName; with no match, or a null device,
        /// global state is left unchanged.
        /// </summary>
        public void GetSmartTVPesudoInputName(Device Smartdevice)
        {
            bool isAvailable = false;
            var selectedDevices = SelectedDevicesInActivity;

            if (Smartdevice != null)
            {
                foreach (KeyValuePair<string, ObservableCollection<string>> kvp in SmartMenuNames)
                {
                    string selectedSmartTvManufacturer = kvp.Key;
                    ObservableCollection<string> m_MenuNamesList = kvp.Value;

                    if (selectedSmartTvManufacturer == Smartdevice.Manufacturer.ToString()) //Finding the array for desired manufacturer
                    {
                        var existingInputList = Smartdevice.InputFeature.Inputs.Select(input => input.InputName).ToList();

                        foreach (var inputName in existingInputList) 
                        {
                            //compare the name in the list with the menu names
                            foreach (var menuName in m_MenuNamesList)
                            {
                                // Removing all whitespace lets "Smart Hub" match "SmartHub";
                                // letter case still has to match exactly.
                                if ((Regex.Replace(menuName, @"\s+", "")) == (Regex.Replace(inputName, @"\s+", "")))
                                {
                                    GlobalState.CurrentSmartTVActivityPesudoInputName = new ActivityInputState() { Name = inputName };
                                    isAvailable = true;
                                    break;
                                }
                            }
                            if (isAvailable)
                                break; // stop iteration
                        }
                    }
                    // Only a found match ends the search early; without one, the remaining
                    // manufacturer entries are still scanned.
                    if (isAvailable)
                        return;// stop iteration
                }
            }
        }
        #endregion
        #endregion New Activity Store
    }
}
