 /*
  * Drives the device part of the dashboard: picking a device, building the device list offered for
  * settings or IR learning, showing which activities a device belongs to, and deleting a device.
  * Deletion is a chain of asynchronous callbacks. DeleteDeviceAndItsActivities sends the request
  * with the account and device packed into a HarmonyWebUserState.
  * DeviceDeletedProceedToDeleteActivity unpacks that state and either deletes the device's
  * activities directly or first reloads them through GetActivities_Completed. Selection changes go
  * through the SelectedDevice setter, which mirrors the choice into global state and raises the
  * selection event, while failed calls are logged, hide the busy indicator and throw.
  */
 using System;
 using System.Collections.Generic;
 using System.Collections.ObjectModel;
 using System.Linq;
 using Calbelia.Harmony.Web.Data.Access;
 using Calbelia.Harmony.Web.Data.Access.Interfaces;
 using Calbelia.Harmony.Web.Library.Common;
 using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
 using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
 using Calbelia.Harmony.Web.Library.Models.Activity;
 using Calbelia.Harmony.Web.Library.Models.Device;
 using Calbelia.Harmony.Web.Library.WFM.Core.State;
 using Calbelia.Harmony.Web.Library.WFM.Core.Views;
 using Calbelia.Harmony.Web.Library.WFM.Silverlight;
 using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
 using Calbelia.Harmony.Web.MartiniWeb.Common.State;
 using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
 using Calbelia.Harmony.Web.Data.Web;
 using Calbelia.Harmony.Web.Library.Common;
 

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public abstract partial class DevicesControlViewModel : ViewModel
    {
        #region Public event handlers

        /// <summary>
        /// Runs when an IP scan finishes. The scan result arrives as IPScanRefreshArgs; any other
        /// args type becomes null, and then neither the rename path nor the name update runs, so
        /// only the busy indicator is hidden.
        /// </summary>
        public void FindAddNewDevices_Completed(object sender, EventArgs e)
        {
            IPScanRefreshArgs ipScanRefreshArgs = e as IPScanRefreshArgs;
            DeviceStore deviceStore = ServiceLocator.GetInstance().Get<DeviceStore>();
            // The current selection is saved globally before any names are updated or navigation
            // starts.
            GlobalState.SetValue("/temp/selectedDevice", this.SelectedDevice);
            // Devices the scan renamed are pushed to the service first, so that later screens work
            // from the updated names.
            if (ipScanRefreshArgs != null && ipScanRefreshArgs.RefreshedDevices != null && ipScanRefreshArgs.RefreshedDevices.Count > 0)
                UpdateDeviceNamesInHP(ipScanRefreshArgs.RefreshedDevices);            
            // The shared DeviceStore is pointed back at the selected device, because
            // UpdateDeviceNamesInHP leaves it on whichever refreshed device it handled last.
            deviceStore.Device = this.SelectedDevice;
            StateBase devicestate = new StateBase();
            devicestate.SetState<DeviceStore>("temp/deviceStore", deviceStore);
            devicestate.SetState<SonosMode>("martiniWeb/SonosFlowMode", SonosMode.MixerSelectSonos);
            // Only newly added devices lead to the rename screen. A scan that found nothing new
            // just ends the busy state.
            if (ipScanRefreshArgs != null && ipScanRefreshArgs.NewlyAddedDevices != null && ipScanRefreshArgs.NewlyAddedDevices.Count > 0)
            {
				// The speaker kind passed to the rename screen is HEOS only when the selected
				// device is a HEOS device, and None otherwise.
				ControllableSpeaker controllableSpeaker = ControllableSpeaker.None;
                if (GlobalState.IsHEOSDevice(this.SelectedDevice))
                {
                    controllableSpeaker = ControllableSpeaker.HEOS;
                }
                devicestate.SetState<IPScanRefreshArgs>("IPScanRefreshArgs", ipScanRefreshArgs);
                devicestate.SetState<ControllableSpeaker>("martiniWeb/ControllableSpeaker", controllableSpeaker);
                Navigate("renameSonosDevice", devicestate);
            }
            else
            {
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Sends one name update per refreshed device, reusing the task-level DeviceStore and
        /// creating it from the service locator only when the task state has none yet.
        /// </summary>
        private void UpdateDeviceNamesInHP(ObservableCollection<Device> refreshedDevices)
        {
            foreach (var currDevice in refreshedDevices)
            {
                DeviceStore ds = State.Task.GetState<DeviceStore>("temp/deviceStore");
                if (ds == null)
                    ds = ServiceLocator.GetInstance().Get<DeviceStore>();
                ds.Device = currDevice;
                // The store is written back to task state on every pass, so the first pass also
                // registers a store that came from the service locator.
                State.Task.SetState<DeviceStore>("temp/deviceStore", ds);
                UpdateDeviceNameOperation updateDeviceName = new UpdateDeviceNameOperation() { DeviceId = currDevice.Id, DeviceName = currDevice.Name, ParentAccount = GlobalState.Account.Id };                
                // The update is sent with a null second argument, and the loop moves on without
                // waiting for any result.
                ds.UpdateDevice(updateDeviceName, null);
            }
            // The account is flagged for a sync once, after all updates have been sent, not once
            // per device.
            Account.SetAccountSyncRequired(true);
        }

        /// <summary>
        /// Expects NavigateEventArgs. Its Condition and State become the navigation request, which
        /// is published on the UI thread through SmartDispatcher.
        /// </summary>
        public void Navigate_Completed(object sender, EventArgs e)
        {
            NavigateEventArgs navigateData = e as NavigateEventArgs;
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.RefreshDashboardPageForDeviceSelection, UserEventType.Failed, TargetType.PageData, SubType.Empty,
                                        new NameValuePair() { Name = "comment", Value = "DevicesControlViewModel: Navigate()" });
                Messenger.Publish<WFMNavigationRequest>(new WFMNavigationRequest(navigateData.Condition, navigateData.State as StateBase));
            });
        }

        #endregion

        #region Settings navigation

        /// <summary>
        /// Both settings entry points share SetDevices and differ only in the flow name stored in
        /// interaction state: "ChangePowerInputDelay" here and "LearnIR" below.
        /// </summary>
        public void NavigateToSettings()
        {
            SetDevices();
            State.Interaction.SetState<string>("martiniWeb/ZonesSettingsFlow", "ChangePowerInputDelay");
            IsDeviceSelectionForSettings = true;
        }

        public void NavigateToLearnIR()
        {
            SetDevices();
            State.Interaction.SetState<string>("martiniWeb/ZonesSettingsFlow", "LearnIR");
            IsDeviceSelectionForSettings = true;
        }

        /// <summary>
        /// Fills AvailableDevices and the picker texts. Controllable speakers get every account
        /// device of the same family (Sonos or HEOS). Any other device gets itself plus the devices
        /// whose parent is that device.
        /// </summary>
        public void SetDevices()
        {
            if (IsControllableSpeaker)
            {
               if (GlobalState.IsControllableSonos(SelectedDevice))
                {
                    AvailableDevices = GlobalState.Account.Devices.Where(d => GlobalState.IsSonosDevice(d)).ToObservableCollection();
                }
                else if (GlobalState.IsHEOSDevice(SelectedDevice))
                {
                    AvailableDevices = GlobalState.Account.Devices.Where(d => GlobalState.IsHEOSDevice(d)).ToObservableCollection();
                }

                // After this loop the first device is selected and all the others are cleared. An
                // empty list skips the loop, so First() is never reached on it.
                foreach (Device device in AvailableDevices)
                {
                    device.IsSelected = false;
                    AvailableDevices.First().IsSelected = true;
                }

                ZoneSelectionInfoText = Tasks_Dashboard_Main_DevicesControl.SonosSelectionInfoText;
                ZoneSelectionHeader = Tasks_Dashboard_Main_DevicesControl.SonosSelectionHeader;
            }
            else
            {
                ZoneSelectionHeader = Tasks_Dashboard_Main_DevicesControl.ZoneSelectionHeader;

                if (SelectedDevice != null)
                {
                    string strdeviceModel = SelectedDevice.ModelNumber ?? string.Empty;
                    strdeviceModel = SelectedDevice.ModelNumber ?? string.Empty;

                    // Cuts a trailing parenthesised part off the model number, together with the
                    // character just before the "(". Example: "AB-100 (v2)" has "(" at index 7, so
                    // Substring(0, 6) gives "AB-100". A "(" at index 0 leaves the string
                    // unchanged.
                    if (strdeviceModel.IndexOf("(") > 0)
                    {
                        strdeviceModel = strdeviceModel.Substring(0, strdeviceModel.IndexOf("(") - 1);
                    }

                    ZoneSelectionInfoText = string.Format(Tasks_Dashboard_Main_DevicesControl.ZoneSelectionInfoText, ((SelectedDevice.Manufacturer ?? string.Empty) + " " + strdeviceModel));

                    // Ids are compared as strings. A device with no ParentDeviceId is compared as
                    // "0", so it matches only by its own id.
                    AvailableDevices = GlobalState.Devices.Where(dev => dev.Id != null && dev.Id.Value != null && SelectedDevice.Id != null && SelectedDevice.Id.Value != null && SelectedDevice.Id.Value != null &&
                                                                            (dev.Id.Value.ToString() == SelectedDevice.Id.Value.ToString() ||
                                                                             (dev.ParentDeviceId ?? 0).ToString() == SelectedDevice.Id.Value.ToString()))
                        .ToObservableCollection();

                    foreach (Device device in AvailableDevices)
                    {
                        device.IsSelected = false;
                        AvailableDevices.First().IsSelected = true;
                    }
                }
            }
        }
        #endregion

        #region Public properties

        public Device PopupSelectedDevice
        {
            get
            {
                return m_PopupSelectedDevice;
            }
            set
            {
                m_PopupSelectedDevice = value;
                RaisePropertyChanged("PopupSelectedDevice");
                RaisePropertyChanged("IsDeviceSelected");
            }
        }


        /// <summary>
        /// Setting this always runs OnSelectedDeviceChanged, so every assignment, including null,
        /// raises the selection event.
        /// </summary>
        public Device SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            set
            {
                m_SelectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
                OnSelectedDeviceChanged(value);
            }
        }

        /// <summary>
        /// For a non-null device: stores it under "temp/DashboardSelectedDevice", shows the
        /// mode-map info only when the device takes no part in a mode map, and raises the event.
        /// For null it only raises the event and leaves the global value unchanged.
        /// </summary>
        private void OnSelectedDeviceChanged(Device device)
        {
            if (device != null)
            {
                GlobalState.SetValue("temp/DashboardSelectedDevice", device);

                DisplayDeviceMapInfo = !GlobalState.IsDeviceInvolvedInModeMap(device);
                ResolveIfDevicesPresentButNoneSelected();
                RaiseSelectedDeviceChanged(m_SelectedDevice);

                // Sonos and Sonos mixer devices never change SelectedUIDevice. Other devices
                // change it only when m_UIDevicesMap has an entry for their id.
                if (device.DeviceType != DeviceType.SonosMixer &&
                        device.DeviceType != DeviceType.Sonos &&
                    m_UIDevicesMap.Keys.Contains((long)device.Id.Value))
                {
                    SelectedUIDevice = device != null ? m_UIDevicesMap[(long)device.Id.Value] : null;
                }
            }
            else
            {
                RaiseSelectedDeviceChanged(m_SelectedDevice);
            }
        }

        /// <summary>
        /// Returns the names of non-default activities that have a role for the device, sorted by
        /// activity type and then by name. Returns null when the device, the account or its
        /// activity list is null, and an empty list when no activity matches.
        /// </summary>
        private List<string> GetSelectedDeviceActivitiesList(Device device)
        {
            List<Activity> activities = new List<Activity>();
            List<string> activitiesNamesList = null;

            if (device != null && GlobalState.Account != null && GlobalState.Account.Activities != null)
            {
                foreach (Activity account_Activity in GlobalState.Account.Activities.Where(act => !act.IsDefault))
                {
                    foreach (AbstractActivityRole activityRole in account_Activity.Roles.Where(r => r.DeviceId != null))
                    {
                        // Role device ids are compared with device.DeviceId. The break means an
                        // activity with several roles on the same device is added only once.
                        if ((long)activityRole.DeviceId.Value == device.DeviceId)
                        {
                            activities.Add(account_Activity);
                            break;
                        }
                    }
                }

                if (activities != null)
                {
                    activitiesNamesList =
                        activities.OrderBy(a => a.Type)
                            .ThenBy(a => a.Name)
                            .Select(a => a.Name).ToList();
                }
            }

            return activitiesNamesList ?? null;
        }

        /// <summary>
        /// Joins the non-empty names with the localized comma followed by a space. Example: ["TV",
        /// "", "Music"] gives "TV" + comma + " Music". A null list gives "".
        /// </summary>
        private string GetSelectedDeviceActivitiesListString(Device device)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            List<string> activityNamesList = GetSelectedDeviceActivitiesList(device);

            if (activityNamesList != null)
            {
                foreach (string name in activityNamesList)
                {
                    if (!string.IsNullOrEmpty(name))
                    {
                        if (builder.Length > 0)
                        {
                            builder.AppendFormat("{0} ", Tasks_Dashboard_Main_DevicesControl.Comma);
                        }

                        builder.Append(name);
                    }
                }
            }

            return builder.ToString();
        }
        /// <summary>
        /// Counts of 0 and 1 both use the singular text. From 2 upward, the plural text is
        /// formatted with the count, for example 3 gives the plural text with 3.
        /// </summary>
        private string GetActivityNumberString(int activitiesCount)
        {
            if (activitiesCount <= 1)
            {
                return Tasks_Dashboard_Main_DevicesControl.DeleteRelatedActivitiesNumberSingular;
            }

            return string.Format(Tasks_Dashboard_Main_DevicesControl.DeleteRelatedActivitiesNumberPlural, activitiesCount);
        }
        public bool HasDevices
        {
            get
            {
                return m_HasDevices;
            }

            set
            {
                m_HasDevices = value;
                RaisePropertyChanged("HasDevices");
            }
        }

        public ObservableCollection<Device> AccountDevices
        {
            get
            {
                return m_AccountDevices;
            }
            set
            {
                m_AccountDevices = value;
                RaisePropertyChanged("AccountDevices");
            }
        }

        public List<Device> IpDevicesWithNoIp
        { get; set; }

        /// <summary>
        /// Set by RefreshDeleteConfirmationProperties together with ActivitiesListString and
        /// ActivityNumberString, for the delete-confirmation view.
        /// </summary>
        public bool SelectedDeviceHasActivities
        {
            get
            {
                return m_SelectedDeviceHasActivities;
            }

            set
            {
                m_SelectedDeviceHasActivities = value;
                RaisePropertyChanged("SelectedDeviceHasActivities");
            }
        }

        public string ActivitiesListString
        {
            get
            {
                return m_ActivitiesListString;
            }

            set
            {
                m_ActivitiesListString = value;
                RaisePropertyChanged("ActivitiesListString");
            }
        }

        public string ActivityNumberString
        {
            get
            {
                return m_ActivityNumberString;
            }

            set
            {
                m_ActivityNumberString = value;
                RaisePropertyChanged("ActivityNumberString");
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Called after a device has been removed. It drops the device from the list and then
        /// clears the selection.
        /// </summary>
        public void UpdateAccountDevices()
        {
            AccountDevices.Remove(SelectedDevice);
            UpdateProperties();
            // Setting null already raises the selection event through the setter, so the call
            // below raises it a second time.
            SelectedDevice = null;
            // The global value is cleared here because OnSelectedDeviceChanged leaves
            // "temp/DashboardSelectedDevice" alone when it receives null.
            GlobalState.SetValue("temp/DashboardSelectedDevice", (Device)null);
            RaiseSelectedDeviceChanged(SelectedDevice);
        }

        /// <summary>
        /// The activity list is built twice: once here for the count, and again inside
        /// GetSelectedDeviceActivitiesListString for the text.
        /// </summary>
        public void RefreshDeleteConfirmationProperties()
        {
            int activitiesCount = 0;
            List<string> activitesNameList = GetSelectedDeviceActivitiesList(SelectedDevice);
            if (activitesNameList != null)
            {
                activitiesCount = activitesNameList.Count;
            }

            // Activities are reported only when the product supports the RoutineSubtype
            // capability. Otherwise the flag stays false even when activities exist.
            SelectedDeviceHasActivities = GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.RoutineSubtype) && activitiesCount > 0;
            ActivitiesListString = GetSelectedDeviceActivitiesListString(SelectedDevice);
            ActivityNumberString = GetActivityNumberString(activitiesCount);
        }

        /// <summary>
        /// Acts on the current SelectedDevice and m_AccountId. The busy indicator is shown inside
        /// DeleteDeviceAndItsActivities.
        /// </summary>
        public void HandleDeleteDeviceAndActivitiesClick()
        {
            DeleteDeviceAndItsActivities(this.m_AccountId, this.SelectedDevice);
        }
        #endregion
        #region Private members

        private void DeleteDeviceAndItsActivities(AccountId accountId, Device device)
        {
            UIStateHelper.ShowBusy();
            // UpdateView travels inside the user state together with an array { accountId, device
            // }. DeviceDeletedProceedToDeleteActivity reads the device back from index 1.
            Action<Device> deleteActivitiesAction = this.UpdateView;

            ObservableCollection<DeviceId> ids = new ObservableCollection<DeviceId>() 
            {
                new DeviceId { Value = device.DeviceId }
            };

            // On an active Harmony 800 remote, a device whose additional control type is Text is
            // not deleted. Its additional control type is reset to Empty, the method returns, and
            // UpdateMyDataCompleted takes over.
            if (GlobalState.IsActiveRemoteHarmony800())
            {
                if (device.AdditionalControlType.Equals(ControlType.Text))
                {
                    this.WebUserAccountDirector.OnTextingDeviceChangedAsync(accountId, new ObservableCollection<TransportTypeOperation>
                        {
                            new TransportTypeOperation()
                            {
                                AccountId = accountId,
                                DeviceId = device.Id,
                                AdditionalControlType = ControlType.Empty
                            }
                        }, this.UpdateMyDataCompleted, null);
                    return;
                }                                    
            }

            // Every other case deletes the device by its DeviceId, and
            // DeviceDeletedProceedToDeleteActivity continues the chain.
            this.WebDeletionManager.DeleteDevicesAsync(accountId, ids, this.DeviceDeletedProceedToDeleteActivity, new HarmonyWebUserState(new object[] { accountId, device }, deleteActivitiesAction));
        }

        /// <summary>
        /// Completes the texting-device path. On success it refreshes the device FAQs and reloads
        /// activities through GetUpdateActivities_Completed. On error or cancellation it hides the
        /// busy indicator, logs an account-update failure and throws.
        /// </summary>
        protected void UpdateMyDataCompleted(Dictionary<Guid, AbstractId> results, ResponseData responseData)
        {
            if (responseData.Error == null && !responseData.Cancelled)
            {
                this.UpdateDeviceFAQs();
                ServiceLocator.GetInstance().Get<ActivityStore>().GetActivities(GetUpdateActivities_Completed, null);
            }
            else
            {
                UIStateHelper.HideBusy();
                ClientSideLogger.Log(
                    TargetOperation.AccountUpdate,
                    UserEventType.Failed,
                    TargetType.Account,
                    SubType.Empty,
                    new NameValuePair() { Name = "Error", Value = responseData.Error != null ? responseData.Error.ToString() : string.Empty },
                    new NameValuePair() { Name = "OccuredDuring", Value = "Occured during deleting the device, its activities are not delted." },
                    new NameValuePair() { Name = "IsResponseDataCancelled", Value = responseData.Cancelled.ToString() });
                if (responseData.Error != null)
                {
                    throw responseData.Error;
                }
                // Reached only when the call was cancelled without an error.
                throw new Exception("Device deletion failed; call cancelled");
            }
        }

        /// <summary>
        /// On success it unpacks the state built in DeleteDeviceAndItsActivities and updates the
        /// view before the activities are touched. On the Revue remote, activities are reloaded
        /// first, and the same state is passed on to GetActivities_Completed.
        /// </summary>
        protected void DeviceDeletedProceedToDeleteActivity(ResponseData responseData)
        {
            if (!responseData.Cancelled && responseData.Error == null)
            {
                HarmonyWebUserState state = responseData.UserState as HarmonyWebUserState;
                object[] parameters = state.UserState as object[];
                Device device = parameters[1] as Device;

                this.UpdateView(device);

                if (GlobalState.IsActiveRemoteRevue())
                {
                    ServiceLocator.GetInstance().Get<ActivityStore>().GetActivities(this.GetActivities_Completed, state);
                }
                else
                {
                    DeleteActivitesForThisDevice(state);
                }
            }
            else
            {
                ThrowDeleteFailed(responseData, "Occured during deleting the device, its activities are not delted.", "Device deletion failed; call cancelled");
            }
        }

        /// <summary>
        /// Logs a failed or cancelled call of the device deletion, hides the busy indicator and throws the
        /// call's error, or an exception with the given message when the call was cancelled.
        /// </summary>
        private static void ThrowDeleteFailed(ResponseData responseData, string occurredDuring, string cancelledMessage)
        {
            // The log entry is written before the busy indicator is hidden, because both must
            // happen before the throw ends the method. For a cancelled call the Error value is an
            // empty string.
            ClientSideLogger.Log(
                TargetOperation.DeviceDelete,
                UserEventType.Failed,
                TargetType.Device,
                SubType.Empty,
                new NameValuePair() { Name = "Error", Value = responseData.Error != null ? responseData.Error.ToString() : string.Empty },
                new NameValuePair() { Name = "OccuredDuring", Value = occurredDuring },
                new NameValuePair() { Name = "IsResponseDataCancelled", Value = responseData.Cancelled.ToString() });
            UIStateHelper.HideBusy();
            if (responseData.Error != null)
            {
                throw responseData.Error;
            }
            throw new Exception(cancelledMessage);
        }

        /// <summary>
        /// ThrowDeleteFailed always throws, so a failed reload never reaches the code below.
        /// </summary>
        private void GetActivities_Completed(ObservableCollection<Activity> activities, ResponseData responseData)
        {
            if (responseData.Error != null || responseData.Cancelled)
            {
                ThrowDeleteFailed(responseData, "Occured during reloading the activities, the device's activities are not deleted.", "Activities reload failed; call cancelled");
            }
            if (GlobalState.Account.Activities == null)
            {
                GlobalState.Account.Activities = new ObservableCollection<Activity>();
            }
            // The existing collection is cleared and refilled rather than replaced, so holders of
            // that instance see the new activities. A missing collection is created first.
            GlobalState.Account.Activities.Clear();
            activities.ToList().ForEach(a => GlobalState.Account.Activities.Add(a));
            HarmonyWebUserState webUserState = responseData.UserState as HarmonyWebUserState;
            // The user state from the deletion call was passed through GetActivities, so here it
            // still carries the account and the deleted device.
            DeleteActivitesForThisDevice(webUserState);
        }
        #endregion
    }
}
