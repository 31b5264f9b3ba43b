/*
 * Backs a Wi-Fi summary page by copying the account's devices, activity count, a product-dependent
 * image and the current Wi-Fi network into bindable properties each time the page is activated.
 * The network comes from a value saved in global state, or from an asynchronous status query to
 * the active remote unit when one is connected. Remote-communicator events turn the Next button on
 * and off. A sync-complete message moves the page forward. The Back, Next and activity-edit
 * handlers pick navigation targets from product capabilities, an activity-mode-map check or an
 * activity store that must finish initializing first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Driver.UnitProperties;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Common.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    public class WifiSummaryPageViewModel : ViewModel
    {
        private string m_HostName;
        private string m_WifiNetworkName;
        private string m_imagepath;
        private string m_devicecount;
        private bool m_NextButtonState;
        private List<DeviceEx> m_AccountDevices;
        private string m_numberofActivites;
       
        public WifiSummaryPageViewModel()
        {
           
        }
        public string HostName
        {
            get { return m_HostName; }
            set
            {
                m_HostName = value;
                RaisePropertyChanged("HostName");
            }
        }

        public string WifiNetworkName
        {
            get { return m_WifiNetworkName; }
            set
            {
                m_WifiNetworkName = value;
                RaisePropertyChanged("WifiNetworkName");
            }
        }

        public string ImagePath
        {
            get { return m_imagepath; }
            set
            {
                m_imagepath = value;
                RaisePropertyChanged("ImagePath");
            }
        }

        public string DeviceCount
        {
            get { return m_devicecount; }
            set
            {
                m_devicecount = value;
                RaisePropertyChanged("DeviceCount");
            }
        }

        public bool NextButtonState
        {
            get { return m_NextButtonState; }
            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged("NextButtonState");
            }
        }

        public List<DeviceEx> AccountDevices
        {
            get { return m_AccountDevices; }
            set
            {
                m_AccountDevices = value;
                RaisePropertyChanged("AccountDevices");
            }
        }

        /// <summary>
        /// Computed from global state on every read and never raises a change notification, so a
        /// binding sees a new value only when it reads again.
        /// </summary>
        public bool IsHarmonyLinkAccount
        {
            get { return GlobalState.IsActiveRemoteRevue() || GlobalState.IsActiveRemoteOlive(); }
        }

        /// <summary>
        /// Filled by Ninject property injection, so it can be null when the instance was not built
        /// by the container; Activated checks for null before attaching handlers.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }  

        public string NumberofActivites 
        {
            get
            {
                return this.m_numberofActivites;
            } 
            set
            {
                this.m_numberofActivites = value;
                RaisePropertyChanged("NumberofActivites");
            } 
        }

        /// <summary>
        /// Returns the account's own collection rather than a copy, so additions and removals in
        /// global state show up through the collection's own notifications.
        /// </summary>
        public ObservableCollection<Data.Web.Activity> AccountActivities
        {
            get { return GlobalState.Account.Activities; }
        }
        /// <summary>
        /// Activates this instance.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            PopulateDevices();
            // A null activity collection counts as zero; with three activities the text becomes
            // "3".
            this.NumberofActivites = GlobalState.Account.Activities!=null?GlobalState.Account.Activities.Count.ToString():"0";
            // This subscription is not removed on deactivation; it is removed only when a sync
            // completes, and again before each activation subscribes it once.
            Messenger.Unsubscribe<SyncCompleteRequestMessage>(SyncCompleted);
            Messenger.Subscribe<SyncCompleteRequestMessage>(SyncCompleted);

            if (GlobalState.Product.HasCapability(SupportedCapability.RemoteOlive))
            {
                this.ImagePath = "../Assets/Images/Wireless-router.png";
            }
            else
            {
                // The resource string acts as a format whose placeholder receives the asset path
                // from global state.
                this.ImagePath = String.Format(Tasks_Remote_RemoteSync_WifiSummaryPage.ImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }

            // The network saved under this key also decides, in the unit-initialized handler,
            // whether the remote is asked for its status.
            network = GlobalState.GetValue<WifiNetwork>("/temp/wifiNetwork");
            // The unavailable text is set whatever the network is; ShowUnavailableNetworkStatus
            // decides whether the view shows it.
            this.NetworkStatusText = Tasks_Remote_RemoteSync_WifiSummaryPage.NetworkUnavailableTextFormat(GlobalState.Product.DisplayName);

            if (network != null)
            {
                NetworkNameToDisplay = network.SSID;
                ConnectionStatus = network.ConnectionStatus.ToString();
                ShowUnavailableNetworkStatus = false;
            }
            else
            {
                ShowUnavailableNetworkStatus = true;
            }

            if (network != null)
            {
                NetworkNameToDisplay = network.SSID;
                ConnectionStatus = network.ConnectionStatus.ToString();

            }

            if (this.RemoteCommunicator != null)
            {
                this.RemoteCommunicator.UnitUnPlugged += this.RemoteCommunicator_UnitUnPlugged;
                this.RemoteCommunicator.UnitInitialized += this.RemoteCommunicator_UnitInitialized;
            }

            // Next is enabled only while a unit is active. The status query runs only then, and
            // its handler is attached before the call so that a completion raised straight away is
            // still caught.
            if (this.RemoteCommunicator.ActiveUnit != null)
            {
                this.NextButtonState = true;
                RemoteCommunicator.GetWifiStatusCompleted += RemoteCommunicator_GetWifiStatusCompleted;
                RemoteCommunicator.BeginGetWifiNetworkStatus();
            }
            else
            {
                NextButtonState = false;
            }
        }
        
        /// <summary>
        /// Deactivated
        /// </summary>
        protected override void Deactivated()
        {
            base.Deactivated();
            RemoteDeInitialize();
        }

        /// <summary>
        /// Detaches only the two handlers that Activated attaches, so each activation adds exactly
        /// one of each. The Wi-Fi status handler is not detached here because it removes itself
        /// when the query completes.
        /// </summary>
        public void RemoteDeInitialize()
        {
            if (this.RemoteCommunicator != null)
            {
                this.RemoteCommunicator.UnitUnPlugged -= this.RemoteCommunicator_UnitUnPlugged;
                this.RemoteCommunicator.UnitInitialized -= this.RemoteCommunicator_UnitInitialized;

            }
        }
        /// <summary>
        /// RemoteCommunicator_UnitInitialized
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // A query starts only when no network was saved in global state at activation. When a
            // network was saved, a unit that initializes after an unplug leaves Next disabled.
            if (this.RemoteCommunicator.ActiveUnit != null && network == null)
            {
                this.NextButtonState = true;
                RemoteCommunicator.GetWifiStatusCompleted += RemoteCommunicator_GetWifiStatusCompleted;
                RemoteCommunicator.BeginGetWifiNetworkStatus();
            }
        }

        /// <summary>
        /// RemoteCommunicator_UnitUnPlugged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            // Clears Next so the user cannot move on without a connected unit; only
            // UnitInitialized or a fresh activation sets it again.
            NextButtonState = false;
        }

        /// <summary>
        /// RemoteCommunicator_GetWifiStatusCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoteCommunicator_GetWifiStatusCompleted(object sender, GetWifiStatusCompletedEventArgs e)
        {
            // Detached first so each status query is handled once. Another query needs a new
            // subscription, as Activated and UnitInitialized make.
            RemoteCommunicator.GetWifiStatusCompleted -= RemoteCommunicator_GetWifiStatusCompleted;

            // With no network in the result, only the unavailable flag changes, and the name and
            // status keep whatever values they held before.
            if (e.WifiNetwork != null)
            {
                NetworkNameToDisplay = e.WifiNetwork.SSID;
                ConnectionStatus = e.WifiNetwork.ConnectionStatus.ToString();
                ShowUnavailableNetworkStatus = false;
            }
            else
            {
                ShowUnavailableNetworkStatus = true;
            }
 
        }
        /// <summary>
        /// Runs only after the Next handler has sent the user to the sync view and a sync-complete
        /// message arrives. It then moves on and drops the subscription so that a later message
        /// cannot navigate again.
        /// </summary>
        public void SyncCompleted(SyncCompleteRequestMessage message)
        {
            this.Navigate("next");
            Messenger.Unsubscribe<SyncCompleteRequestMessage>(SyncCompleted);
        }

        /// <summary>
        /// Set only in Activated from global state; the status-query result updates the display
        /// properties but never this field.
        /// </summary>
        WifiNetwork network;

        private string m_NetworkNameToConnectTo;
        /// <summary>
        /// Gets or sets the name of the network to display.
        /// </summary>
        /// <value> The name of the network to display.</value>
        public string NetworkNameToDisplay
        {
            get { return m_NetworkNameToConnectTo; }
            set
            {
                // Skipping equal values stops redundant change notifications, unlike the simpler
                // setters above, which notify on every assignment.
                if (m_NetworkNameToConnectTo == value)
                    return;
                this.m_NetworkNameToConnectTo = value;
                this.RaisePropertyChanged("NetworkNameToDisplay");
            }
        }

        private string m_ConnectionStatus;
        /// <summary>
        /// Gets or sets the connection status of the network.
        /// </summary>
        /// <value> The connection status of the network.</value>
        public string ConnectionStatus
        {
            get { return m_ConnectionStatus; }
            set
            {
                if (m_ConnectionStatus == value)
                    return;
                this.m_ConnectionStatus = value;
                this.RaisePropertyChanged("ConnectionStatus");
            }
        }

        private bool m_ShowUnavailableNetworkStatus;
        public bool ShowUnavailableNetworkStatus
        {
            get { return m_ShowUnavailableNetworkStatus; }
            set
            {
                if (m_ShowUnavailableNetworkStatus == value)
                    return;
                this.m_ShowUnavailableNetworkStatus = value;
                this.RaisePropertyChanged("ShowUnavailableNetworkStatus");
            }
        }

        private string m_NetworkStatusText;
        public string NetworkStatusText
        {
            get { return m_NetworkStatusText; }
            set
            {
                if (m_NetworkStatusText == value)
                    return;
                this.m_NetworkStatusText = value;
                this.RaisePropertyChanged("NetworkStatusText");
            }
        }
        /// <summary>
        /// Each call builds a new list, so the AccountDevices setter always raises a notification
        /// and bound views rebind even when the devices have not changed.
        /// </summary>
        protected void PopulateDevices()
        {
            var imageAssetPath = GetStateValue<string>(StateType.GlobalState, "/martiniWeb/ImageAssetPath");
            var account = GetStateValue<Data.Web.Account>(StateType.GlobalState, "/martiniWeb/account");
            var deviceList = new List<DeviceEx>();
            // Wraps every device of the global account and gives each the same image asset path;
            // with four devices DeviceCount becomes "4".
            foreach (var device in GlobalState.Account.Devices)
            {
                 deviceList.Add(new DeviceEx(device)
                                    {AssetsPath = imageAssetPath});

            }
            this.AccountDevices = deviceList;           
            this.DeviceCount = deviceList.Count.ToString();
        }
        public void HandleCancelAction()
        {
            // Cancelling the page logs the user out through the shared event helper rather than
            // navigating.
            var sharedEvents = new SharedEvents();
            sharedEvents.logout();
        }
        public void HandleBackButtonClicked()
        {
            // When the controller can verify the activity map, the choice of page is deferred to
            // the asynchronous callback; otherwise it falls straight through to the previous page.
            if (ActivityModeMapController.CanVerifyActivityMapNavigation)
            {
                VerifyActivityMapNavigation();
            }
            else
            {
                NavigateToPrevious();
            }
        }
        public void HandleNextButtonClicked()
        {
            // Products with both capabilities go to the sync view, and SyncCompleted later moves
            // them on. All other products move on at once and leave the guided flow.
            if (GlobalState.Product.HasCapability(SupportedCapability.RemoteOlive) && GlobalState.Product.HasCapability(SupportedCapability.DeviceSync))
            {
                this.Navigate("syncview");
            }
            else
            {
                this.Navigate("next");
                this.ExitGuidedFlow();
            }
        }
        public void HandleActivityEditClick(object sender,EventArgs args)
        {
            // The store is fetched before the sender is checked, but it is used only once the
            // sender's data context turns out to be an activity.
            ActivityStore store = ServiceLocator.GetInstance().Get<ActivityStore>();
            var selActivity = (sender as Control).DataContext as Calbelia.Harmony.Web.Data.Web.Activity;
            if (selActivity != null)
            { 
                // The selected activity and the edit mode are placed in global state before the
                // store is initialized, so they are already set when the change-activity page
                // opens.
                GlobalState.SetValue("/temp/selectedActivity", selActivity);
                GlobalState.SetValue("temp/ActivitySetupFlow", ActivitySetupFlow.Edit);
                UIStateHelper.ShowBusy();

                // Initialization is asynchronous; the busy indicator stays up until the callback
                // passes the ready store to the next page in a fresh state object and then
                // navigates.
                store.Initialize(selActivity, () =>
                    {
                        StateBase state = new StateBase();
                        state.SetState("temp/activityStore", store);
                        UIStateHelper.HideBusy();
                        this.Navigate("changeActivity", state);
                     });
                }
            }
        public void VerifyActivityMapNavigation()
        {
            // Passes the current remote's skin id, and the controller reports back through the
            // callback with whether the mode-map page may be shown.
            ServiceLocator.GetInstance().Get<ActivityModeMapController>().VerifyActivityMapNavigation(GlobalState.CurrentRemote.GlobalRemoteSkinId, OnVerifyActivityMapNavigationCompleted);
        }

        private void OnVerifyActivityMapNavigationCompleted(bool canShowActiviyMapping)
        {
            if (canShowActiviyMapping)
            {
                this.Navigate("prevmodemap");
            }
            else
            {
                // Back to Prev page
                NavigateToPrevious();
            }
        }
        private void NavigateToPrevious()
        {
            // Uses the same capability pair as the Next handler, so products that go forward to
            // the sync view go back to the activity summary page.
            if (GlobalState.Product.HasCapability(SupportedCapability.RemoteOlive) && GlobalState.Product.HasCapability(SupportedCapability.DeviceSync))
            {
                this.Navigate("prevactivitysummary");
            }
            else
                this.Navigate("previous");
           
        }
        
    }
}
