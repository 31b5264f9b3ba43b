/*
 * Code behind the dashboard's device list: deleting a device and tidying up the account's
 * activities afterwards, managing message subscriptions as the view is activated and deactivated,
 * and three product-specific view models. Deletion is a chain of asynchronous callbacks that pass
 * one HarmonyWebUserState along, whose object array holds the account id at index 0 and the
 * deleted device at index 1. The chain refreshes the cached activities, deletes the device,
 * deletes the device's input feature, and finds the activities that still use the device. On
 * Raven-capable products, roles in those activities that refer to the device are cleared and those
 * activities are marked incomplete. Every path ends in UpdateView, which hides the busy indicator,
 * drops the device from the local lists and re-enables the sync button.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using State = Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Data = Calbelia.Harmony.Web.Data;

    public abstract partial class DevicesControlViewModel : ViewModel
    {
        private void GetUpdateActivities_Completed(ObservableCollection<Activity> activities, Data.Access.ResponseData responseData)
        {
            if (GlobalState.Account.Activities == null)
            {
                GlobalState.Account.Activities = new ObservableCollection<Data.Web.Activity>();
            }

            // The cached activity list is replaced only on a successful, non-cancelled response.
            // On failure the previous list is kept, or the empty list created above if there was
            // none, and the deletion still goes ahead.
            if (activities != null && responseData != null && !responseData.Cancelled && responseData.Error == null)
            {
                GlobalState.Account.Activities.Clear();

                // Add all activities to the GlobalState.Account
                activities.ToList().ForEach((Data.Web.Activity a) => { GlobalState.Account.Activities.Add(a); });
            }

            // UpdateView travels inside the user state alongside the [account id, device] array,
            // so later callbacks can refresh the view with the right device.
            Action<Data.Web.Device> updateViewAction = UpdateView;

            // Call device delete
            WebDeletionManager.DeleteDevicesAsync(m_AccountId,
                new ObservableCollection<Data.Web.DeviceId>()
                    {   
                        new Data.Web.DeviceId() { Value = SelectedDevice.DeviceId } 
                    },
                DeviceDeletedProceedToDeleteActivity, new HarmonyWebUserState(new object[] { m_AccountId, SelectedDevice }, updateViewAction));
        }

        protected void RemoveDeletedDevicesUserInputs(Data.Access.HarmonyWebUserState harmonyWebUserState)
        {
            // Expects the object array built when the device deletion was started: the account id
            // at index 0 and the device at index 1.
            object[] inState = harmonyWebUserState.UserState as object[];
            Data.Web.AccountId accountId = inState[0] as Data.Web.AccountId;
            Data.Web.Device dev = inState[1] as Data.Web.Device;

            // Delete inputs of the device
            var deviceList = new ObservableCollection<DeviceFeature>();

            // Only the device's input feature is deleted; the cast assumes InputFeature is a
            // DeviceFeature.
            deviceList.Add((DeviceFeature)dev.InputFeature);

            // The same user state is forwarded unchanged, so DeleteActivitiesOfDeletedDevice can
            // unpack the account id and device again.
            WebUserFeatureManager.DeleteUserFeaturesAsync(deviceList, DeleteActivitiesOfDeletedDevice, harmonyWebUserState);
        }

        /// <summary>
        /// Proceed to delete the activities of the deleted device, or log the failure if the deletion did not succeed.
        /// </summary>
        /// <param name="responseData">the response data.</param>
        protected void DeleteActivitiesOfDeletedDevice(Data.Access.ResponseData responseData)
        {
            // The response carries the HarmonyWebUserState that was passed to
            // DeleteUserFeaturesAsync.
            Data.Access.HarmonyWebUserState usrState = responseData.UserState as Data.Access.HarmonyWebUserState;

            object[] inState = usrState.UserState as object[];
            Data.Web.AccountId accountId = inState[0] as Data.Web.AccountId;
            Data.Web.Device deletedDevice = inState[1] as Data.Web.Device;

            if (!responseData.Cancelled && responseData.Error == null)
            {
                DeleteActivitesForThisDevice(usrState);
            }
            else
            {
                ClientSideLogger.Log(
                                      TargetOperation.Delete,
                                      UserEventType.Experience,
                                      TargetType.Device,
                                      SubType.FAILED,
                                      new[] { new NameValuePair() { Name = "Error", Value = responseData.Error != null ? responseData.Error.ToString() : string.Empty }, new NameValuePair() { Name = "OccuredDuring", Value = "Occured during deleting the device, its activities are not delted." }, new NameValuePair() { Name = "IsResponseDataCancelled", Value = responseData.Cancelled.ToString() } });
                
                // The view is refreshed before throwing, so the busy indicator is hidden and the
                // sync button re-enabled even on failure. UpdateView also removes the device from
                // the local lists here.
                UpdateView(deletedDevice);

                // A cancelled call with no error is reported by throwing a new exception, so
                // either way the failure reaches whoever invoked this callback.
                if (responseData.Error != null)
                {
                    throw responseData.Error;
                }
                else
                {
                    throw new Exception("Device deletion failed; call cancelled");
                }
            }
        }

        /// <summary>
        /// Delete activities for this device
        /// </summary>
        /// <param name="harmonyWebUserState">the user state.</param>
        private void DeleteActivitesForThisDevice(Data.Access.HarmonyWebUserState harmonyWebUserState)
        {
            object[] inState = harmonyWebUserState.UserState as object[];
            Data.Web.AccountId accountId = inState[0] as Data.Web.AccountId;
            Data.Web.Device deletedDevice = inState[1] as Data.Web.Device;

            // UpdateView accepts a null device. In that case it only hides the busy indicator and
            // re-enables the sync button.
            if (accountId == null || deletedDevice == null)
            {
                UpdateView(deletedDevice);
                return;
            }

            // Check to see if this is a raven product; If this is not then proceed to update activity state
            if (GlobalState.Product == null ||
                !GlobalState.Product.HasCapability(Data.Web.SupportedCapability.Raven))
            {
                // Without the Raven capability, activities are left untouched and only the device
                // lists are updated.
                UpdateView(deletedDevice);
                return;
            }

            var activityList = new ObservableCollection<Data.Web.ActivityId>();

            // Find all activities whose participating devices contain the device being deleted
            foreach (Activity activeActivity in GlobalState.Account.Activities)
            {
                if (activeActivity.ParticipatingDeviceIds != null)
                {
                    foreach (long activityDeviceID in activeActivity.ParticipatingDeviceIds)
                    {
                        // Each matching id adds the activity once more, so an activity can appear
                        // twice if the device id repeats in its participant list.
                        // UpdateViewAndAccount stops at the first match per activity, so repeats
                        // do no harm there.
                        if (Equals(activityDeviceID, deletedDevice.DeviceId))
                        {
                            // Also make sure this device is not participating only in the PassThrough role; PassThrough does not create state and needs to be ignored
                            if (!IsDeviceParticipatingOnlyInPassThroughRole(activeActivity, activityDeviceID))
                            {
                                // Only activities where the device holds a real role, not just
                                // PassThrough, are collected for updating.
                                activityList.Add(activeActivity.Id);
                            }
                        }
                    }
                }
            }

            //If no activities were found, there is nothing left to do
            if (activityList.Count == 0)
            {
                UpdateView(deletedDevice);
                return;
            }

            // Slot 0 of the shared user-state array is overwritten, so the account id is replaced
            // by the activity list from here on.
            inState[0] = activityList;
            UpdateViewAndAccount(deletedDevice, activityList);
        }

        /// <summary>
        /// Returns true only when the device has at least one PassThrough role and no other role in
        /// the activity. For example, roles {PassThrough} give true, {PassThrough, Volume} give
        /// false, and no roles for the device at all also give false. Roles and each role's
        /// DeviceId must be non-null, because DeviceId.Value is cast to long.
        /// </summary>
        private bool IsDeviceParticipatingOnlyInPassThroughRole(Data.Web.Activity activeActivity, long deviceID)
        {
            // The logic here is, if the device has at least one Role other than the PassThrough role in the activity then it is not an Activity only passthrough, and return a false result here;
            // but if the device only has the PassThrough role in the Activity then return a true result here
            bool isOnlyPassThroughRole = false;

            var rolesExceptPrimaryPassThrough =
                activeActivity.Roles.Where(role => ((long)role.DeviceId.Value).Equals(deviceID) && !role.GetRoleType().Equals(ActivityRole.PassThrough));
            // Any non-PassThrough role for the device settles the answer straight away.
            if (rolesExceptPrimaryPassThrough.Count() > 0)
            {
                return false;
            }

            // Reached only when the device has no other roles, so finding a PassThrough role here
            // means PassThrough is its only role.
            if (activeActivity.Roles.Where(rol => rol.GetRoleType().Equals(ActivityRole.PassThrough) && (long)rol.DeviceId.Value == deviceID).FirstOrDefault() != null)
            {
                isOnlyPassThroughRole = true;
            }
            
            return isOnlyPassThroughRole;
        }

        /// <summary>
        /// Update the view and mark the activities that used the deleted device as incomplete
        /// </summary>
        private void UpdateViewAndAccount(Data.Web.Device deletedDevice, ObservableCollection<Data.Web.ActivityId> activityList)
        {
            // The device lists are updated first; the activity changes below only touch the cached
            // activity objects.
            UpdateView(deletedDevice);

            // Iteration runs over a copy of the collection taken at this point, not over the live
            // collection.
            var toBeDeleted = new Activity[GlobalState.Account.Activities.Count];
            GlobalState.Account.Activities.CopyTo(toBeDeleted, 0);

            bool atleastOneActivityUpdated = false;
            // Clear the deleted device from the roles of the affected activities
            foreach (Activity activeActivity in toBeDeleted)
            {
                foreach (ActivityId activityId in activityList)
                {
                    // Activities are matched to the collected ids by their Value.
                    if (Equals(activeActivity.Id.Value, activityId.Value))
                    {
                        // At this point you know that the the list of the Roles that was changed
                        var affectedActivityRole =
                            activeActivity.Roles.Where(
                                (role) => (role.DeviceId).Equals(deletedDevice.Id)).ToList();

                        affectedActivityRole.TrimExcess();
                        // The state becomes Incomplete only when at least one role actually
                        // referred to the device.
                        if (affectedActivityRole.Count > 0)
                        {
                            activeActivity.State = ActivityState.Incomplete;

                            atleastOneActivityUpdated = true;
                        }

                        foreach (AbstractActivityRole abstractActivityRole in affectedActivityRole)
                        {
                            // Matching roles are kept but pointed at device id 0 rather than
                            // removed, so the activity keeps its role slots.
                            abstractActivityRole.DeviceId = new Data.Web.DeviceId() { Value = 0L };
                        }


                        // Rebuilds Roles as a new collection without null entries, assigned back
                        // to the activity.
                        var finalModifiedActivityRoles = (from rl in activeActivity.Roles where rl != null select rl).ToList();
                        activeActivity.Roles = new ObservableCollection<AbstractActivityRole>(finalModifiedActivityRoles);

                        // Once this activity has been handled, its remaining ids are skipped and
                        // the next activity is checked.
                        break;
                    }
                }
            }
            
            // Fire an event which says atleast one of the activity states has changed
            if (atleastOneActivityUpdated)
            {
                // Published once, however many activities changed, so listeners can reload
                // activity states.
                Messenger.Publish(new ActivityStateChangedRequest());
            }

        }

        /// <summary>
        /// Every end of the deletion chain, success or failure, calls this method. The busy
        /// indicator is hidden and the sync button re-enabled whether or not a device is given.
        /// </summary>
        private void UpdateView(Data.Web.Device deletedDevice)
        {
            UIStateHelper.HideBusy();

            // Removal checks Contains first, so a device missing from either list is simply
            // skipped.
            if (deletedDevice != null)
            {
                // Remove the device from the collections
                if (AccountDevices.Contains(deletedDevice))
                {
                    AccountDevices.Remove(deletedDevice);
                }

                if (GlobalState.Account.Devices.Contains(deletedDevice))
                {
                    GlobalState.Account.Devices.Remove(deletedDevice);
                }
                
                UpdateDeviceFAQs();
            }

            Messenger.Publish(new ChangeSyncButtonStateRequest { IsEnabled = true });
        }

        public void HandleIpScanNavigationRequest(IpScanNavigationRequest request)
        {
            // The mode flag is stored before the Wi-Fi check, which may then read it.
            isNavigateToIpScanOnlyMode = request.NavigateToIpScanOnly;

            CheckForWifiConnection();
        }

        /// <summary>
        /// Subscriptions are taken here and released in Deactivated, so only an active dashboard
        /// handles these messages.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            // Unsubscribe and resubscribe to ensure only one subscription
            Messenger.Unsubscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);
            Messenger.Subscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);

            Messenger.Unsubscribe<SonosRefreshNavigationRequest>(HandleSonosRefreshNavigationRequest);
            Messenger.Subscribe<SonosRefreshNavigationRequest>(HandleSonosRefreshNavigationRequest);

            Messenger.Unsubscribe<RenameDevice>(HandleRenameDevice);
            Messenger.Subscribe<RenameDevice>(HandleRenameDevice);
            Messenger.Unsubscribe<DeleteMultiZoneDevice>(HandleMultiZoneDeviceDelete);
            Messenger.Subscribe<DeleteMultiZoneDevice>(HandleMultiZoneDeviceDelete);
            Messenger.Unsubscribe<DeleteDeviceCompleted>(HandleDeleteDeviceCompleted);
            Messenger.Subscribe<DeleteDeviceCompleted>(HandleDeleteDeviceCompleted);

            // The valid devices are loaded before the properties that depend on them are updated.
            this.GetValidDevices();

            UpdateProperties();

            //Release the device mode association.
            GlobalState.ZoneMode = ZoneMode.Primary;

            // A refresh requested through the interaction state flag is run at once, with a null
            // request, as if a refresh message had arrived.
            if (GetStateValue<bool>(Calbelia.Harmony.Web.Library.WFM.Core.State.StateType.InteractionState, "temp/DoRefreshInDashboard"))
            {
                HandleSonosRefreshNavigationRequest(null);
            }
        }

        protected override void Deactivated()
        {
            // Handlers are removed so an inactive dashboard (one left behind on a return to the
            // dashboard among them) does not react to scan, refresh, rename or delete requests
            // with its own selection.
            Messenger.Unsubscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);
            Messenger.Unsubscribe<SonosRefreshNavigationRequest>(HandleSonosRefreshNavigationRequest);
            Messenger.Unsubscribe<RenameDevice>(HandleRenameDevice);
            Messenger.Unsubscribe<DeleteMultiZoneDevice>(HandleMultiZoneDeviceDelete);
            Messenger.Unsubscribe<DeleteDeviceCompleted>(HandleDeleteDeviceCompleted);
            base.Deactivated();
            // IP scanning is switched off only after the base deactivation has run.
            this.IsIPScanEnabled = false;
        }
    }

    public class MolsonDeviceControlViewModel : DevicesControlViewModel
    {
        /// <summary>
        /// UpdateContent runs once at construction and again on every selection change. It does
        /// nothing while no device is selected.
        /// </summary>
        public MolsonDeviceControlViewModel()
        {
            UpdateContent();
            SelectedDeviceChanged += MolsonDeviceControlViewModel_SelectedDeviceChanged;
        }

        private void MolsonDeviceControlViewModel_SelectedDeviceChanged(object sender, EventArgs<Data.Web.Device> e)
        {
            UpdateContent();
        }

        private void UpdateContent()
        {
            if (SelectedDevice == null)
            {
                return;
            }

            DeviceName = SelectedDevice.Name;

            // Only for account type 1 is deletability worked out, as not deletable when the device
            // supports Google TV. For other account types IsDeviceDeletable keeps whatever value
            // it had.
            if (GlobalState.Account.AccountTypeId == 1)
            {
                IsDeviceDeletable = !DeviceOperationHelper.IsGoogleTvSupportingDevice(SelectedDevice);
            }
        }
    }

    public class Harmony300DeviceControlViewModel : DevicesControlViewModel
    {
        /// <summary>
        /// Same content rules as the Molson view model. It also adds device-mode labels when
        /// devices load.
        /// </summary>
        public Harmony300DeviceControlViewModel()
        {
            UpdateContent();
            SelectedDeviceChanged += DeviceControlViewModel_SelectedDeviceChanged;
        }

        private void DeviceControlViewModel_SelectedDeviceChanged(object sender, EventArgs<Data.Web.Device> e)
        {
            UpdateContent();
        }

        private void UpdateContent()
        {
            if (SelectedDevice == null)
            {
                return;
            }

            DeviceName = SelectedDevice.Name;

            if (GlobalState.Account.AccountTypeId == 1)
            {
                IsDeviceDeletable = !DeviceOperationHelper.IsGoogleTvSupportingDevice(SelectedDevice);
            }
        }

        /// <summary>
        /// When there is an active remote, the product supports device modes and at least one
        /// device exists, the UI is suspended while the root button map is fetched.
        /// GetRootDeviceModeButtonMapAsync_Complete resumes the UI.
        /// </summary>
        protected override void OnLoadDevice()
        {
            base.OnLoadDevice();

            Data.Web.Remote activeRemote = GlobalState.ActiveRemote;
            bool supportsDeviceModes = GlobalState.Product != null && GlobalState.Product.HasCapability(Data.Web.SupportedCapability.DeviceModes);

            if (activeRemote != null && supportsDeviceModes && GlobalState.Devices.Count > 0)
            {
                UIStateHelper.SuspendUI();
                // No user state is needed because the completion handler uses only the returned
                // buttons.
                UserButtonMappingManager.GetRootDeviceModeButtonMapAsync(activeRemote.Id, GetRootDeviceModeButtonMapAsync_Complete, null);
            }
        }

        protected void GetRootDeviceModeButtonMapAsync_Complete(ObservableCollection<AbstractButton> buttons, Data.Access.ResponseData responseData)
        {
            // The UI is resumed before anything else, so it is not left suspended when an error is
            // thrown below.
            UIStateHelper.ResumeUI();

            if (buttons != null && responseData != null && !responseData.Cancelled && responseData.Error == null)
            {
                AssociateUIDevicesWithModes(buttons);
                return;
            }

            // A cancelled call with no error returns quietly, and no modes are assigned.
            if (responseData.Error != null)
            {
                throw responseData.Error;
            }
        }

        /// <summary>
        /// Each button assigned to a button map labels the UI device whose id equals the map's
        /// primary device reference with the map's type. For example, a map whose primary device is
        /// 42 sets ModeName on m_UIDevicesMap[42]. Buttons of other assignment types, and ids not
        /// in the map, are skipped.
        /// </summary>
        protected void AssociateUIDevicesWithModes(ObservableCollection<AbstractButton> buttons)
        {
            foreach (AbstractButton button in buttons)
            {
                ButtonMapButtonAssignment assignment = button.ButtonAssignment as ButtonMapButtonAssignment;

                if (assignment != null)
                {
                    long primaryDeviceId = (long)assignment.ButtonMap.PrimaryDeviceReferenceId.Value;

                    if (m_UIDevicesMap.ContainsKey(primaryDeviceId))
                    {
                        m_UIDevicesMap[primaryDeviceId].ModeName = assignment.ButtonMap.ButtonMapType;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only the device name follows the selection; IsDeviceDeletable is never set here.
    /// </summary>
    public class RavenswoodDeviceControlViewModel : DevicesControlViewModel
    {
        public RavenswoodDeviceControlViewModel()
        {
            UpdateContent();
            SelectedDeviceChanged += RavenswoodDeviceControlViewModel_SelectedDeviceChanged;
        }

        private void RavenswoodDeviceControlViewModel_SelectedDeviceChanged(object sender, EventArgs<Data.Web.Device> e)
        {
            UpdateContent();
        }

        private void UpdateContent()
        {
            if (SelectedDevice == null)
            {
                return;
            }

            DeviceName = SelectedDevice.Name;
        }
    }
}
