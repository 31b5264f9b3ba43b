using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Analytics;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using System.Windows.Threading;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using System.Linq.Expressions;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// The base class calls StateListChanged, Activated and Deactivated; StateListChanged resets
    /// the texts and builds the failure timer, Activated sizes the dialog and starts the hub or
    /// pairing flow, and Deactivated detaches the remote plug events that Activated attached.
    /// </summary>
    public class AddHueViewModel : ViewModel
    {
        /// <summary>
        /// One-shot timeout for Hue pairing; it is created anew on every StateListChanged, started
        /// only for Hue, and stopped either by its own tick or by a successful configuration read.
        /// </summary>
        private DispatcherTimer _failureTimer;
        /// <summary>
        /// Index into _automationGateways of the gateway being paired; it is reset to 0 before each
        /// discovery and moves forward after each failed pair attempt.
        /// </summary>
        private int _gatewayPointer;
        /// <summary>
        /// Gateways returned by the last successful discovery; StartPairingForGateways reads the
        /// udn of the entry at _gatewayPointer.
        /// </summary>
        private List<AutomationGateway> _automationGateways = new List<AutomationGateway>();

        /// <summary>
        /// Created on first use by the HBusCommunicator property; the OK and Cancel handlers set it
        /// to null so the next access builds a fresh communicator with no handlers attached.
        /// </summary>
        private HBusCommunicator m_HBusCommunicator = null;
        /// <summary>
        /// Created on first use by the RemoteUpdateManager property unless something assigns it
        /// through the setter first.
        /// </summary>
        private RemoteUpdateManager m_RemoteUpdateManager = null;

        private string _pairingStatus = string.Empty;
        private bool _showFailMessge = false;
        private string _failureText = string.Empty;
        private string _failureText1 = string.Empty;
        private string _failureText2 = string.Empty;
        private bool _isLifxErrorStatus;
        private string _addHueTitle = string.Empty;

        private bool _showStatus;
        /// <summary>
        /// Starts at 80 for the Hue layout; the other gateway types and the retry and failure paths
        /// set 20, and a successful configuration read sets 0.
        /// </summary>
        private int _spinnerDimension = 80;
        private int _dialogWidth = 1000;
        private int _dialogHeight = 500;
        private bool _showOkButton = false;
        private bool _showDeviceList = false;
        private string m_DotPointer;
        private bool m_ShowDottedParent;
        private bool _inHueMode = false;
        /// <summary>
        /// True while a non-Hue gateway is in its initial pairing state; showing the failure
        /// message or the OK button clears it.
        /// </summary>
        private bool _defaultLutronPairingState;
        
        
        /// <summary>
        /// Devices listed after a LIFX or WeMo pairing; K holds the device key and V its name, or
        /// its gatewayDeviceId when the name is empty.
        /// </summary>
        private List<KeyPair> m_RetrievedDevices;

        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator
        {
            get;
            set;
        }

        [Inject]
        public IRemoteCommunicator RemoteCommunicator
        {
            get;
            set;
        }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector
        {
            get;
            set;
        }

        [Inject]
        public IWebRemoteManager WebRemoteManager
        {
            get;
            set;
        }
        /// <summary>
        /// Built lazily around the injected RemoteCommunicator, so it must not be read before
        /// injection has set that property.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }

        /// <summary>
        /// The second constructor argument is passed as null; the instance is built once and reused
        /// by the firmware check.
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                if (m_RemoteUpdateManager == null)
                {
                    m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, null, WebRemoteManager, UserAccountDirector);
                }

                return m_RemoteUpdateManager;
            }
            set
            {
                m_RemoteUpdateManager = value;
            }
        }

        /// <summary>
        /// Showing the failure message also ends the busy state, so every failure path that sets
        /// this to true hides the shared busy overlay without a separate call.
        /// </summary>
        public bool ShowFailMessge
        {
            get
            {
                return _showFailMessge;
            }

            set
            {
                _showFailMessge = value;

                // logic added for showing hue spinner instead of gmc spinner .
                if (_showFailMessge)
                {
                    // Clearing this flag switches the view from the initial non-Hue pairing state
                    // to the failure state.
                    DefaultLutronPairingState = false;

                    UIStateHelper.HideBusy();
                }

                RaisePropertyChanged("ShowFailMessge");
            }
        }

        public bool IsLifxErrorStatus
        {
            get
            {
                return _isLifxErrorStatus;
            }

            set
            {
                _isLifxErrorStatus = value;
                RaisePropertyChanged("IsLifxErrorStatus");

            }
        }

        public bool ShowStatus
        {
            get
            {
                return _showStatus;
            }

            set
            {
                _showStatus = value;
                RaisePropertyChanged("ShowStatus");
            }
        }


        public int SpinnerDimension
        {
            get
            {
                return _spinnerDimension;
            }

            set
            {
                _spinnerDimension = value;
                RaisePropertyChanged("SpinnerDimension");
            }
        }


        public int DialogWidth
        {
            get
            {
                return _dialogWidth;
            }

            set
            {
                _dialogWidth = value;
                RaisePropertyChanged("DialogWidth");
            }
        }

        public int DialogHeight
        {
            get
            {
                return _dialogHeight;
            }

            set
            {
                _dialogHeight = value;
                RaisePropertyChanged("DialogHeight");
            }
        }

        public bool ShowOkButton
        {
            get
            {
                return _showOkButton;
            }

            set
            {
                _showOkButton = value;

                // The OK button only appears after success, so the initial pairing state is
                // cleared at the same time.
                if (_showOkButton)
                {
                    DefaultLutronPairingState = false;
                }

                RaisePropertyChanged("ShowOkButton");
            }
        }

        public bool ShowDeviceList
        {
            get
            {
                return _showDeviceList;
            }

            set
            {
                _showDeviceList = value;
                RaisePropertyChanged("ShowDeviceList");
            }
        }

        public string PairingStatus
        {
            get
            {
                return _pairingStatus;
            }

            set
            {
                _pairingStatus = value;
                RaisePropertyChanged("PairingStatus");
            }
        }

        /// <summary>
        /// Setting the main failure text clears the two extra lines and the dot, so callers that
        /// need them, like the RF link loss paths, must set FailureText first and the others after
        /// it.
        /// </summary>
        public string FailureText
        {
            get
            {
                return _failureText;
            }

            set
            {
                _failureText = value;
                FailureText1 = string.Empty;
                FailureText2 = string.Empty;
                DotPointer = string.Empty;
                RaisePropertyChanged("FailureText");
            }
        }
        public string FailureText1
        {
            get
            {
                return _failureText1;
            }

            set
            {
                _failureText1 = value;
                RaisePropertyChanged("FailureText1");
            }
        }
        public string FailureText2
        {
            get
            {
                return _failureText2;
            }

            set
            {
                _failureText2 = value;
                RaisePropertyChanged("FailureText2");
            }
        }



        /// <summary>
        /// The dotted parent element is shown only while a non-empty pointer is set; FailureText
        /// clears the pointer, which hides it again.
        /// </summary>
        public string DotPointer
        {
            get
            {
                return m_DotPointer;
            }

            set
            {
                m_DotPointer = value;
                ShowDottedParent = !string.IsNullOrEmpty(m_DotPointer);
                RaisePropertyChanged("DotPointer");
            }
        }

        public bool ShowDottedParent
        {
            get
            {
                return m_ShowDottedParent;
            }

            set
            {
                m_ShowDottedParent = value;
                RaisePropertyChanged("ShowDottedParent");
            }
        }

        public string AddHueTitle
        {
            get { return _addHueTitle; }
            set { _addHueTitle = value; RaisePropertyChanged("AddHueTitle"); }
        }

        public bool InHueMode
        {
            get
            {
                return _inHueMode;
            }

            set
            {
                _inHueMode = value;
                RaisePropertyChanged("InHueMode");
            }
        }

        /// <summary>
        /// Set to true by Activated and ResetUIState for every gateway type except Hue;
        /// ShowFailMessge and ShowOkButton set it back to false.
        /// </summary>
        public bool DefaultLutronPairingState
        {
            get
            {
                return _defaultLutronPairingState;
            }

            set
            {
                _defaultLutronPairingState = value;
                RaisePropertyChanged("DefaultLutronPairingState");
            }
        }

        /// <summary>
        /// Assigned as a new list before it is filled, so the change notification fires while the
        /// list is still empty and later Add calls raise none.
        /// </summary>
        public List<KeyPair> RetrievedDevices
        {
            get
            {
                return m_RetrievedDevices;
            }
            set
            {
                m_RetrievedDevices = value;
                RaisePropertyChanged("RetrievedDevices");
            }
        }

        /// <summary>
        /// Any gateway type other than Hunter Douglas, Hue included, returns the ConnectingLutron
        /// text; it has no backing field, so Activated raises its change notification by hand once
        /// "/temp/addDevice" is known.
        /// </summary>
        public string SuccessText
        {
            get
            {
                return GetCurrentGatewayType() != GatewayType.HunterDouglasGateway ? AddHueView.ConnectingLutron : AddHueView.ConnectedText;
            }
        }

        /// <summary>
        /// Set only by ResetUIState and by a successful configuration read; the failure timer reads
        /// it to decide whether to show the failure message.
        /// </summary>
        public bool ParingSuccess
        {
            get;
            set;
        }

        /// <summary>
        /// Each state list change restores the initial texts and replaces the failure timer; the
        /// earlier timer instance is no longer referenced here.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            ResetUIState();
            // The timer is created for every gateway type so that the success path can call Stop
            // on it, but it is only started for Hue.
            _failureTimer = new DispatcherTimer();

            // Hue pairing gets one minute; if no configuration has been read successfully by then,
            // failureTimer_Tick shows the failure message.
            if(GetCurrentGatewayType() == GatewayType.HueGateway)
            {
                _failureTimer.Interval = new TimeSpan(0, 0, 1, 0); // 1 = minute(s)
                _failureTimer.Tick += failureTimer_Tick;
                _failureTimer.Start();
            }            
        }

        /// <summary>
        /// Sets the dialog layout for the gateway type and then chooses the first step of the flow
        /// from the remote's state, the product capabilities and the GlobalState flags.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
         
            AddHueTitle = AddHueView.AddHueTitle;
            InHueMode = true;
            // Hue defaults to a 700 x 350 dialog with the larger spinner; the branches below
            // replace these values for the other gateway types.
            DialogHeight = 350;
            DialogWidth = 700;

            RaisePropertyChanged("SuccessText");
        
            // GetCurrentGatewayType reads "/temp/addDevice" on every call, so each comparison in
            // this chain performs its own lookup.
            if (GetCurrentGatewayType() == GatewayType.LutronGateway)
            {
                AddHueTitle = AddHueView.LutronTitle;
                InHueMode = false;
                DefaultLutronPairingState = true;
                SpinnerDimension = 20;
                DialogHeight = 220;
                DialogWidth = 600;
            }
            else if(GetCurrentGatewayType() == GatewayType.LifxGateway)
            {
                AddHueTitle = AddHueView.AddLifxTitle;
                InHueMode = false;
                DefaultLutronPairingState = true;
                SpinnerDimension = 20;
                DialogHeight = 220;
                DialogWidth = 600;
            }
            else if (GetCurrentGatewayType() == GatewayType.WeMoGateway)
            {
                AddHueTitle = AddHueView.AddWemoTitle;
                InHueMode = false;
                DefaultLutronPairingState = true;
                SpinnerDimension = 20;
                DialogHeight = 220;
                DialogWidth = 600;
            }
            else if(GetCurrentGatewayType() == GatewayType.HunterDouglasGateway)
            {
                // The Hunter Douglas title is built from the device's manufacturer and model, with
                // null parts replaced by empty strings, for example "Acme" and null give "Acme "
                // in the format.
                var device = GlobalState.GetValue<Device>("/temp/addDevice");

                if (device != null)
                {
                    AddHueTitle = string.Format(AddHueView.ConnectingTitle, ((device.Manufacturer ?? string.Empty) + " " + (device.ModelNumber ?? string.Empty)));
                }

                InHueMode = false;
                DefaultLutronPairingState = true;
                SpinnerDimension = 20;
                DialogHeight = 250;
                DialogWidth = 600;
            }

            // This flag is set just before navigating away to the hub reset view or after OK; when
            // the view is shown again with it set, the cancel handler clears it and leaves at
            // once.
            if (GlobalState.GetValue<bool>("/temp/IsNavigatedFromNestMessage"))
            {
                HandleCancelSelected();
                return;
            }

            // The remote plug events are attached before any branch is taken so a later plug-in or
            // unplug can restart or redirect the flow; Deactivated detaches them.
            ShowStatus = false;
            HookRemoteEvents();

            // With no remote communicator or no active unit, products with the RFHubJudyMode
            // capability go to the hub reset view and set the return flag; other products show the
            // busy overlay and go to the connect view.
            if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null || IsWrongRemotePlugged())
            {
                // Setting the flag here makes Activated close this view when navigation comes back
                // to it.
                if (GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode))
                {
                    GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
                    Navigate("hubResetView");
                }
                else
                {
                    UIStateHelper.ShowBusy();
                    NavigateToConnectRemoteAndHubInfoView();
                }
            }
            else
            {
                // RFHubJudyMode products skip the hub system info and firmware checks and start on
                // the gateway directly.
                if (GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode))
                {
                    // A relogin refreshes the already configured gateway instead of discovering
                    // and pairing again.
                    if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                    {
                        RefreshDevice();
                        return;
                    }

                    DiscoverHueAndStartPairing();
                }
                else
                {
                    UIStateHelper.ShowBusy();
                    GetHubSysInfo();
                }
            }
        }

        /// <summary>
        /// Detaches the plug events before the base class runs, so a remote event after the view
        /// closes no longer reaches these handlers.
        /// </summary>
        protected override void Deactivated()
        {
            UnHookRemoteEvents();
            base.Deactivated();
       
        }
        /// <summary>
        /// The first matching check wins, in the order Lutron, LIFX, Hunter Douglas, WeMo, so a
        /// device that several checks accept is treated as the earliest one. Hue is returned when
        /// no device is stored or none of the checks match, which makes Hue the type for any
        /// unrecognised device.
        /// </summary>
        public GatewayType GetCurrentGatewayType()
        {
            var device = GlobalState.GetValue<Device>("/temp/addDevice");

            if (device != null)
            {
                if (GlobalState.IsLutronDevice(device))
                {
                    return GatewayType.LutronGateway;
                }
                else if (GlobalState.IsLifxDevice(device))
                {
                    return GatewayType.LifxGateway;
                }
                // changed for Hunter Gateway banner discovery and pairing via gateway discover and pair API
                else if (GlobalState.IsHunterDouglasDevice(device))
                {
                    return GatewayType.HunterDouglasGateway;
                }
                else if (GlobalState.IsWeMoDevice(device))
                {
                    return GatewayType.WeMoGateway;
                }
            }

            return GatewayType.HueGateway;
        }        

        /// <summary>
        /// Starts discovery of gateways of the current type; the result arrives in
        /// HBusCommunicator_OnDiscoverAutomationDeviceCompleted, which then starts pairing.
        /// </summary>
        private void DiscoverHueAndStartPairing()
        {
            UIStateHelper.HideBusy();
            // The enum name, such as "HueGateway", is sent as the device type of the discovery
            // request and is also compared with gateway type strings in the configuration.
            var targetGatewayType = GetCurrentGatewayType().ToString();

            // The work runs on the dispatcher because it sets bound properties; the busy overlay
            // is hidden before it is queued.
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.EAddDevice, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddHue: DiscoverHueAndStartPairing" });
                ShowStatus = true;
                _gatewayPointer = 0;
                // Hot mode is on exactly when the product lacks the RFHubJudyMode capability;
                // every request in this flow sets it the same way before it is sent.
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode);
                // The completion handler detaches itself, so one handler is attached per discovery
                // even when rescans repeat this call.
                HBusCommunicator.OnDiscoverAutomationDeviceCompleted += HBusCommunicator_OnDiscoverAutomationDeviceCompleted;

                // The remote is checked again inside the queued work because it may have been
                // unplugged in the meantime.
                if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null)
                {
                    HBusCommunicator.DiscoverAutomationDevice(
                        new HCDeviceType
                        {
                            type = targetGatewayType
                        }
                    );
                }
                else
                {
                    // The handler attached above stays attached on this path because no request
                    // was sent.
                    ShowFailMessge = true;

                    if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                    {
                        FailureText = AddHueView.RefreshFailText;
                    }
                    else
                    {
                        FailureText = AddHueView.PairingFailText;
                    }
                }
            });
        }

        /// <summary>
        /// Handles the discovery reply: HTTP 200 with a gateway list starts pairing from the first
        /// gateway; 500 or 503 shows the RF link loss texts; anything else shows the failure text
        /// of the current gateway type.
        /// </summary>
        void HBusCommunicator_OnDiscoverAutomationDeviceCompleted(object sender, JsonPostResponseEventArgs<List<AutomationGateway>> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.EAddDevice, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddHue: HBusCommunicator_OnDiscoverAutomationDeviceCompleted" }, new NameValuePair { Name = "e.ErrorCode", Value = e == null ? "000" : e.ErrorCode.ToString() });
                // Detached first so a later discovery does not run this handler twice.
                HBusCommunicator.OnDiscoverAutomationDeviceCompleted -= HBusCommunicator_OnDiscoverAutomationDeviceCompleted;

                // A 200 reply with an empty list still starts pairing; StartPairingForGateways
                // then finds no entry at index 0 and shows the failure text.
                if (e != null && e.ErrorCode == 200 && e.Data != null)
                {
                    _automationGateways = e.Data;
                    _gatewayPointer = 0;
                    HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode);
                    // Removing before adding keeps exactly one pair handler attached; it is not
                    // detached after each reply because it must handle every attempt across the
                    // gateway list.
                    HBusCommunicator.OnPairAutomationDeviceCompleted -= HBusCommunicator_OnPairAutomationDeviceCompleted;
                    HBusCommunicator.OnPairAutomationDeviceCompleted += HBusCommunicator_OnPairAutomationDeviceCompleted;
                    StartPairingForGateways();
                }
                else
                {
                    if (e != null)
                    {
                        // The RF link loss message uses all three text lines plus the dot, set in
                        // this order because setting FailureText clears the others.
                        if (e.ErrorCode == 500 || e.ErrorCode == 503)
                        {
                            ShowFailMessge = true;
                            FailureText = AddHueView.RFLinkLossText;
                            FailureText1 = AddHueView.RFLinkLossText1;
                            FailureText2 = AddHueView.RFLinkLossText2;
                            DotPointer = ".";
                            return;
                        }
                    }

                    // A null reply falls through to these type-specific texts; the LIFX text needs
                    // a taller dialog, 270 instead of 220.
                    if (GetCurrentGatewayType() == GatewayType.LutronGateway)
                    {
                        ShowFailMessge = true;
                        IsLifxErrorStatus = false;
                        FailureText = AddHueView.LutronFail;
                    }
                    else if (GetCurrentGatewayType() == GatewayType.LifxGateway)
                    {
                        ShowFailMessge = true;
                        IsLifxErrorStatus = true;
                        DialogHeight = 270;
                        FailureText = AddHueView.LifxFailText;
                    }
                    else
                    {
                        ShowFailMessge = true;
                        IsLifxErrorStatus = false;

                        if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                        {
                            FailureText = AddHueView.RefreshFailText;
                        }
                        else
                        {
                            FailureText = AddHueView.PairingFailText;
                        }
                    
                    }
                }
            });
        }

        /// <summary>
        /// Sends a pair request for the gateway at _gatewayPointer, or shows the failure text when
        /// the pointer has run past the list, the entry has no udn, or the remote is gone.
        /// </summary>
        void StartPairingForGateways()
        {
            // Example with 2 gateways: pointer 0 and 1 send requests, pointer 2 fails the count
            // check and shows the failure message.
            if (RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null && _automationGateways != null &&
                _automationGateways.Count > _gatewayPointer && !string.IsNullOrEmpty(_automationGateways[_gatewayPointer].udn))
            {
                PairingStatus = AddHueView.PairingStatus;
                HBusCommunicator.PairAutomationDevice(new GatewayId { gatewayId = _automationGateways[_gatewayPointer].udn });
            }
            else
            {
                // WeMo reuses the LIFX error layout, including the 270 height, with its own text;
                // Hue and Hunter Douglas fall to the generic refresh or pairing text at the end.
                if (GetCurrentGatewayType() == GatewayType.LifxGateway)
                {
                    ShowFailMessge = true;
                    IsLifxErrorStatus = true;
                    DialogHeight = 270;
                    FailureText = AddHueView.LifxFailText;
                    return;
                }
                if (GetCurrentGatewayType() == GatewayType.WeMoGateway)
                {
                    ShowFailMessge = true;
                    IsLifxErrorStatus = true;
                    DialogHeight = 270;
                    FailureText = AddHueView.WemoFailText;
                    return;
                }
                if (GetCurrentGatewayType() == GatewayType.LutronGateway)
                {
                    ShowFailMessge = true;
                    IsLifxErrorStatus = false;
                    FailureText = AddHueView.LutronFail;
                    return;
                }
                IsLifxErrorStatus = false;
                ShowFailMessge = true;
                if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                {
                    FailureText = AddHueView.RefreshFailText;
                }
                else
                {
                    FailureText = AddHueView.PairingFailText;
                }
            }
        }

        /// <summary>
        /// Handles a pair reply: 200 with the remote still present reads the automation
        /// configuration; 500 or 503 shows the RF link loss texts; any other failure advances to
        /// the next gateway and tries again.
        /// </summary>
        void HBusCommunicator_OnPairAutomationDeviceCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.EAddDevice, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddHue: HBusCommunicator_OnPairAutomationDeviceCompleted" }, new NameValuePair { Name = "e.ErrorCode", Value = e == null ? "000" : e.ErrorCode.ToString() });
                // The configuration reply is handled by the same handler that GetAutomationConfig
                // uses, so a successful pair and a successful refresh end in the same success
                // path.
                if (e != null && e.ErrorCode == 200 && RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null)
                {
                    HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode);
                    // Attached per request and detached by the handler when the reply arrives.
                    HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnProxyResourceGetCompleted;
                    HBusCommunicator.GetAutomationConfig();
                }
                else
                {
                    // Link loss stops trying further gateways; other errors, and a null reply,
                    // move on to the next gateway.
                    if (e != null)
                    {
                        if (e.ErrorCode == 500 || e.ErrorCode == 503)
                        {
                            ShowFailMessge = true;
                            FailureText = AddHueView.RFLinkLossText;
                            FailureText1 = AddHueView.RFLinkLossText1;
                            FailureText2 = AddHueView.RFLinkLossText2;
                            DotPointer = ".";
                            return;
                        }
                    }

                    // For Hue the pointer wraps to the start after the last gateway. Example with 3
                    // gateways: a failure at index 2 sets it to 0, and a failure at index 1 sets
                    // it to 2. Other types move past the end, which shows the failure message.
                    if (_automationGateways != null && _gatewayPointer == _automationGateways.Count - 1 && GetCurrentGatewayType() == GatewayType.HueGateway)
                    {
                        _gatewayPointer = 0;
                    }
                    else
                    {
                        _gatewayPointer++;
                    }

                    StartPairingForGateways();
                }
            });
        }

        /// <summary>
        /// Handles the automation configuration reply. On 200 it stores the configuration, marks
        /// the gateway type as authorized, records the setup, builds the device list for LIFX and
        /// WeMo and shows the success state; otherwise it shows the RF link loss or type-specific
        /// failure texts.
        /// </summary>
        void HBusCommunicator_OnProxyResourceGetCompleted(object sender, JsonPostResponseEventArgs<AutomationConfig> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.EAddDevice, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddHue: HBusCommunicator_OnProxyResourceGetCompleted" }, new NameValuePair { Name = "e.ErrorCode", Value = e == null ? "000" : e.ErrorCode.ToString() });
                // Detached on every reply, whether it came from pairing or from refresh.
                HBusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnProxyResourceGetCompleted;

                if (e != null && e.ErrorCode == 200)
                {
                    // The stored configuration is what RefreshDevice later searches for a gateway
                    // of the current type.
                    GlobalState.UpdateCurrentAutomationConfig(e.Data);
                    // Captured once for the log text, the analytics labels and the setup event,
                    // for example "HueGateway Added from MH".
                    var gatewayType = GetCurrentGatewayType().ToString();
                    if (GetCurrentGatewayType() == GatewayType.LutronGateway)
                    {
                        GlobalState.SetValue<bool>("/martiniWeb/LutronAuthorized", true);
                    }
                    else if (GetCurrentGatewayType() == GatewayType.LifxGateway)
                    {
                        GlobalState.SetValue<bool>("/martiniWeb/LifxAuthorized", true);
                    }
                    else if (GetCurrentGatewayType() == GatewayType.WeMoGateway)
                    {
                        GlobalState.SetValue<bool>("/martiniWeb/WemoAuthorized", true);
                    }
                    else if (GetCurrentGatewayType() == GatewayType.HunterDouglasGateway)
                    {
                        GlobalState.SetValue<bool>("/martiniWeb/HunterDouglasAuthorized", true);
                    }
                    else
                    {
                        GlobalState.SetValue<bool>("/martiniWeb/HueAuthorized", true);
                    }

                    // The account log, the account analytics event and the setup event are only
                    // sent when an account id is available; the product analytics event below is
                    // sent either way.
                    if (GlobalState.Account != null && GlobalState.Account.Id != null && GlobalState.Account.Id.Value != null)
                    {
                        ClientSideLogger.Log(TargetOperation.EAddDevice, UserEventType.Debug, TargetType.Dashboard, SubType.None,
                            new NameValuePair { Name = "AccountId", Value = GlobalState.Account.Id.Value.ToString(), IsPiiData = true },
                            new NameValuePair { Name = "comment", Value = string.Format("{0} Added from MH", gatewayType) });

                        // Without data consent the account analytics event is still tracked, but
                        // with an empty label instead of the account id.
                        var accountID = "";
                        if (GlobalState.DataConsent)
                            accountID = GlobalState.Account.Id.Value.ToString();

                        GoogleAnalyticsTracker.TrackEvent("AccountId", accountID, string.Format("{0} Added from MH", gatewayType));

                        // Submits the setup event with device info built for the gateway type and
                        // the "create" action.
                        RestPlatformCommunicator.SubmitSetupEvent("automation gateway config", "config",
                            GlobalState.GetHomeControlDeviceInfo(gatewayType, string.Empty, "create")
                        );
                    }

                    GoogleAnalyticsTracker.TrackEvent("Product", GlobalState.Product.HarmonyModelName, string.Format("{0} Added from MH", gatewayType));

                    // Only LIFX and WeMo show a device list; for the other types the list is
                    // hidden and RetrievedDevices keeps its earlier value.
                    var currentGatewayType = GetCurrentGatewayType();
                    if (currentGatewayType == GatewayType.LifxGateway || currentGatewayType == GatewayType.WeMoGateway)
                    {
                        RetrievedDevices = new List<KeyPair>();
                        var gatewayUdn = string.Empty;
                        // When several gateways have the current type, each match overwrites
                        // gatewayUdn, so the last match in dictionary order is used.
                        foreach (var gateway in e.Data.gateways)
                        {
                            if (gateway.Value.type == GetCurrentGatewayType().ToString())
                            {
                                gatewayUdn = gateway.Value.udn;
                            }
                        }
                        // Only devices whose gatewayId equals that udn are listed, and entries
                        // with a null key or value are skipped.
                        foreach (var device in e.Data.devices)
                        {
                            if (device.Key != null && device.Value != null && device.Value.gatewayId != null && device.Value.gatewayId == gatewayUdn)
                            {
                                RetrievedDevices.Add(new KeyPair
                                {
                                    K = device.Key,
                                    V = string.IsNullOrEmpty(device.Value.name) ? device.Value.gatewayDeviceId : device.Value.name
                                });
                            }
                        }
                        ShowDeviceList = true;
                    }
                    else
                    {
                        ShowDeviceList = false;
                    }

                    // Cleared before the OK button is shown, and again after PairingStatus is set.
                    ShowFailMessge = false;

                    ShowOkButton = true;
                    // A spinner size of 0 hides the progress spinner in the success state.
                    SpinnerDimension = 0;

                    // Hue on a Harmony Smart Control remote gets its own success text; Hue on
                    // other remotes and Hunter Douglas get the default one.
                    if (GlobalState.IsActiveRemoteHarmonySmartControl() && GetCurrentGatewayType() == GatewayType.HueGateway)
                    {
                        PairingStatus = AddHueView.PairingSuccess2;
                    }
                    else if (GetCurrentGatewayType() == GatewayType.LifxGateway)
                    {
                        PairingStatus = AddHueView.LifxPairingSuccess;
                    }
                    else if (GetCurrentGatewayType() == GatewayType.WeMoGateway)
                    {
                        PairingStatus = AddHueView.WemoPairingSuccess;
                    }
                    else
                    {
                        PairingStatus = AddHueView.PairingSuccess;
                    }

                    ParingSuccess = true;
                    ShowFailMessge = false;
                    // Stopping the timer keeps its tick from replacing the success state;
                    // ParingSuccess being true also makes a tick that still runs do nothing.
                    _failureTimer.Stop();
                }
                else
                {
                    // Same failure texts as in discovery and in StartPairingForGateways, chosen
                    // per gateway type.
                    if (e != null)
                    {
                        if (e.ErrorCode == 500 || e.ErrorCode == 503)
                        {
                            ShowFailMessge = true;
                            FailureText = AddHueView.RFLinkLossText;
                            FailureText1 = AddHueView.RFLinkLossText1;
                            FailureText2 = AddHueView.RFLinkLossText2;
                            DotPointer = ".";
                            return;
                        }
                    }

                    if (GetCurrentGatewayType() == GatewayType.LifxGateway)
                    {
                        ShowFailMessge = true;
                        IsLifxErrorStatus = true;
                        DialogHeight = 270;
                        FailureText = AddHueView.LifxFailText;
                    }
                    else if (GetCurrentGatewayType() == GatewayType.WeMoGateway)
                    {
                        ShowFailMessge = true;
                        IsLifxErrorStatus = true;
                        DialogHeight = 270;
                        FailureText = AddHueView.WemoFailText;
                    }
                    else if (GetCurrentGatewayType() == GatewayType.LutronGateway)
                    {
                        ShowFailMessge = true;
                        IsLifxErrorStatus = false;
                        FailureText = AddHueView.LutronFail;
                    }
                    else
                    {
                        ShowFailMessge = true;
                        IsLifxErrorStatus = false;

                        if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                        {
                            FailureText = AddHueView.RefreshFailText;
                        }
                        else
                        {
                            FailureText = AddHueView.PairingFailText;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// One-shot: the timer stops itself, and only if no configuration read has succeeded it
        /// switches the dialog to the failure state with a 20-pixel spinner.
        /// </summary>
        void failureTimer_Tick(object sender, EventArgs e)
        {
            _failureTimer.Stop();

            // Pair attempts already sent continue; this only changes what the dialog shows.
            if (!ParingSuccess)
            {
                ShowFailMessge = true;
                ShowOkButton = false;
                SpinnerDimension = 20;
            }
        }

        /// <summary>
        /// Restores the titles, status and failure texts and the visibility flags to the starting
        /// state for the current gateway type; the dialog sizes are left as they are.
        /// </summary>
        private void ResetUIState()
        {
            AddHueTitle = AddHueView.AddHueTitle;
            InHueMode = true;

            if (GetCurrentGatewayType() == GatewayType.LutronGateway)
            {
                AddHueTitle = AddHueView.LutronTitle;
                InHueMode = false;
                DefaultLutronPairingState = true;
            }
            else if (GetCurrentGatewayType() == GatewayType.LifxGateway)
            {
                AddHueTitle = AddHueView.AddLifxTitle;
                InHueMode = false;
                DefaultLutronPairingState = true;
            }
            else if (GetCurrentGatewayType() == GatewayType.WeMoGateway)
            {
                AddHueTitle = AddHueView.AddWemoTitle;
                InHueMode = false;
                DefaultLutronPairingState = true;
            }
            else if(GetCurrentGatewayType() != GatewayType.HueGateway)
            {
                // Among the types GetCurrentGatewayType can return, only Hunter Douglas reaches
                // this branch, which builds the same title as Activated.
                var device = GlobalState.GetValue<Device>("/temp/addDevice");

                if (device != null)
                {
                    AddHueTitle = string.Format(AddHueView.ConnectingTitle, ((device.Manufacturer??string.Empty) + " " + (device.ModelNumber??string.Empty)));
                }

                InHueMode = false;
                DefaultLutronPairingState = true;
            }

            // The failure text is prepared in advance, refresh or pairing wording depending on
            // "/temp/hcRelogin", and setting it also clears the extra failure lines and the dot.
            PairingStatus = AddHueView.PairingStatus;

            if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
            {
                FailureText = AddHueView.RefreshFailText;
            }
            else
            {
                FailureText = AddHueView.PairingFailText;
            }

            // Showing the OK button and the failure message are both turned off here; with the
            // failure message set to false, its setter does not touch the busy overlay.
            SpinnerDimension = 20;
            ShowOkButton = false;
            ShowFailMessge = false;
            ParingSuccess = false;
            IsLifxErrorStatus = false;
        }

        /// <summary>
        /// Finishes a successful pairing: updates the import counter and the account sync request,
        /// drops the communicator, removes the paired device from the scanned list and leaves
        /// through the cancel route with the return flag set.
        /// </summary>
        public void HandleOkSelected()
        {
            // The counter is only lowered while positive, so it never goes below zero, for example
            // 1 becomes 0 and 0 stays 0.
            if (GlobalState.GetValue<int>("martiniWeb/gatewaysImported") > 0)
            {
                GlobalState.SetValue("martiniWeb/gatewaysImported", GlobalState.GetValue<int>("martiniWeb/gatewaysImported") - 1);
            }

            // Outside the guided flow the account is marked as needing a sync after the new
            // gateway was added.
            if (!GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
            {
                Account.SetAccountSyncRequired(true, false);
            }

            // Dropping the communicator makes the next use build a new one; handlers attached to
            // the old instance stay with it.
            m_HBusCommunicator = null;

            // Scanned devices are matched with a manufacturer in lower case; the Hue check runs
            // first as the default and is replaced by the check for the current type when that
            // type is not Hue.
            if (GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices") != null)
            {
                // The Hue check is given only manufacturer and model, while the other checks are
                // also given the hub device type.
                var device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsHueDevice(new Device
                {
                    Manufacturer = sd.Manufacturer.ToLower(),
                    ModelNumber = sd.ModelNumber,
                }));

                if (GetCurrentGatewayType() == GatewayType.LutronGateway)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsLutronDevice(new Device
                    {
                        Manufacturer = sd.Manufacturer.ToLower(),
                        ModelNumber = sd.ModelNumber,
                        DeviceType = DeviceType.Hub
                    }));
                }

                else if (GetCurrentGatewayType() == GatewayType.LifxGateway)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsLifxDevice(new Device
                    {
                        Manufacturer = sd.Manufacturer.ToLower(),
                        ModelNumber = sd.ModelNumber,
                        DeviceType = DeviceType.Hub
                    }));
                }
                else if(GetCurrentGatewayType() == GatewayType.HunterDouglasGateway)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsHunterDouglasDevice(new Device
                    {
                        Manufacturer = sd.Manufacturer.ToLower(),
                        ModelNumber = sd.ModelNumber,
                        DeviceType = DeviceType.Hub
                    }));
                }
                else if (GetCurrentGatewayType() == GatewayType.WeMoGateway)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsWeMoDevice(new Device
                    {
                        Manufacturer = sd.Manufacturer.ToLower(),
                        ModelNumber = sd.ModelNumber,
                        DeviceType = DeviceType.Hub
                    }));
                }
                // Only the first matching device is removed, so a duplicate of the same device
                // stays in the list.
                if (device != null)
                {
                    GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").Remove(device);
                }
            }

            // Set before navigating so that, if this view is activated again, Activated calls
            // HandleCancelSelected and leaves at once.
            GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", true);
            Navigate("addhue_cancel");
        }
        
        /// <summary>
        /// Leaves the view: clears the return flag, detaches the pairing flow handlers, drops the
        /// communicator and removes the first scanned device that matches the current gateway type,
        /// the same way HandleOkSelected does.
        /// </summary>
        public void HandleCancelSelected()
        {
            // Clearing the flag here ends the loop started by Activated, so the next activation
            // runs the flow normally.
            GlobalState.SetValue<bool>("/temp/IsNavigatedFromNestMessage", false);

            // Reading the HBusCommunicator property while the field is null builds a new
            // communicator just to detach from it; any exception from the detach is swallowed so
            // navigation still happens.
            try
            {
                HBusCommunicator.OnPairAutomationDeviceCompleted -= HBusCommunicator_OnPairAutomationDeviceCompleted;
                HBusCommunicator.OnDiscoverAutomationDeviceCompleted -= HBusCommunicator_OnDiscoverAutomationDeviceCompleted;
                HBusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnProxyResourceGetCompleted;
            }
            catch
            {
                //ignore
            }

            // Set to null after detaching so the next activation starts with a new communicator.
            m_HBusCommunicator = null;

            // Same device matching and removal as in HandleOkSelected.
            if (GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices") != null)
            {
                var device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsHueDevice(new Device
                {
                    Manufacturer = sd.Manufacturer.ToLower(),
                    ModelNumber = sd.ModelNumber,
                }));

                if (GetCurrentGatewayType() == GatewayType.LutronGateway)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsLutronDevice(new Device
                    {
                        Manufacturer = sd.Manufacturer.ToLower(),
                        ModelNumber = sd.ModelNumber,
                        DeviceType = DeviceType.Hub
                    }));
                }
                else if (GetCurrentGatewayType() == GatewayType.LifxGateway)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsLifxDevice(new Device
                    {
                        Manufacturer = sd.Manufacturer.ToLower(),
                        ModelNumber = sd.ModelNumber,
                        DeviceType = DeviceType.Hub
                    }));
                }
                else if (GetCurrentGatewayType() == GatewayType.HunterDouglasGateway)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsHunterDouglasDevice(new Device
                    {
                        Manufacturer = sd.Manufacturer.ToLower(),
                        ModelNumber = sd.ModelNumber,
                        DeviceType = DeviceType.Hub
                    }));
                }
                else if (GetCurrentGatewayType() == GatewayType.WeMoGateway)
                {
                    device = GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").FirstOrDefault(sd => GlobalState.IsWeMoDevice(new Device
                    {
                        Manufacturer = sd.Manufacturer.ToLower(),
                        ModelNumber = sd.ModelNumber,
                        DeviceType = DeviceType.Hub
                    }));
                }
                if (device != null)
                {
                    GlobalState.GetValue<List<Device>>("martiniweb/scannedHCPairDevices").Remove(device);
                }
            }

            // Both the OK and the cancel path use this navigation target; only OK sets the return
            // flag.
            Navigate("addhue_cancel");
        }

        /// <summary>
        /// A rescan resets the texts and flags and runs discovery again from the first gateway; the
        /// failure timer is not restarted here.
        /// </summary>
        public void HandleRescanSelected()
        {
            ResetUIState();
            DiscoverHueAndStartPairing();
        }

        #region Cloud - CR2728: Complete GUIDEd flow

        /// <summary>
        /// Guides user to complete hub initialization process when Hub is unknow status 
        /// </summary>
        private void NavigateToConnectRemoteAndHubInfoView()
        {
            // Runs on the dispatcher: it cancels the remote's current operation, marks the add
            // flow in "martiniWeb/AddNestFlow" so the later screens know the flow, hides the busy
            // overlay and opens the connect screen.
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.ENavigateTo, UserEventType.Debug, TargetType.None, SubType.Failure, new NameValuePair { Name = "comment", Value = "AddHueViewModel: NavigateToConnectRemoteAndHubInfoView()" });
                RemoteCommunicator.CancelCurrentOperation();
                GlobalState.SetValue<bool>("martiniWeb/AddNestFlow", true);
                UIStateHelper.HideBusy();
                Navigate("connectRemoteAndHubInfoView");
            });
        }

        /// <summary>
        /// Requests the hub system info when a unit is present; with no unit it redirects the same
        /// way Activated does, and when the remote is busy or the view is closed it queues the
        /// request until CanExecuteDeferredAction allows it.
        /// </summary>
        private void GetHubSysInfo()
        {
            // With no active unit nothing is requested and the method returns after navigating.
            if (RemoteCommunicator.ActiveUnit == null)
            {
                if (GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode))
                {
                    GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
                    Navigate("hubResetView");
                }
                else
                {
                    NavigateToConnectRemoteAndHubInfoView();
                }
                
                
                return;
            }

            // 4/21: In VS simulator, one ActiveUnit is not null, but It is not ready for reading. I passed #3 guided flow but was being redirected to #1 because unit is not ready to read.


            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating && IsViewOpen)
            {
                // A call that throws is only logged; the busy overlay stays up and the handler
                // remains attached.
                try
                {
                    ClientSideLogger.Log(TargetOperation.EConnectRemote, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddHueViewModel: GetHubSysInfo" });
                    HBusCommunicator.OnGetHubSysInfoCompleted += hBusCommunicator_OnGetHubSysInfoCompleted;
                    HBusCommunicator.GetHubSysInfo();
                }
                catch (Exception ex)
                {
                    ClientSideLogger.Log(TargetOperation.EConnectRemote, UserEventType.Debug, TargetType.Dashboard, SubType.Failure, new NameValuePair { Name = "Comment", Value = "AddHueViewModel:GetHubSysInfo threw an exception" }, new NameValuePair { Name = "Exception", Value = ex.Message }, new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty }, new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.EConnectRemote, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddHueViewModel: GetHubSysInfo deferred execution" });
                // The queued action attaches the handler and sends the same request as the direct
                // path once CanExecuteDeferredAction returns true; the trailing 2 is passed
                // through unchanged.
                DeferredExecutionManager.Execute(() =>
                {
                    try
                    {
                        ClientSideLogger.Log(TargetOperation.EConnectRemote, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddHueViewModel: GetHubSysInfo" });
                        HBusCommunicator.OnGetHubSysInfoCompleted += hBusCommunicator_OnGetHubSysInfoCompleted;
                        HBusCommunicator.GetHubSysInfo();
                    }
                    catch (Exception ex)
                    {
                        ClientSideLogger.Log(TargetOperation.EConnectRemote, UserEventType.Debug, TargetType.Dashboard, SubType.Failure, new NameValuePair { Name = "Comment", Value = "AddHueViewModel:GetHubSysInfo threw an exception" }, new NameValuePair { Name = "Exception", Value = ex.Message }, new NameValuePair { Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty }, new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });
                    }
                }, CanExecuteDeferredAction, 2);
            }
        }



        /// <summary>
        /// Handles the hub system info reply without dispatching: on 200 the guided flow checks
        /// firmware first, a relogin refreshes the gateway, and otherwise discovery and pairing
        /// start; any other code goes to the connect screen.
        /// </summary>
        void hBusCommunicator_OnGetHubSysInfoCompleted(object sender, JsonPostResponseEventArgs<JsonRemoteUnit> args)
        {
            // Detached first, so the direct and the deferred request paths each leave at most one
            // attachment behind.
            HBusCommunicator.OnGetHubSysInfoCompleted -= hBusCommunicator_OnGetHubSysInfoCompleted;
            // The reply object is read without a null check.
            if (args.ErrorCode == Constants.RESPONSE_CODE_200_OK)
            {
                ClientSideLogger.Log(TargetOperation.EConnectRemote, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddHueViewModel: OnGetHubSysInfoCompleted" });

                // In the guided flow discovery is only started after the firmware check finds no
                // update is needed.
                if (GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    // first ask for firmware update if hub need it
                    InitiateHubFirmwareUpdate();
                }
                else if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                {
                    RefreshDevice();

                }
                else
                {
                    DiscoverHueAndStartPairing();
                  
                }
                return;
            }

            ClientSideLogger.Log(TargetOperation.EConnectRemote, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddHueViewModel: Couldn't retrieve HubSysInfo" });
            NavigateToConnectRemoteAndHubInfoView();
            
        }

        /// <summary>
        /// The deferred hub request waits until a unit is present, the remote is idle with no live
        /// subscribers, and this view is still open.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return
                RemoteCommunicator.ActiveUnit != null &&
                !IsWrongRemotePlugged() &&
                !RemoteCommunicator.Operating &&
                !RemoteCommunicator.HasLiveSubscribers() &&
                IsViewOpen;
        }

        /// <summary>
        /// Called once per Activated and undone by UnHookRemoteEvents in Deactivated, so the
        /// handlers are not attached twice across activations.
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

        /// <summary>
        /// A newly initialised unit restarts the flow: products without RFHubJudyMode show the busy
        /// overlay and request the hub system info, while RFHubJudyMode products refresh on relogin
        /// or else discover.
        /// </summary>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            // For a product without RFHubJudyMode, a null event or unit makes this handler do
            // nothing.
            if (e != null && e.Unit != null && !IsWrongRemotePlugged() && !GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode))
            {
                UIStateHelper.ShowBusy();
                GetHubSysInfo();
                return;
            }

            // RFHubJudyMode products go straight to the gateway step, as in Activated.
            if (GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode))
            {
                if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                {
                    RefreshDevice();
                    return;
                }

                DiscoverHueAndStartPairing();
            }
        }

        /// <summary>
        /// Losing the remote redirects exactly as Activated does when no unit is present, including
        /// setting the return flag for RFHubJudyMode products.
        /// </summary>
        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode))
            {
                GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
                Navigate("hubResetView");
            }
            else
            {
                UIStateHelper.ShowBusy();
                NavigateToConnectRemoteAndHubInfoView();
            }
        }

        /// <summary>
        /// On relogin, asks the hub to refresh the gateway of the current type found in the stored
        /// automation configuration; with no stored configuration it falls back to a full discovery
        /// and pairing.
        /// </summary>
        private void RefreshDevice()
        {
            // The configuration is the one stored by a previous successful read in
            // HBusCommunicator_OnProxyResourceGetCompleted.
            if ((GlobalState.CurrentAutomationConfigData.AutomationConfig != null) &&
               (GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways != null))
            {
                // The gateway is matched by comparing its type string with the enum name, for
                // example "LutronGateway".
                var gateway = GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways.Where(g => g.Value.type == GetCurrentGatewayType().ToString()).FirstOrDefault();
                // FirstOrDefault on a dictionary yields a pair with a null key when nothing
                // matches, which is treated as no gateway of this type and shows the failure
                // message.
                if (gateway.Key == null)
                {
                    ShowFailMessge = true;
                    return;
                }
                var hcDeviceRefreshRequest = new HCDeviceRefreshRequest();
                hcDeviceRefreshRequest.gatewayId = gateway.Key;

                UIStateHelper.ShowBusy();
                // The busy overlay shown above is hidden by the completion handler on every
                // outcome except a null reply that ends in the final failure branch, where
                // ShowFailMessge hides it.
                HBusCommunicator.OnRefreshAutomationDeviceCompleted += HBusCommunicator_OnRefreshAutomationDeviceCompleted;
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode);
                HBusCommunicator.RefreshAutomationDevice(hcDeviceRefreshRequest);
            }
            else
            {
                DiscoverHueAndStartPairing();
            }
        }

        /// <summary>
        /// Handles the refresh reply: 200 reads the automation configuration through the shared
        /// success handler; 500 or 503 shows the failure message; other errors during a relogin
        /// clear the relogin flag and fall back to discovery and pairing.
        /// </summary>
        private void HBusCommunicator_OnRefreshAutomationDeviceCompleted(object sender, JsonPostResponseEventArgs<string> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                // Detached first so repeated refreshes keep one attachment.
                HBusCommunicator.OnRefreshAutomationDeviceCompleted -= HBusCommunicator_OnRefreshAutomationDeviceCompleted;
                ClientSideLogger.Log(TargetOperation.EAddDevice, UserEventType.Debug, TargetType.Dashboard, SubType.None, new NameValuePair { Name = "comment", Value = "AddRefreshNest: HBusCommunicator_OnRefreshAutomationDeviceCompleted" }, new NameValuePair { Name = "e.ErrorCode", Value = e == null ? "000" : e.ErrorCode.ToString() });
                // The busy overlay is hidden before the configuration read, and the dialog keeps
                // its pairing spinner until that reply arrives.
                if (e != null && e.ErrorCode == 200)
                {
                    // lets proceed with reading automation
                    UIStateHelper.HideBusy();
                    GetAutomationConfig();
                }
                else
                {
                    if (e != null)
                    {
                        // Link loss ends the refresh with the failure message and no fallback to
                        // pairing, unlike the other errors.
                        if (e.ErrorCode == 500 || e.ErrorCode == 503)
                        {
                            UIStateHelper.HideBusy();
                            ShowFailMessge = true;
                            return;
                        }
                    }

                    // Clearing the relogin flag makes the following discovery and its failure
                    // texts use the pairing wording instead of the refresh wording.
                    if (GlobalState.GetValue<bool>("/temp/hcRelogin"))
                    {
                        SmartDispatcher.BeginInvoke(() =>
                        {
                            GlobalState.SetValue("/temp/hcRelogin", false);
                            UIStateHelper.HideBusy();

                            DiscoverHueAndStartPairing();
                        });
                    }
                    else
                    {
                        UIStateHelper.HideBusy();
                        ShowFailMessge = true;
                    }
                }
            });
        }

        /// <summary>
        /// Shares HBusCommunicator_OnProxyResourceGetCompleted with the pairing path, so a refresh
        /// that reaches this point ends in the same success or failure states.
        /// </summary>
        private void GetAutomationConfig()
        {
            HBusCommunicator.OnProxyResourceGetCompleted += HBusCommunicator_OnProxyResourceGetCompleted;
            HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.RFHubJudyMode);
            HBusCommunicator.GetAutomationConfig();
        }

        private void HBusCommunicator_OnProxyRefreshResourceGetCompleted(object sender, JsonPostResponseEventArgs<AutomationConfig> e)
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                UIStateHelper.HideBusy();

                HBusCommunicator.OnProxyResourceGetCompleted -= HBusCommunicator_OnProxyRefreshResourceGetCompleted;
            });
        }



        private bool IsWrongRemotePlugged()
        {
            return false;
        }

        /// <summary>
        /// Used only in the guided flow: with no remote or unit it returns to the connect screen,
        /// otherwise it checks the hub firmware.
        /// </summary>
        void InitiateHubFirmwareUpdate()
        {
            if (RemoteCommunicator == null || RemoteCommunicator.ActiveUnit == null || IsWrongRemotePlugged())
            {
                NavigateToConnectRemoteAndHubInfoView();

            }
            else
            {
                CheckHubFirmwareVersion();
            }
        }

        /// <summary>
        /// The handler is attached before the check starts so that the completion event is
        /// received.
        /// </summary>
        void CheckHubFirmwareVersion()
        {
            ClientSideLogger.Log(TargetOperation.ECheckForFirmwareUpdate, UserEventType.Debug, TargetType.General, SubType.None, new NameValuePair { Name = "Comment", Value = "AddHueViewModel:CheckHubFirmwareVersion" });
            // Reading the RemoteUpdateManager property builds the manager on first use.
            RemoteUpdateManager.OnFirmwareVersionCheckCompleted += OnCheckHubFirmwareVersionCompleted;
            RemoteUpdateManager.CheckHubFirmwareUpdate();
        }

        /// <summary>
        /// Decides between the firmware upgrade screen and discovery: a 200 reply that needs no
        /// update starts discovery, while a reply that needs an update, or any failed or null
        /// reply, opens the upgrade screen.
        /// </summary>
        void OnCheckHubFirmwareVersionCompleted(object sender, FirmwareEventArgs e)
        {
            ClientSideLogger.Log(TargetOperation.ECheckForFirmwareUpdate, UserEventType.Debug, TargetType.General, SubType.Complete, new NameValuePair { Name = "Comment", Value = "AddHueViewModel:OnCheckHubFirmwareVersionCompleted" });
            // Detached before dispatching so a second check attaches only one handler.
            RemoteUpdateManager.OnFirmwareVersionCheckCompleted -= OnCheckHubFirmwareVersionCompleted;

            SmartDispatcher.BeginInvoke(() =>
            {
                // The result is stored in "martiniWeb/HubFirmwareUpdateRequired" for the upgrade
                // screen; on failure the flag is set to true, treating an unknown version as
                // needing an update.
                if (e != null && e.ErrorCode == Constants.RESPONSE_CODE_200_OK)
                {
                    GlobalState.SetValue<bool>("martiniWeb/HubFirmwareUpdateRequired", e.FirmwareUpdateRequired);

                    // Setting "martiniWeb/AddNestFlow" before navigating marks the add flow for
                    // the screens that follow.
                    if (e.FirmwareUpdateRequired)
                    {
                        //Check each time as users might add PB/guided card instead of launch point.
                        GlobalState.SetValue<bool>("martiniWeb/AddNestFlow", true);
                        UIStateHelper.HideBusy();

                        // navigate to firmware update page
                        Navigate("firmwareUpgrade");

                    }
                    else
                    {
                        DiscoverHueAndStartPairing();
                    }
                }
                else
                {
                    // An unknown or failed check goes to the upgrade screen with the same flags as
                    // a required update.
                    GlobalState.SetValue<bool>("martiniWeb/HubFirmwareUpdateRequired", true);
                    //Check each time as users might add PB/guided card instead of launch point.
                    GlobalState.SetValue<bool>("martiniWeb/AddNestFlow", true);
                    UIStateHelper.HideBusy();

                    // navigate to firmware update page
                    Navigate("firmwareUpgrade");
                }

                // Runs after every branch, so the busy overlay is hidden even when discovery was
                // started.
                UIStateHelper.HideBusy();
            });
        }

        #endregion
    }
}
