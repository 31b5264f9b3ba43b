/*
 * Handles the dashboard devices control's messages, button clicks and navigation. The constructor
 * subscribes to messenger events, so device changes, renames, deletions and navigation requests
 * reach this view model while it lives. Several steps start an asynchronous store or hub call,
 * show the busy indicator, and go on in a completion callback. The IR learning flow refreshes the
 * command store, navigates to "teach", and saves commands when a success message comes back.
 * CheckDeviceStatus, reached from StateListChanged, collects devices that use IP transport and
 * uses a session dictionary in global state, keyed by account id, to decide whether to open the
 * IP-scan popup. The popup's scan action reports a setup event, checks the connected remote, and
 * then requests Wi-Fi network status from the hub.
 */
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    public abstract partial class DevicesControlViewModel : ViewModel
    {
        private ObservableCollection<string> m_FaqUris = new ObservableCollection<string>();

        public string DownArrowImagePath
        {
            get
            {
                // Joins the configured asset folder and the file name with no separator, so the
                // global path must end with one (for example "/assets/" gives
                // "/assets/downarrow.png").
                return GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "downarrow.png";
            }
        }

        private bool m_isDeviceDeletable = true;
        private string m_MaxDeviceAddedControllableSpeakerText = string.Empty;
        private ObservableCollection<Device> m_HADevices = new ObservableCollection<Device>();

        public HBusCommunicator HBusCommunicator
        {
            // Created on first read and reused after that; it wraps the same RemoteCommunicator
            // that CheckForWifiConnection inspects.
            get { return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator)); }
        }
        
        public string ActivitiesWarning
        {
            get
            {
                return GlobalState.IsActiveRemoteHarmony350()
                    ? Resources.Tasks_Dashboard_Main_DevicesControl.Harmony350ActivitiesWarning
                    : Resources.Tasks_Dashboard_Main_DevicesControl.ActivitiesWarning;
            }
        }
        
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                // Built lazily from the current communicator and managers; assigning null makes
                // the next read build a fresh manager.
                return m_RemoteUpdateManager ??
                       (m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, null, WebRemoteManager,WebUserAccountDirector, null, false));
            }
            set { m_RemoteUpdateManager = value; }
        }
        public void HandleHouseViewOkClick()
        {
                NestHouseViewPopUp = false;          
        }
        /// <summary>
        /// Does nothing until a controllable speaker is selected; otherwise the speaker and a
        /// RemoveInput flag travel to the "addDevice" view in a new interaction state.
        /// </summary>
        public void AddMoreDevice_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedControllableSpeaker == null)
                return;
            IState state = StateFactory.GetStateInstance(StateType.InteractionState, null);
            state.SetState<Device>("ControllableSpeaker", SelectedControllableSpeaker);
            state.SetState<bool>("RemoveInput", true);
            Navigate("addDevice", state);
        }
        public DevicesControlViewModel()
        {
            // The device map is created before UpdateProperties runs, so it exists when properties
            // are first computed.
            m_UIDevicesMap = new Dictionary<long, UIDevice>();
            Messenger.Subscribe<DeviceCollectionChangedMessage>(HandleDeviceCollectionChanged);
            Messenger.Subscribe<DeviceNameChangedMessage>(HandleDeviceDeviceNameChanged);
            RemoteManager = TaskServiceLocator.Get<IWebRemoteManager>();
            UserButtonMappingManager = TaskServiceLocator.Get<IWebUserButtonMappingManager>();
            ManufacturerCache = TaskServiceLocator.Get<WebManufacturerCache>();
            UpdateProperties();
            
             Messenger.Subscribe<RenameDevice>(HandleRenameDevice);
            // Each handler is removed before it is added, so this instance holds at most one
            // registration for these message types.
            Messenger.Unsubscribe<SonosRefreshNavigationRequest>(HandleSonosRefreshNavigationRequest);
            Messenger.Subscribe<SonosRefreshNavigationRequest>(HandleSonosRefreshNavigationRequest);
            Messenger.Subscribe<DeleteMultiZoneDevice>(HandleMultiZoneDeviceDelete);
            Messenger.Unsubscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);
            Messenger.Subscribe<IpScanNavigationRequest>(HandleIpScanNavigationRequest);
            Messenger.Unsubscribe<DeleteDeviceCompleted>(HandleDeleteDeviceCompleted);
            Messenger.Subscribe<DeleteDeviceCompleted>(HandleDeleteDeviceCompleted);
        }
        /// <summary>
        /// After a deletion, removes the account's home-automation activities (at most once, see
        /// DeleteEmptyHCActivityHandled), reloads the account's devices, and for home-automation
        /// products switches to the tab at index 1.
        /// </summary>
        public void HandleDeleteDeviceCompleted(DeleteDeviceCompleted obj)
        {
            DeleteEmptyHCActivityWithDeletedDevice(SelectedDevice);  
            UpdateAccountDevices();
            if (GlobalState.ProductSupportsHomeAutomation)
            {
                TabSelectedTabIndex = 1;
            }
        }
        /// <summary>
        /// Unsubscribes itself first, so each subscription handles only one edit result. An error
        /// result opens the error popup and skips the refresh; a result with no edited device
        /// changes nothing.
        /// </summary>
        public void HandleZDeviceEditCompleted(ZDeviceEditCompleted obj)
        {
            Messenger.Unsubscribe<ZDeviceEditCompleted>(HandleZDeviceEditCompleted);
            if (obj.IsErrorPopup)
            {
                ErrorPopup = true;
                return;
            }
            if (obj.EditDevice != null)
            {
                UpdateAccountDevices();
                TabSelectedTabIndex = 1;
            }
        }
        /// <summary>
        /// Set to true on the first deletion attempt. While it stays true,
        /// DeleteEmptyHCActivityWithDeletedDevice skips deletion on every later call.
        /// </summary>
        public bool DeleteEmptyHCActivityHandled { get; set; }
        /// <summary>
        /// Gathers the ids of every activity stored at "/martiniWeb/HAActivities" and deletes them
        /// in one ActivityStore call. It needs a selected device and a non-empty list. The handled
        /// flag is set before the service is checked, so a missing service still counts as handled.
        /// Any exception is swallowed.
        /// </summary>
        void DeleteEmptyHCActivityWithDeletedDevice(Device device)
        {
            try
            {

                ObservableCollection<Activity> haActivities = GlobalState.GetValue<ObservableCollection<Activity>>("/martiniWeb/HAActivities");

                if (haActivities != null && haActivities.Count > 0 && SelectedDevice != null && !DeleteEmptyHCActivityHandled)
                {
                    var service = ServiceLocator.GetInstance().Get<ActivityStore>();
                    DeleteEmptyHCActivityHandled = true;
                    ObservableCollection<ActivityId> activityids = new ObservableCollection<ActivityId>();
                    foreach (Activity hcactvity in haActivities)
                    {
                        activityids.Add(hcactvity.Id);
                    }

                    if (service != null)
                    {
                        UIStateHelper.ShowBusy();
                        service.DeleteActivities(activityids, delegate(ResponseData data)
                        {
                            UIStateHelper.HideBusy();
                            // The callback does not look at the response. It hides the busy
                            // indicator and, outside the guided flow, marks the account as needing
                            // a sync.
                            if (!GetStateValue<bool>(StateType.GlobalState, "/martiniWeb/isGuided"))
                            {
                                Account.SetAccountSyncRequired(true, false);
                            }
                        });
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Gets the feature store for the current state and loads the device's features;
        /// GetUserFeatureCompleted picks the next view.
        /// </summary>
        public void GetUserFeature(DeviceId deviceId)
        {
            UserFeatureStore = StoreFactory<UserFeatureStore>.GetStore(State);
            UserFeatureStore.GetFeatures(deviceId, GetUserFeatureCompleted);
        }
        /// <summary>
        /// Puts the loaded store into a temporary state for the next view and into global state for
        /// a later organize-channel flow. Products without audio-video go to "delaySettings".
        /// Otherwise the device is found again by id, and devices without infrared support go to
        /// "powerSettings" while the rest go to "deviceSettings".
        /// </summary>
        protected void GetUserFeatureCompleted(ResponseData response)
        {
            UserFeatureStore store = UserFeatureStore;
            var feature = store.InputFeature;
            StateBase state = new StateBase();
            state.SetState<UserFeatureStore>(@"temp/UserFeatureStore", UserFeatureStore);

            //Static State has been set for "OrganizeChannel Next time -

            GlobalState.SetValue<UserFeatureStore>("/martiniWeb/OrganizeChannelReturningUser", UserFeatureStore);

            if (!GlobalState.Product.HasCapability(SupportedCapability.AudioVideo))
            {
                Messenger.Publish(new WFMNavigationRequest("delaySettings", state));   
                return;

            }
            Device tempDevice = SelectedDevice;
            // Validate here, because this is returning from a flow
            try
            {
                // If the store's device id cannot be read, the catch below falls back to the
                // currently selected device.
                tempDevice = GlobalState.Devices.Where(x => x.DeviceId == (long)UserFeatureStore.DeviceId.Value).FirstOrDefault();
            }
            catch
            {
                tempDevice = SelectedDevice;
            }
            
            CommonInputsHelper.DeviceHasInputs(tempDevice);
            if (!GlobalState.HasInfraredSupport(tempDevice))
            {
                Messenger.Publish(new WFMNavigationRequest("powerSettings", state));
            }
            else
            {
                Messenger.Publish(new WFMNavigationRequest("deviceSettings", state));
            }                       
        }
        public void HandleDeviceCollectionChanged(DeviceCollectionChangedMessage obj)
        {
            // Setting this flag before UpdateProperties lets the recompute know that the selection
            // may have to change along with the collection.
            DeviceCollectionChangedUpdateSelectionNeeded = true;
            UpdateProperties();
        }
        public void HandleDeviceDeviceNameChanged(DeviceNameChangedMessage obj)
        {
            // Rename messages that arrive with no device selected are ignored.
            if (SelectedDevice == null)
                return;
            DeviceName = SelectedDevice.Name;
        }
        /// <summary>
        /// In the zones "LearnIR" flow, the first device in AvailableDevices marked as selected is
        /// used; if none is marked, nothing happens and no busy indicator appears. In any other
        /// flow SelectedDevice is used directly. Both paths store the device at
        /// "/temp/selectedDevice" and refresh its command store, which ends in
        /// RefreshCommandStoreCompleted.
        /// </summary>
        public void HandleLearnIrRequest()
        {
            if (base.State.Interaction.GetState<string>("martiniWeb/ZonesSettingsFlow") == "LearnIR")
            {
                var device = AvailableDevices.FirstOrDefault(dev => dev.IsSelected);
                if (device != null)
                {
                    GlobalState.SetValue<Device>("/temp/selectedDevice", device);
                    CommandStore.IntializeStore(device.Id);
                    UIStateHelper.ShowBusy();
                    CommandStore.RefreshStore(device.Id, RefreshCommandStoreCompleted);
                }
            }
            else
            {
                GlobalState.SetValue<Device>("/temp/selectedDevice", SelectedDevice);
            CommandStore.IntializeStore(SelectedDevice.Id);
            UIStateHelper.ShowBusy();
            CommandStore.RefreshStore(SelectedDevice.Id, RefreshCommandStoreCompleted);
            }

        }
        /// <summary>
        /// The TeachIrCompleted subscription is added before navigating, so the result published by
        /// the teach view reaches this handler. StateListChanged removes it again.
        /// </summary>
        void RefreshCommandStoreCompleted()
        {
            UIStateHelper.HideBusy();
            StateBase state = new StateBase();
            state.SetState<CommandStore>("temp/CommandStore", CommandStore);
            Messenger.Subscribe<TeachIrCompletedMessage>(TeachIrCompleted);
            Navigate("teach", state);
        }
        /// <summary>
        /// Only a "success" status sent by "successview" unsubscribes and saves the learned
        /// commands. A "cancel" sets a global flag, publishes a cancel message and hides the busy
        /// indicator, but stays subscribed. Any other status is ignored.
        /// </summary>
        public void TeachIrCompleted(TeachIrCompletedMessage message)
        {
            if (message.Status != null && message.Status.Equals("success")
                && message.Sender != null && message.Sender.Equals("successview"))
            {
                Messenger.Unsubscribe<TeachIrCompletedMessage>(TeachIrCompleted);
                UIStateHelper.ShowBusy();
                CommandStore.Save(SaveIrCommandsCompleted);
            }
            else if (message.Status != null && message.Status.Equals("cancel"))
            {

                GlobalState.SetValue<bool>("teachircancelfromh200andh300", true);
                Messenger.Publish
                    (new RemoteDisconnectedTeachIrMessage
                        {
                            Status = "cancel"
                        });
                UIStateHelper.HideBusy();
            }
        }
   
        /// <summary>
        /// The learned commands are cleared once the save call returns, whatever the response
        /// contains.
        /// </summary>
        void SaveIrCommandsCompleted(ResponseData responseData)
        {
            UIStateHelper.HideBusy();
            CommandStore.ClearLearnedCommands();
           
        }
        /// <summary>
        /// Runs the base handling first, then rebuilds the custom-name text from the selected
        /// device's product name. It also drops any pending teach-IR subscription.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            if (SelectedDevice != null)
            {
                CreateCustomName = string.Format(Resources.Tasks_Dashboard_Main_MolsonDevicesUserControl.CreateCustomNameText, SelectedDevice.ProductName);
            }

            EmptyHomeControlDescriptionText = Resources.Tasks_Dashboard_Main_DevicesControl.EmptyHomeControlMessage;
           Messenger.Unsubscribe<TeachIrCompletedMessage>(TeachIrCompleted);
           // IP scanning is turned on only when the product supports it and the max-devices
           // warning is hidden. Nothing here turns it back off.
           if (ISupportsIPDeviceScannig() && !ShowMaxDevicesWarning)
           {
               IsIPScanEnabled = true;
           }

           // Device status is checked only after the global tab-click flag has been set to true.
           if (GlobalState.GetValue<bool>("martiniWeb/CheckDeviceTabClickedorNot"))
           {
               CheckDeviceStatus();
           }
        }
        private void CheckDeviceStatus()
        {
           
            if( ISupportsIPDeviceScannig())
            {
                // Keeps the account devices that have prioritized capabilities with IP or TCP
                // control and whose transport is IP. A device with null capabilities is left out.
                IpDevicesWithNoIp = (from device in GlobalState.Account.Devices
                                                where device.DeviceCapabilitiesWithPriority != null &&
                                                    (GlobalState.HasIPControlCapability(device.DeviceCapabilitiesWithPriority) ||
                                                    GlobalState.HasTCPControlCapability(device.DeviceCapabilitiesWithPriority))
                                                    &&( device.Transport).Equals((int)DeviceTransports.IP)
                                                    select device).ToList();
                if (GlobalState.Product.HasCapability(SupportedCapability.Appliances))
                {
                    // On appliance products, drops self-appliance devices that have a positive
                    // parent id. They are collected into a separate list first, so removing them
                    // does not change the list being looped over.
                    var removeDeviceList = (from d in IpDevicesWithNoIp
                        where GlobalState.HasDeviceCapability(d, DeviceCapabilityType.IsSelfAppliance) &&
                              d.ParentDeviceId != null &&
                              d.ParentDeviceId > 0
                        select d).ToList();
                    foreach (var r in removeDeviceList)
                    {
                        IpDevicesWithNoIp.Remove(r);
                    }
                }
                // Needs an account with an id. The id's string form is the key in the per-session
                // dictionary that stops the popup from opening again.
                if (GlobalState.Account != null && GlobalState.Account.Id != null)
                {
                    string currentAccountName = GlobalState.Account.Id.Value.ToString();
                    // below code is to make sure that both the logged in user and the non logged in user are getting the message box only once
                    // for the same account within the same session.
                    if (GlobalState.GetValue<Dictionary<string, bool>>("martiniWeb/EnableIPScanOncePerSession") == null)
                    {
                        // First check in the session: the popup opens only if there are IP
                        // devices, and the account is recorded as true.
                        Dictionary<string, bool> deviceAccount = new Dictionary<string, bool>();
                        if (IpDevicesWithNoIp.Count > 0)
                        {
                            IsIPScanPopupOpen = true;
                        }
                        deviceAccount.Add(currentAccountName, true);
                        GlobalState.SetValue("martiniWeb/EnableIPScanOncePerSession", deviceAccount); 
                    }
                    else
                    {
                        Dictionary<string, bool> deviceAccount =
                            GlobalState.GetValue<Dictionary<string, bool>>("martiniWeb/EnableIPScanOncePerSession");

                        // If the stored dictionary is empty, no branch below runs and it is saved
                        // back unchanged.
                        if (deviceAccount != null && deviceAccount.Count > 0)
                        {
                            if (deviceAccount.ContainsKey(currentAccountName))
                            {
                                bool temp;
                                var success = deviceAccount.TryGetValue(currentAccountName, out temp);
                                if (!success)
                                {
                                    if (IpDevicesWithNoIp.Count > 0)
                                    {
                                        IsIPScanPopupOpen = true;
                                        deviceAccount[currentAccountName] = true;
                                    }
                                }
                                else
                                {
                                    // For an account already recorded, the popup is kept closed
                                    // and its entry is set to false. A second visit for the same
                                    // account therefore shows nothing.
                                    IsIPScanPopupOpen = false;
                                    deviceAccount[currentAccountName] = false;
                                }
                            }
                            else
                            {
                                // An account not seen before in this session is recorded, and it
                                // gets the popup if it has IP devices.
                                deviceAccount.Add(currentAccountName, true);
                                if (IpDevicesWithNoIp.Count > 0)
                                {
                                    IsIPScanPopupOpen = true;
                                }
                            }
                        }
                        GlobalState.SetValue<Dictionary<string, bool>>("martiniWeb/EnableIPScanOncePerSession", deviceAccount);
                    }
                }
                }
           
        }
        private static bool ISupportsIPDeviceScannig()
        {
            return GlobalState.ProductSupportsIPScanning;
        }
        
        public void HandleIPScanPopupScanNowClicked(object sender, RoutedEventArgs e)
        {
            // Device ids go into the payload only when data consent is given; the action name is
            // always sent. Reporting the event comes before the remote check.
            var payload = new JObject();

            var deviceIds = new JArray();
            if (GlobalState.DataConsent)
            {
                foreach (var d in IpDevicesWithNoIp)
                {
                    deviceIds.Add(d.DeviceId);
                }
                payload.Add("deviceIds", deviceIds);
            }

            payload.Add("action", @"IRIP Conversion");

            RestPlatformCommunicator.SubmitSetupEvent("IR-IP Map Enable", "device", payload);
            CheckForWifiConnection();
        }   

        /// <summary>
        /// The two conditions are complements, so either the error navigation runs or the Wi-Fi
        /// request starts, never both. On a missing or wrong remote, a product with both
        /// capabilities runs both navigations.
        /// </summary>
        public void CheckForWifiConnection()
        {
            // Show failure popup if no remote found / wrong remote connected in case of LIR-Fuji Remote and LIR-Hub Anywhere
            if(RemoteCommunicator.ActiveUnit == null || GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.CommandBasedDiscovery))
                {
                    ClientSideLogger.Log(TargetOperation.OnboardSetupRemote, UserEventType.Init,
                        TargetType.WelcomePage, SubType.ErrorPopup, new NameValuePair
                        {
                            Name = "Comment",
                            Value = "DevicesControlViewModel: HandleIPScanPopupScanNowClicked"
                        },
                        new NameValuePair
                        {
                            Name = "Log",
                            Value = "No remote found / Wrong remote connected"
                        });

                    NavigateToConnectRemoteAndHubInfoView();
                }

                if (GlobalState.Product.HasCapability(SupportedCapability.SimulatedHub))
                {

                    ClientSideLogger.Log(TargetOperation.OnboardSetupRemote, UserEventType.Init,
                        TargetType.WelcomePage, SubType.ErrorPopup, new NameValuePair
                        {
                            Name = "Comment",
                            Value = "DevicesControlViewModel: HandleIPScanPopupScanNowClicked"
                        },
                        new NameValuePair
                        {
                            Name = "Log",
                            Value = "No remote found / Wrong hub connected"
                        });

                    NavigateToHubResetView();
                }
            }
            
            if (RemoteCommunicator.ActiveUnit != null && !GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                ClientSideLogger.Log(TargetOperation.OnboardSetupRemote, UserEventType.Init,
                        TargetType.WelcomePage, SubType.ErrorPopup, new NameValuePair
                        {
                            Name = "Comment",
                            Value = "DevicesControlViewModel: HandleIPScanPopupScanNowClicked - BeginGetWifiNetworkStatus"
                        });
                BeginGetWifiNetworkStatus();
            }
        }

        /// <summary>
        /// Gets the wifi network status.
        /// </summary>
        private void BeginGetWifiNetworkStatus()
        {
            
            ClientSideLogger.Log(TargetOperation.OnboardSetupRemote, UserEventType.Init, TargetType.WelcomePage, SubType.ActionAttempt, new NameValuePair
            {
                Name = "Comment",
                Value = "DevicesControlViewModel: RemoteCommunicator_GetWifiStatusCompleted"
            });

            if (GlobalState.Product.HasCapability(SupportedCapability.SimulatedHub))
            {
                // For simulated-hub products RF hot mode is switched off before the status
                // request.
                HBusCommunicator.IsRFHotMode = false;
            }
            UIStateHelper.ShowBusy();
            // The completion handler is attached before the request starts, so a quick reply is
            // not missed. 180000 is passed to the call as its timeout argument.
            HBusCommunicator.OnGetWifiNetworkStatusCompleted += HBusCommunicator_OnGetWifiNetworkStatusCompleted;
            HBusCommunicator.GetWifiNetworkStatus(180000);
        }
    }
}
