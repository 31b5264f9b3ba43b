/*
 * Runs the view model for the Nest thermostat add flow. The constructor picks the view size, the
 * header and a user control from global state flags. When adding is not blocked, Activated hooks
 * the remote's plug events and checks that a unit is active. If it is and the product has a hub,
 * it asks the hub for its system info. On success in guided mode it checks the hub firmware and
 * routes to the upgrade view when one is needed. Every failure sends the user to the
 * connect-remote-and-hub view. Event handlers are subscribed just before each request and
 * unsubscribed once it completes, so one request gets one callback.
 */
using System;
using System.Windows.Controls;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls;


namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;
    public class AddNestThermostatViewModel : ViewModel
    {
        private string m_NestSyncInfoUCHeaderWithDevice;
        /// <summary>
        /// The device being added, read from the global key /temp/addDevice at construction and
        /// again on every activation. It may be null, so the code here checks it before reading its
        /// members.
        /// </summary>
        private Data.Web.Device currentDevice;
        /// <summary>
        /// Created lazily by the HBusCommunicator property and reused afterwards, so the += in
        /// GetHubSysInfo and the -= in its handlers act on the same instance.
        /// </summary>
        private HBusCommunicator m_HBusCommunicator;
        /// <summary>
        /// Created lazily by the RemoteUpdateManager property; the firmware check subscribes to and
        /// unsubscribes from this one instance.
        /// </summary>
        private RemoteUpdateManager m_RemoteUpdateManager; 
        private string m_ViewHeight;
        private string m_ViewWidth;
        private string m_AddNestHeader;
        private UserControl m_SelectedNestUserControl;

        #region Dependency injections

        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        #endregion

        /// <summary>
        /// Builds the header once, from the device name or an empty string when there is no device,
        /// and caches it. Because a non-empty cached value is never rebuilt, re-reading the device
        /// in Activated does not change this header.
        /// </summary>
        public string NestSyncInfoUCHeaderWithDevice
        {
            get
            {
                if (string.IsNullOrEmpty(m_NestSyncInfoUCHeaderWithDevice))
                {
                    m_NestSyncInfoUCHeaderWithDevice = NestSyncInfo.NestSyncInfoUCHeaderFormat(currentDevice != null ? currentDevice.Name : string.Empty);
                }

                return m_NestSyncInfoUCHeaderWithDevice;
            }

        }

        /// <summary>
        /// With blockNestAdd set, the default size of 860 wide by 600 tall is kept and the block
        /// control is shown. Otherwise the width becomes 760 and the height becomes 440, or 400 in
        /// host app mode. For example, blockNestAdd false and hostAppMode true gives 760 by 400
        /// with the add/refresh control.
        /// </summary>
        public AddNestThermostatViewModel()
        {
			//Default initialization
			ViewHeight = "600";
			ViewWidth = "860";

            currentDevice = GlobalState.GetValue<Data.Web.Device>("/temp/addDevice");

			if(GlobalState.GetValue<bool>("/martiniWeb/blockNestAdd"))
			{
				// In the blocked case the header is the HeaderText format applied to the device
				// name, or to an empty string when there is no device.
				AddNestHeader = string.Format(AddNestThermostatView.HeaderText, currentDevice == null ? string.Empty : currentDevice.Name);
				SelectedNestUserControl = new BlockNestHueUserControl();
			}
			else
			{
				if (!GlobalState.GetValue<bool>("/martiniWeb/hostAppMode"))
				{
					ViewHeight = "440";
				}
				else
				{
					ViewHeight = "400";
				}
				
				ViewWidth = "760";

				SelectedNestUserControl = new AddRefreshNestUserControl();

				// Without a device the header stays unset here. Activated may set it later once a
				// device appears in global state.
				if (currentDevice != null)
				{
					AddNestHeader = currentDevice.Manufacturer;
				}
			}
        }

        protected override void Activated()
        {
            base.Activated();

			// The flag is also set to true by CloseMe and before each navigation to hubResetView,
			// so any later activation while it is still true closes the flow at once.
			if (GlobalState.GetValue<bool>("/temp/IsNavigatedFromNestMessage"))
			{
				// Close Nest flow if we just navigated from the "you are about to switch peripherals" message.
				CloseMe();
			}
			else
			{
                // Read again because the global value may have changed since the constructor ran.
                currentDevice = GlobalState.GetValue<Data.Web.Device>("/temp/addDevice");
                //HostApp sibling device product name does not end with -B1, but it needs the Manufacturer name
                //changed to Qivicon Home Base used in the 0-button flow
                if (GlobalState.IsQiviconDevice(currentDevice))   
                {
                    // This runs before the header is assigned below, so the header shows the
                    // rewritten manufacturer name.
                    SetDeviceManufacturerName();
                }
                if (currentDevice != null)
				{
					AddNestHeader = currentDevice.Manufacturer;
				}
				// The same flag guards the unhook in Deactivated, so hooking and unhooking stay
				// paired.
				if (!GlobalState.GetValue<bool>("/martiniWeb/blockNestAdd"))
				{
                    #region Check for Remote Plugged
                    // The events are hooked before the check below, so a unit initialized or
                    // unplugged from now on is handled even when the check fails.
                    HookRemoteEvents();
					if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null || IsWrongRemotePlugged())
                    {
                        // Products without a hub go to the hub reset view. Other products start
                        // the busy spinner, which NavigateToConnectRemoteAndHubInfoView hides once
                        // it has run.
                        if (GlobalState.Product.HasCapability(SupportedCapability.NoHub))
                        {
							GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", true); // reset nest messages
							Navigate("hubResetView");
                        }
                        else
						{
							// Ask user to connect remote and hub first
							UIStateHelper.ShowBusy();
							NavigateToConnectRemoteAndHubInfoView();
						}
                        // Returning here skips the hub info request, which needs an active unit.
                        return;
                    }

                    #endregion

					// Products without a hub never query hub info, so no spinner is started for
					// them.
					if (!GlobalState.Product.HasCapability(SupportedCapability.NoHub))
					{
						UIStateHelper.ShowBusy();
						GetHubSysInfo();
					}
                }
            }
        }

        #region Close Flow

        private void CloseMe()
        {
			// The flag is set before navigating so the next activation of this view closes the
			// flow instead of running it again.
			GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", true); // reset nest messages
            Navigate("addnest_cancel");
        }

        #endregion

        /// <summary>
        /// Sets the device manufacturer name to "Qivicon Home Base"
        /// So that 1 button flow can be used for Qivicon Sibling products(HostApp)
        /// which does not end with -B1 i.e., HG35-AU-B1(sibling), Po-Ox-AU-B1(original)
        /// </summary>
        private void SetDeviceManufacturerName()
        {
            // Both branches write the same name. It is applied when the model number contains
            // "qivicon" in any letter case, or otherwise when a manufacturer is already set. A
            // null device, or one with neither value, is left unchanged.
            if ((currentDevice != null) && (currentDevice.ModelNumber != null) && (currentDevice.ModelNumber.ToLower().Contains("qivicon")))
            {
                currentDevice.Manufacturer = "Qivicon Home Base";
            }
            else if (currentDevice != null && currentDevice.Manufacturer != null) 
            { 
                 currentDevice.Manufacturer = "Qivicon Home Base";
            }
        }

        #region Deactivate

        protected override void Deactivated()
        {
            // This matches the guard in Activated, so events are only unhooked when they were
            // hooked.
            if (!GlobalState.GetValue<bool>("/martiniWeb/blockNestAdd"))
            {
                UnHookRemoteEvents();
            }

            base.Deactivated();
        }
        #endregion

        #region Communication With Remote

        public HBusCommunicator HBusCommunicator
        {
			get
			{
				// RemoteCommunicator is passed in on first access, so injection must have happened
				// before this property is first read.
				return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
			}
        }

        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                // Built from the injected communicator, remote manager and account director. The
                // setter can replace it, and the getter rebuilds it only while it is null.
                if (m_RemoteUpdateManager == null)
                    m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, null, WebRemoteManager, UserAccountDirector, null, false);

                return m_RemoteUpdateManager;
            }
			set
			{
				m_RemoteUpdateManager = value;
			}
        }
        #endregion

        #region Data Binding Properties

        public string ViewHeight
        {
            get
            {
                return m_ViewHeight;
            }
            set
            {
                // Change notification is raised only when the value actually differs, so assigning
                // the same size again does not refresh the binding.
                if (m_ViewHeight != value)
                {
                    m_ViewHeight = value;
                    RaisePropertyChanged("ViewHeight");
                }
            }
        }

        public string ViewWidth
        {
            get
            {
                return m_ViewWidth;
            }
            set
            {
                if (m_ViewWidth != value)
                {
                    m_ViewWidth = value;
                    RaisePropertyChanged("ViewWidth");
                }
            }
        }

        public string AddNestHeader
        {
            get
            {
                return m_AddNestHeader;
            }
            set
            {
                // Unlike the other bound properties, this one raises the change notification on
                // every assignment, even when the value is the same.
                m_AddNestHeader = value;
                RaisePropertyChanged("AddNestHeader");
            }
        }

        public UserControl SelectedNestUserControl
        {
            get
            {
                return m_SelectedNestUserControl;
            }
            set
            {
                // The comparison is by reference, so a new control instance always replaces the
                // shown one.
                if (m_SelectedNestUserControl != value)
                {
                    m_SelectedNestUserControl = value;
                    RaisePropertyChanged("SelectedNestUserControl");
                }
            }
        }

        #endregion

        #region Navigate Methods

        private void NavigateToConnectRemoteAndHubInfoView()
        {
			// The queued step logs the event, cancels any running remote operation, marks the
			// AddNestFlow flag for the next view, hides the busy spinner the callers started and
			// then navigates.
			SmartDispatcher.BeginInvoke(() =>
			{
                ClientSideLogger.Log(TargetOperation.NestAdd, UserEventType.Application, TargetType.Unknown, SubType.Error,
                    new NameValuePair() { Name = "comment", Value = "AddNestThermostatViewModel: NavigateToConnectRemoteAndHubInfoView()" });
                RemoteCommunicator.CancelCurrentOperation();

                GlobalState.SetValue<bool>("martiniWeb/AddNestFlow", true);
				UIStateHelper.HideBusy();
                Navigate("connectRemoteAndHubInfoView");
            });
        }

        #endregion

        #region Harmony Hub and remote communication

        /// <summary>
        /// Fetches hub system info in one of three ways. With no active unit it goes to the connect
        /// view. When the unit is idle and the view is open it asks at once. Otherwise it defers
        /// the request until CanExecuteDeferredAction holds.
        /// </summary>
        void GetHubSysInfo()
        {
            if (RemoteCommunicator.ActiveUnit == null)
            {
                // Most likely there is no remote plugged in - or wrong remote model - thus navigate to Connect remote view for the user to correct the issue
                NavigateToConnectRemoteAndHubInfoView();
                return;
            }

            // The immediate path needs an active unit, no operation in progress and an open view.
            // Failing any one of these falls through to the deferred path.
            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating && IsViewOpen)
            {
                try
                {
                    ClientSideLogger.Log(TargetOperation.SetupHub, UserEventType.Application, TargetType.Hub, SubType.Debug,
                        new NameValuePair() { Name = "comment", Value = "AddNestThermostatViewModel: GetHubSysInfo" });
                    // The handler is subscribed before the request is sent so that the completion
                    // is caught. The handler removes itself when it runs.
                    HBusCommunicator.OnGetHubSysInfoCompleted += HBusCommunicatorOnGetHubSysInfoCompleted;
                    HBusCommunicator.GetHubSysInfo();
                }
                catch (System.Exception ex)
                {
					ClientSideLogger.Log(TargetOperation.SetupHub, UserEventType.Application, TargetType.Hub, SubType.Error,
						new NameValuePair() { Name = "Comment", Value = "AddNestThermostatViewModel:GetHubSysInfo threw an exception" },
						new NameValuePair() { Name = "Exception", Value = ex.Message }, new NameValuePair() { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty },
						new NameValuePair() { Name = "StackTrace", Value = ex.StackTrace });
                    // Removing the handler after a failure keeps a later retry from getting two
                    // callbacks for one response.
                    HBusCommunicator.OnGetHubSysInfoCompleted -= HBusCommunicatorOnGetHubSysInfoCompleted;
                    NavigateToConnectRemoteAndHubInfoView();
                }
            }
            else
            {
				ClientSideLogger.Log(TargetOperation.SetupHub, UserEventType.Application, TargetType.Hub, SubType.Debug,
					new NameValuePair() { Name = "comment", Value = "AddNestThermostatViewModel: GetHubSysInfo deferred execution" });
                // The deferred action repeats the immediate path. Its predicate also requires that
                // no live subscribers are attached to the communicator.
                DeferredExecutionManager.Execute(() =>
                {
					try
					{
						ClientSideLogger.Log(TargetOperation.SetupHub, UserEventType.Application, TargetType.Hub, SubType.Debug,
							new NameValuePair() { Name = "comment", Value = "AddNestThermostatViewModel: GetHubSysInfo" });
						HBusCommunicator.OnGetHubSysInfoCompleted += HBusCommunicatorOnGetHubSysInfoCompleted;
						HBusCommunicator.GetHubSysInfo();
					}
					catch (System.Exception ex)
					{
						ClientSideLogger.Log(TargetOperation.SetupHub, UserEventType.Application, TargetType.Hub, SubType.Error,
							new NameValuePair() { Name = "Comment", Value = "AddNestThermostatViewModel:GetHubSysInfo threw an exception" },
							new NameValuePair() { Name = "Exception", Value = ex.Message }, new NameValuePair() { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty },
							new NameValuePair() { Name = "StackTrace", Value = ex.StackTrace });
						HBusCommunicator.OnGetHubSysInfoCompleted -= HBusCommunicatorOnGetHubSysInfoCompleted;
						NavigateToConnectRemoteAndHubInfoView();
					}
                }, new Func<bool>(() => CanExecuteDeferredAction()), 2);
            }
        }

		private void HBusCommunicatorOnGetHubSysInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
        {
            // The handler unsubscribes first, so each request is handled exactly once, whatever
            // the outcome.
            HBusCommunicator.OnGetHubSysInfoCompleted -= HBusCommunicatorOnGetHubSysInfoCompleted;
            // Only 200 counts as success. Any other code sends the user to the connect view, which
            // also hides the spinner.
            if (args.ErrorCode == 200)
            {
                ClientSideLogger.Log(TargetOperation.SetupHub, UserEventType.Application, TargetType.Hub, SubType.Debug,
                    new NameValuePair() { Name = "comment", Value = "AddNestThermostatViewModel: OnGetHubSysInfoCompleted" });
                // In guided mode with a hub the spinner stays on, because the firmware check that
                // follows hides it when it completes.
                if (!GlobalState.Product.HasCapability(SupportedCapability.NoHub) && GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    InitiateHubFirmwareUpdate();
                }
                else
                {
                    // Stop the busy spinner (it was probably started in AddNestThermostatViewModel.RemoteCommunicator_UnitInitialized
                    UIStateHelper.HideBusy();
                }
            }
            else
            {
				ClientSideLogger.Log(TargetOperation.SetupHub, UserEventType.Application, TargetType.Hub, SubType.Debug,
                    new NameValuePair() { Name = "comment", Value = "AddNestThermostatViewModel: Couldn't retrieve HubSysInfo" });
                NavigateToConnectRemoteAndHubInfoView();
            }
        }


        /// <summary>
        /// True only when all five hold: an active unit, the right remote, no running operation, no
        /// live subscribers and an open view.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return (RemoteCommunicator.ActiveUnit != null && !IsWrongRemotePlugged() && !RemoteCommunicator.Operating && !RemoteCommunicator.HasLiveSubscribers() && IsViewOpen);
        }

        #endregion

        #region  Hook And Unhook Remote Communicator Events

        /// <summary>
        /// These two methods add and remove the same pair of handlers. Calling them in matching
        /// pairs keeps each event from firing a handler twice.
        /// </summary>
        private void HookRemoteEvents()
        {
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
        }

        private void UnHookRemoteEvents()
        {
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
        }

        #endregion

        #region Remote Event Handlers

        /// <summary>
        /// Events with no unit are ignored. An initialized unit restarts the hub info request, so
        /// plugging the remote in after a failure resumes the flow.
        /// </summary>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (e != null && e.Unit != null && !IsWrongRemotePlugged())
            {
                UIStateHelper.ShowBusy();
                // We still need to check the "capabilities" response to route the user correctly in the Nest flow
                GetHubSysInfo();
            }
        }

        /// <summary>
        /// Unplugging routes the user exactly as a missing unit does in Activated: hub reset for
        /// products without a hub, the connect view for all others.
        /// </summary>
        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
			if (GlobalState.Product.HasCapability(SupportedCapability.NoHub))
			{
				GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", true); // reset nest messages
				Navigate("hubResetView");
			}
			else
			{
				UIStateHelper.ShowBusy();
				NavigateToConnectRemoteAndHubInfoView();
			}
        }

        #endregion

        private bool IsWrongRemotePlugged()
        {
            return false;
        }

        #region Firmware Upgrade

        private void InitiateHubFirmwareUpdate()
        {
            // The remote is checked again because this runs from the hub info completion, after
            // the earlier checks, and the unit may have gone by then.
            if ((RemoteCommunicator == null) || (RemoteCommunicator.ActiveUnit == null) || IsWrongRemotePlugged())
            {
                NavigateToConnectRemoteAndHubInfoView();
                return;
            }
            CheckHubFirmwareVersion();
        }

        // first we check if the hub firmware needs to be upgraded
        private void CheckHubFirmwareVersion()
        {
            ClientSideLogger.Log(TargetOperation.RemoteFirmwareUpgrade, UserEventType.Application, TargetType.Remote, SubType.Debug,
                new NameValuePair() { Name = "Comment", Value = "AddNestThermostatViewModel:CheckHubFirmwareVersion" });
            // Subscribed before the check starts so that the completion is caught;
            // OnCheckHubFirmwareVersionCompleted removes the subscription.
            RemoteUpdateManager.OnFirmwareVersionCheckCompleted += OnCheckHubFirmwareVersionCompleted;
            RemoteUpdateManager.CheckHubFirmwareUpdate();
        }

        private void OnCheckHubFirmwareVersionCompleted(object sender, FirmwareEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.RemoteFirmwareUpgrade, UserEventType.Application, TargetType.Remote, SubType.Info,
                new NameValuePair() { Name = "Comment", Value = "AddNestThermostatViewModel:OnCheckHubFirmwareVersionCompleted" });
            // Unsubscribed at once, so a later check gets a single callback.
            RemoteUpdateManager.OnFirmwareVersionCheckCompleted -= OnCheckHubFirmwareVersionCompleted;

            SmartDispatcher.BeginInvoke(() =>
            {
                // A 200 response stores FirmwareUpdateRequired as it is and navigates only when it
                // is true. A null result or any other code is treated as update required. For
                // example, code 200 with false stores false and stays on this view. Code 500
                // stores true and opens the firmware upgrade view.
                if ((e != null) && (e.ErrorCode == 200))
                {
                    GlobalState.SetValue<bool>("martiniWeb/HubFirmwareUpdateRequired", e.FirmwareUpdateRequired);
                    if (e.FirmwareUpdateRequired)
                    {
                        GlobalState.SetValue<bool>("martiniWeb/AddNestFlow", true);
                        UIStateHelper.HideBusy();
                        Navigate("firmwareUpgrade");
                    }
                }
                else
                {
                    GlobalState.SetValue<bool>("martiniWeb/HubFirmwareUpdateRequired", true);
                    GlobalState.SetValue<bool>("martiniWeb/AddNestFlow", true);
                    UIStateHelper.HideBusy();
                    Navigate("firmwareUpgrade");
                }
                UIStateHelper.HideBusy();
            });
        }

        #endregion

    }
}
