/*
 * Drives the hub-replacement overview screen, choosing at construction which replace flow the view
 * shows and keeping the Next button in step with whichever remote unit is plugged in. When the
 * user goes on, NavigateReplacehub starts a chain of asynchronous steps: an optional server lookup
 * of the global remote, a firmware version check, an optional firmware update, provisioning
 * validation, and a device info read. That chain ends in NavigateFurther, which either goes to the
 * pairing view or shows a block message. If the user then allows the replacement, paired slots are
 * unpaired one request at a time. GlobalState keys, the slot strings and the firmware flag carry
 * state between the steps. Activated must run first, because it supplies the provision controller
 * that the later steps use.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using System.Windows;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.Library.Common;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Driver;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using System.Linq;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
   public class ReplaceHubOverviewViewModel : ViewModel
    {
        /// <summary>
        /// Both slot strings hold a pairing DeviceIndex captured from device info only when more
        /// than one pairing is found. "0" means nothing is pending, and the unpair chain resets
        /// each one to "0" once its request is sent. They keep their values for the life of this
        /// instance.
        /// </summary>
        private string SpriteSlottoUnpair = "0";
        private string JRFSlottoUnpair = "0";
       /// <summary>
       /// Set true only by FirmwareUpdateOnlyCompleted, and reset to false just before navigating
       /// to the firmware update. It decides whether the top-most busy indicator is shown during
       /// the provisioning check and hidden again after device info returns.
       /// </summary>
       private bool m_firmwareUpgradeDone = false;
       #region Members

        /// <summary>
        /// Fetched from the ServiceLocator in Activated, so CheckAlreadyProvisioned and its handler
        /// depend on activation having happened first.
        /// </summary>
        private ProvisionController provisionController;

        /// <summary>
        /// Holds the latest GetGlobalRemoteAsync response, and is also handed back as the state
        /// argument of the next such call.
        /// </summary>
        private GlobalRemote globalRemote;

        #region Upgrade

        private RemoteUpdateManager m_remoteUpdateManager;
        private String m_imagepath;
        private String m_NextText;
        private String m_RemoteHeaderText;
        private bool m_NextButtonState;
        private bool m_IsCosmoReplaceFlowforTouchUpgrade = false;
        private bool m_IsCosmoReplaceFlowForUltimateHub = false;
        private bool m_IsNonCosmoReplaceFlow = false;
        private bool m_IsCosmoReplaceFlow = false;
        private bool m_ShowBlockMessageForPairedHub = false;
        private bool m_ShowAlertPopUp = false;
        /// <summary>
        /// Fallback unpair slot, starting at 2. It is overwritten only when device info returns
        /// exactly one supported pairing.
        /// </summary>
        private int deviceIndex = 2;
        /// <summary>
        /// Backing field for the lazy HBusCommunicator property. HandleUnPairHubRequest replaces it
        /// with a fresh instance on every unpair run.
        /// </summary>
        private HBusCommunicator hBusCommunicator;
        #endregion

       #endregion


       #region Constructors

        /// <summary>
        /// Exactly one flow flag ends up true, since all start false and each branch sets one. The
        /// checks run in order, so a product that satisfies several tests takes the first matching
        /// branch; for example, UltimateAndSmartControl is tested before SmartControl alone.
        /// RemoteHeaderText is set only in the second branch and otherwise stays null.
        /// </summary>
        public ReplaceHubOverviewViewModel()
            : base()
        {
            if( GlobalState.CosmoUpgradedProduct && GlobalState.IsActiveRemoteHarmonyUltimateAndSmartControl() )
            {
                IsCosmoReplaceFlow = true;
                IsNonCosmoReplaceFlow = false;
                IsCosmoReplaceFlowforTouchUpgrade = false;
            }
            else if( GlobalState.CosmoUpgradedProduct
                && ( GlobalState.IsActiveRemoteHarmonyTouchAndSmartControl()
                    || GlobalState.IsActiveRemoteHarmonyUltimateOneAndSmartControl() ) )
            {
                IsCosmoReplaceFlow = false;
                IsNonCosmoReplaceFlow = false;
                IsCosmoReplaceFlowforTouchUpgrade = true;
                // The UltimateOne test comes first, so the Touch header is used only when that
                // test fails.
                if( GlobalState.IsActiveRemoteHarmonyUltimateOneAndSmartControl() )
                {
                    RemoteHeaderText = ReplaceHubOverviewView.UltimateOneHeader;
                }
                else
                {
                    RemoteHeaderText = ReplaceHubOverviewView.TouchHeader;
                }
            }
            else if( GlobalState.CosmoUpgradedProduct && GlobalState.IsActiveRemoteHarmonySmartControl() )
            {
                IsCosmoReplaceFlow = false;
                IsNonCosmoReplaceFlow = false;
                IsCosmoReplaceFlowforTouchUpgrade = false;
                IsCosmoReplaceFlowForUltimateHub = true;
            }
            else
            {
                IsNonCosmoReplaceFlow = true;
                IsCosmoReplaceFlow = false;
                IsCosmoReplaceFlowforTouchUpgrade = false;
                IsCosmoReplaceFlowForUltimateHub = false;
            }
        }
        #endregion

        #region Injected properties

        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        #endregion

        #region Upgrade
        /// <summary>
        /// Built on first read rather than in the constructor, because Ninject fills the [Inject]
        /// properties only after construction. At construction time RemoteCommunicator,
        /// WebRemoteManager and WebUserAccountDirector are still null. A value assigned through the
        /// setter replaces the lazily built instance.
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                if( m_remoteUpdateManager == null )
                {
                    m_remoteUpdateManager = new RemoteUpdateManager( RemoteCommunicator, null, WebRemoteManager, WebUserAccountDirector, null, false );
                }
                return m_remoteUpdateManager;
            }
            set
            {
                m_remoteUpdateManager = value;
            }
        }
        /// <summary>
        /// Each settable property here stores its value and raises PropertyChanged with its own
        /// name so that bound view elements refresh. The string passed must match the property name
        /// exactly, or the binding will not update.
        /// </summary>
        public String ImagePath
        {
            get { return m_imagepath; }
            set
            {
                m_imagepath = value;
                RaisePropertyChanged( "ImagePath" );
            }
        }

        public String NextText
        {
            get { return m_NextText; }
            set
            {
                m_NextText = value;
                RaisePropertyChanged( "NextText" );
            }
        }

        public String RemoteHeaderText
        {
            get { return m_RemoteHeaderText; }
            set
            {
                m_RemoteHeaderText = value;
                RaisePropertyChanged( "RemoteHeaderText" );
            }
        }

        public bool NextButtonState
        {
            get { return m_NextButtonState; }
            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged( "NextButtonState" );
            }
        }
        public bool IsCosmoReplaceFlowforTouchUpgrade
        {
            get { return m_IsCosmoReplaceFlowforTouchUpgrade; }
            set
            {
                m_IsCosmoReplaceFlowforTouchUpgrade = value;
                RaisePropertyChanged( "IsCosmoReplaceFlowforTouchUpgrade" );
            }
        }

        public bool IsCosmoReplaceFlowForUltimateHub
        {
            get { return m_IsCosmoReplaceFlowForUltimateHub; }
            set
            {
                m_IsCosmoReplaceFlowForUltimateHub = value;
                RaisePropertyChanged( "IsCosmoReplaceFlowForUltimateHub" );
            }
        }

        public bool IsNonCosmoReplaceFlow
        {
            get { return m_IsNonCosmoReplaceFlow; }
            set
            {
                m_IsNonCosmoReplaceFlow = value;
                RaisePropertyChanged( "IsNonCosmoReplaceFlow" );
            }
        }

        public bool IsCosmoReplaceFlow
        {
            get { return m_IsCosmoReplaceFlow; }
            set
            {
                m_IsCosmoReplaceFlow = value;
                RaisePropertyChanged( "IsCosmoReplaceFlow" );
            }
        }

        public bool ShowBlockMessageForPairedHub
        {
            get { return m_ShowBlockMessageForPairedHub; }
            set
            {
                m_ShowBlockMessageForPairedHub = value;
                RaisePropertyChanged( "ShowBlockMessageForPairedHub" );
            }
        }

        public bool ShowAlertPopUp
        {
            get { return m_ShowAlertPopUp; }
            set
            {
                m_ShowAlertPopUp = value;
                RaisePropertyChanged( "ShowAlertPopUp" );
            }
        }


        #endregion

        #region Injectable Properties
        [Inject]
        public Engine.RemoteCommunicator.IRemoteCommunicator RemoteCommunicator { get; set; }

        /// <summary>
        /// Created on first read. Controller-device products get the two-argument constructor with
        /// false; all others get the single-argument one.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                if( hBusCommunicator == null )
                {
                    if( GlobalState.Product.HasCapability( SupportedCapability.IsControllerDevice ) )
                    {
                        hBusCommunicator = new HBusCommunicator( RemoteCommunicator, false );
                    }
                    else
                    {
                        hBusCommunicator = new HBusCommunicator( RemoteCommunicator );
                    }
                }
                return hBusCommunicator;
            }
        }
        /// <summary>
        /// Used as the unpair slot when the two slot strings do not both hold a captured index.
        /// </summary>
        public int DeviceIndex
        {
            get
            {
                return deviceIndex;
            }
            set
            {
                deviceIndex = value;
                RaisePropertyChanged( "DeviceIndex" );
            }
        }

        #endregion

        #region Events
        bool m_IsRemoteDisconnectedWarningOpen = false;
        public bool IsRemoteDisconnectedWarningOpen
        {
            get { return m_IsRemoteDisconnectedWarningOpen; }
            set
            {
                m_IsRemoteDisconnectedWarningOpen = value;
                RaisePropertyChanged( "IsRemoteDisconnectedWarningOpen" );
            }
        }

        bool m_IsRemoteConnected = true;
        public bool IsRemoteConnected
        {
            get { return m_IsRemoteConnected; }
            set
            {
                m_IsRemoteConnected = value;
                RaisePropertyChanged( "IsRemoteConnected" );
            }
        }
        #endregion
        #region Implementation

        /// <summary>
        /// Runs on each activation. It resets the paired and provisioned flags so that results from
        /// an earlier pass cannot block this one, then binds the provision controller to this view
        /// model's State.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            GlobalState.SetValue<bool>( "temp/ispairedhub", false );
            GlobalState.SetValue<bool>( "/martiniWeb/isprovisionedhub", false );

            // ProvisionController shares this view model's State object, so values it writes land
            // in the same state store that is read here.
            provisionController = ( ProvisionController )ServiceLocator.GetInstance().Get( typeof( ProvisionController ) );
            provisionController.State = State;
            string sModelName = GlobalState.Product.HarmonyModelName;
            // The ImagePath format receives the asset path and the model name with the
            // ProImageString suffix appended. For example, asset path A, model M and suffix S give
            // the arguments A and "MS".
            ImagePath = string.Format( ReplaceHubOverviewView.ImagePath, GlobalState.GetValue<string>( "/martiniWeb/assetPath" ), ( sModelName + GlobalState.ProImageString( GlobalState.Account.ActiveRemote ) ) );
            UpdateNextButtonInfo();
            // Both events re-evaluate the Next button, so plugging in or unplugging a unit updates
            // it without user action.
            RemoteCommunicator.UnitInitialized += new EventHandler<RemotePluggedEventArgs>( RemoteCommunicator_UnitInitialized );
            RemoteCommunicator.UnitUnPlugged += new EventHandler( RemoteCommunicator_UnitUnPlugged );
        }

        private void RemoteCommunicator_UnitUnPlugged( object sender, EventArgs e )
        {
            UpdateNextButtonInfo();
        }

        /// <summary>
        /// Next is enabled only when an active unit exists and GlobalState.IsWrongRemotePlugged
        /// returns true for it. A missing communicator, a missing unit, or a false result all give
        /// the disabled text with the button off.
        /// </summary>
        private void UpdateNextButtonInfo()
        {
            if( ( RemoteCommunicator != null ) && ( RemoteCommunicator.ActiveUnit != null ) )
            {
                if( GlobalState.IsWrongRemotePlugged( RemoteCommunicator.ActiveUnit ) )
                {
                    NextText = ReplaceHubOverviewView.NextText;
                    NextButtonState = true;
                }
                else
                {
                    NextText = ReplaceHubOverviewView.DisabledNextText;
                    NextButtonState = false;
                }
            }
            else
            {
                NextText = ReplaceHubOverviewView.DisabledNextText;
                NextButtonState = false;
            }
        }

        void RemoteCommunicator_UnitInitialized( object sender, RemotePluggedEventArgs e )
        {
            UpdateNextButtonInfo();
        }

        /// <summary>
        /// Navigation is requested before the guided and replacement flags are cleared in global
        /// state.
        /// </summary>
        public void HandleCancelAction()
        {
            Navigate( "cancel" );
            State[StateType.GlobalState].SetState<bool>("/martiniWeb/isGuided", false);
            State[StateType.GlobalState].SetState<bool>( "/martiniWeb/isReplacementFlow", false );
        }
        /// <summary>
        /// Marks this as a non-guided replacement flow before navigating, so that later views can
        /// read the flag.
        /// </summary>
        public void HandleNextButtonClicked()
        {
            State[StateType.GlobalState].SetState<bool>( "/martiniWeb/isGuided", false );
            State[StateType.GlobalState].SetState<bool>("/martiniWeb/isReplacementFlow", true);
            Navigate("ReplacementNext");
        }
        /// <summary>
        /// Sets the replacement flag and the temp sprite-flow flag before moving to the replace hub
        /// view.
        /// </summary>
        public void NavigateReplaceRemote()
        {
            State[StateType.GlobalState].SetState<bool>( "/martiniWeb/isReplacementFlow", true );
            GlobalState.SetValue<bool>( "temp/replacespriteflow", true );
            Navigate( "next_ReplaceHubView" );
        }
        /// <summary>
        /// Navigates only when a product is set and it matches one of the three remote checks; in
        /// every other case nothing happens.
        /// </summary>
        public void NavigateReplaceUltimateRemote()
        {
            if( GlobalState.Product != null )
            {
                if( GlobalState.IsActiveRemoteHarmonyUltimateAndSmartControl()
                    || GlobalState.IsActiveRemoteHarmonyTouchAndSmartControl()
                    || GlobalState.IsActiveRemoteHarmonyUltimateOneAndSmartControl() )
                {
                    Navigate( "NavigateRecovery" );
                }
            }
        }
        /// <summary>
        /// The busy indicator shown here is hidden later by one of three paths: an identifier
        /// mismatch in GetGlobalRemoteAsyncCompleted, an exception in HandleConnectedRemote, or
        /// RemoteCommunicator_GetDeviceInfoCompleted. A controller device with no unit goes to
        /// RepairStatus. A controller device with a unit either looks up the global remote or goes
        /// straight on. A non-controller product always cancels.
        /// </summary>
        public void NavigateReplacehub()
        {
            State[StateType.GlobalState].SetState<bool>( "/martiniWeb/isReplacementFlow", true );
            UIStateHelper.ShowBusy();
            if( ( RemoteCommunicator.ActiveUnit == null ) && ( GlobalState.Product.HasCapability( SupportedCapability.IsControllerDevice ) ) )
            {
                Navigate( "RepairStatus" );
            }
            else
            {
                if( GlobalState.Product.HasCapability( SupportedCapability.IsControllerDevice ) )
                {
                    if( GlobalState.CosmoUpgradedProduct )
                    {
                        // Asynchronous; the result arrives in GetGlobalRemoteAsyncCompleted, which
                        // decides whether the flow continues.
                        WebRemoteManager.GetGlobalRemoteAsync( RemoteCommunicator.ActiveUnit.Guid, GetGlobalRemoteAsyncCompleted, globalRemote );
                    }
                    else
                    {
                        HandleConnectedRemote();
                    }
                }
                else
                {
                    Navigate( "cancel" );
                }
            }
        }

        /// <summary>
        /// The flow stops only when the server returns a non-empty OriginalProductIdentifier that
        /// differs from the active remote's. In that case busy is hidden and the alert is shown. A
        /// null response or an empty identifier continues exactly as a match does.
        /// </summary>
        void GetGlobalRemoteAsyncCompleted( GlobalRemote responseRemote, ResponseData responseData )
        {
            globalRemote = responseRemote;
            if( ( responseRemote != null ) && ( !string.IsNullOrEmpty( responseRemote.OriginalProductIdentifier ) ) )
            {
                if( !responseRemote.OriginalProductIdentifier.Equals( GlobalState.Account.ActiveRemote.OriginalProductIdentifier ) )
                {
                    UIStateHelper.HideBusy();
                    ShowAlertPopUp = true;
                }
                else
                {
                    ShowAlertPopUp = false;
                    HandleConnectedRemote();
                }

            }
            else
            {
                HandleConnectedRemote();
            }

        }

        /// <summary>
        /// Only dismisses the alert; the replacement flow is not resumed from here.
        /// </summary>
        public void HandleOKButtonClicked()
        {
            ShowAlertPopUp = false;
        }

        /// <summary>
        /// Acts only for controller-device products. The handler is attached before the request is
        /// issued, so a quick completion is not missed. If the request throws, the handler is
        /// detached and busy is hidden so the screen is not left waiting.
        /// </summary>
        protected void HandleConnectedRemote()
        {
            if( ( GlobalState.Product != null )
                && ( GlobalState.Product.HasCapability( SupportedCapability.IsControllerDevice ) ) )
            {
                try
                {
                    RemoteUpdateManager.LatestFirmwareVersionChecked += new EventHandler<global::Calbelia.Harmony.Web.Library.Common.EventArgs<RemoteFirmware>>( RemoteUpdateManager_LatestFirmwareVersionCheckCompleted );
                    RemoteUpdateManager.GetLatestRemoteFirmwareVersion( false, true );
                }
                catch( Exception exp )
                {
                    ClientSideLogger.Log( TargetOperation.GetLatestFirmwareUpdate, UserEventType.Info, TargetType.Tasks, SubType.Error, new NameValuePair()
                    {
                        Name = "Comment",
                        Value = "ReplaceHubOverViewModel : HandleConnectedRemote() -> GetLatestFirmwareUpdate"
                    }
                   , new NameValuePair()
                   {
                       Name = "Exception",
                       Value = exp.Message
                   }
                   , new NameValuePair()
                   {
                       Name = "Stack Trace",
                       Value = exp.StackTrace
                   } );
                    RemoteUpdateManager.LatestFirmwareVersionChecked -= new EventHandler<global::Calbelia.Harmony.Web.Library.Common.EventArgs<RemoteFirmware>>( RemoteUpdateManager_LatestFirmwareVersionCheckCompleted );
                    UIStateHelper.HideBusy();
                }
            }

        }

        /// <summary>
        /// Detaches itself first so that each request is answered once, then moves the decision
        /// onto the dispatcher thread.
        /// </summary>
        void RemoteUpdateManager_LatestFirmwareVersionCheckCompleted( object sender, global::Calbelia.Harmony.Web.Library.Common.EventArgs<RemoteFirmware> e )
        {
            RemoteUpdateManager.LatestFirmwareVersionChecked -= new EventHandler<global::Calbelia.Harmony.Web.Library.Common.EventArgs<RemoteFirmware>>( RemoteUpdateManager_LatestFirmwareVersionCheckCompleted );
            SmartDispatcher.BeginInvoke( () => { TriggerFirmwareUpdateIfNeeded(); } );
        }

        /// <summary>
        /// A non-null firmwareVersionOnServer value in global state is treated as an update being
        /// needed and leads to the firmware update view. A null value skips straight to the
        /// provisioning check.
        /// </summary>
        protected void TriggerFirmwareUpdateIfNeeded()
        {
            ClientSideLogger.Log( TargetOperation.ValidateHubFirmwareUpdate, UserEventType.Info, TargetType.RemoteFirmware, SubType.Error, new NameValuePair()
           {
               Name = "comment",
               Value = "ReplaceHubOverViewModel: TriggerFirmwareUpdateIfNeeded"
           } );
            if( GetStateValue<RemoteFirmware>( StateType.GlobalState, "/martiniWeb/firmwareVersionOnServer" ) != null )
            {
                NavigateToFirmwareUpdate();
            }
            else
            {
                CheckAlreadyProvisioned();
            }
        }

        /// <summary>
        /// Pending deferred actions are cancelled before leaving. The completion subscription is
        /// made through the dispatcher so that FirmwareUpdateOnlyCompleted can resume the chain
        /// when the update reports completion.
        /// </summary>
        private void NavigateToFirmwareUpdate()
        {
            DeferredExecutionManager.CancelAllDeferredActions();
            SmartDispatcher.BeginInvoke( () =>
            {
                Messenger.Subscribe<FirmwareUpdateOnlyCompletedMessage>( FirmwareUpdateOnlyCompleted );
            } );
            m_firmwareUpgradeDone = false;
            Navigate( "firmwareUpdate" );
        }

        /// <summary>
        /// Resumes the chain after a firmware-only update. It unsubscribes so that a later
        /// completion message does not run the provisioning check a second time.
        /// </summary>
        public void FirmwareUpdateOnlyCompleted( FirmwareUpdateOnlyCompletedMessage e )
        {
            m_firmwareUpgradeDone = true;
            Messenger.Unsubscribe<FirmwareUpdateOnlyCompletedMessage>( FirmwareUpdateOnlyCompleted );
            CheckAlreadyProvisioned(); 
        }

        /// <summary>
        /// Sets the checkforprovisioned flag, which the completion handler clears. The handler is
        /// removed before it is added, so repeated calls leave exactly one subscription. The
        /// top-most busy indicator is used only after a firmware update.
        /// </summary>
        private void CheckAlreadyProvisioned()
        {
            GlobalState.SetValue<bool>( "temp/checkforprovisioned", true );
            provisionController.GetProvisionInfoCompleted -= new EventHandler<DSOperationCompletedEventArgs>( provisionController_ProvisionCompleted );
            provisionController.GetProvisionInfoCompleted += new EventHandler<DSOperationCompletedEventArgs>(provisionController_ProvisionCompleted);
            if( m_firmwareUpgradeDone )
            {
                UIStateHelper.ShowTopMostBusy();
            }
            provisionController.ValidateProvisioning( RemoteCommunicator );
           
            
        }

        /// <summary>
        /// Provisioning is only logged here. Whether it blocks is decided later by NavigateFurther
        /// reading isprovisionedhub. The device info handler is attached before BeginGetDeviceInfo
        /// so that its completion is caught.
        /// </summary>
        void provisionController_ProvisionCompleted( object sender, DSOperationCompletedEventArgs e )
        {
            GlobalState.SetValue<bool>( "temp/checkforprovisioned", false );
            if( GlobalState.GetValue<bool>( "/martiniWeb/isprovisionedhub" ) )
            {
                ClientSideLogger.Log( TargetOperation.CheckIfHubIsPaired, UserEventType.Info, TargetType.Tasks, SubType.Error, new NameValuePair()
           {
               Name = "Comment",
               Value = "ReplaceHubOverviewViewModel: provisionController_ProvisionCompleted-> Already Provisioned"
           });
            }
            RemoteCommunicator.GetDeviceInfoCompleted += new EventHandler<DesktopServiceEventArgs>( RemoteCommunicator_GetDeviceInfoCompleted );
            RemoteCommunicator.BeginGetDeviceInfo();
        }

        /// <summary>
        /// Busy is hidden first on every outcome, and the handler detaches itself before inspecting
        /// results so that it runs once per request.
        /// </summary>
        void RemoteCommunicator_GetDeviceInfoCompleted( object sender, DesktopServiceEventArgs e )
        {
            UIStateHelper.HideBusy();
            if( m_firmwareUpgradeDone )
            {
                UIStateHelper.HideTopMostBusy();
            }
            RemoteCommunicator.GetDeviceInfoCompleted -= RemoteCommunicator_GetDeviceInfoCompleted;
            if( e.Error == null && RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null )
            {
                    // Supported pairings are read from the active unit's Response property after
                    // unsupported ones are filtered out.
                    List<Pairing> deviceList = ModelNameUtil.FilterOutUnsupportedPairings( RemoteCommunicator.ActiveUnit.Properties["Response"] );
                if( deviceList != null && deviceList.Count > 0 )
                {
                    // With one pairing whose DeviceIndex is "3", DeviceIndex becomes 3 and both
                    // slot strings stay "0", so unpairing will use 3. With several pairings, the
                    // slot strings are filled from the pairings whose EquadId converts to product
                    // identifier "99" or "98". int.Parse throws on a non-numeric EquadId.
                    if( deviceList.Count == 1 )
                    {
                        DeviceIndex = Convert.ToInt32( deviceList[0].DeviceIndex );
                    }
                    else if( deviceList.Count > 1 )
                    {
                        Pairing pair = deviceList.FirstOrDefault( d => ModelNameUtil.ConvertEquadIdToProductIdentifier( int.Parse( d.EquadId ) ) == "99" );
                        if( pair != null )
                        {
                            JRFSlottoUnpair = pair.DeviceIndex;
                        }
                        pair = deviceList.FirstOrDefault( d => ModelNameUtil.ConvertEquadIdToProductIdentifier( int.Parse( d.EquadId ) ) == "98" );
                        if( pair != null )
                        {
                            SpriteSlottoUnpair = pair.DeviceIndex;
                        }
                    }
                    // Any supported pairing marks the hub as paired and blocks navigation until
                    // the user decides.
                    GlobalState.SetValue<bool>( "temp/ispairedhub", true );
                    SmartDispatcher.BeginInvoke( () => NavigateFurther( true ) );
                }
                else
                {
                    // With no pairings, or an error, or no unit, NavigateFurther still blocks when
                    // the hub was found to be provisioned.
                    SmartDispatcher.BeginInvoke( () => NavigateFurther( false ) );
                }
              
            }
            else
            {
                SmartDispatcher.BeginInvoke( () => NavigateFurther( false ) );
            }
           
        }

        /// <summary>
        /// The block message appears when the caller asks for it or when the isprovisionedhub flag
        /// is set; otherwise the flow moves on to pairing.
        /// </summary>
        public void NavigateFurther( bool blockNavigation )
        {
            if( blockNavigation || GlobalState.GetValue<bool>( "/martiniWeb/isprovisionedhub" ) )
            {
                ShowBlockMessageForPairedHub = true;
            }
            else
            {
                Navigate( "next_PairControllerView" );
            }
        }

        /// <summary>
        /// Declining closes the message and leaves the flow through cancel.
        /// </summary>
        public void HandleBlockRMAFlowClick()
        {
            ShowBlockMessageForPairedHub = false;
            Navigate( "cancel" );

        }

        /// <summary>
        /// Accepting unpairs first only when a pairing was found. A hub that was merely provisioned
        /// goes straight to the pairing view.
        /// </summary>
        public void HandleAllowRMAFlowClick()
        {
            ShowBlockMessageForPairedHub = false;
            if( GlobalState.GetValue<bool>("temp/ispairedhub") )
                HandleUnPairHubRequest();
            else
                Navigate( "next_PairControllerView" );

        }

        /// <summary>
        /// RF hot mode is turned off for the unpair requests and turned back on in the final
        /// completion. When both slots were captured, the "99" slot is sent here and the "98" slot
        /// follows from the completion handler. Otherwise DeviceIndex is sent, and a pending "98"
        /// slot still follows. For example, slots "1" and "2" lead to unpairing 1, then 2, then
        /// navigation.
        /// </summary>
        private void HandleUnPairHubRequest()
        {
            ClientSideLogger.Log( TargetOperation.UnPairHub, UserEventType.Info, TargetType.Tasks, SubType.Error, new NameValuePair()
            {
                Name = "Comment",
            Value = "ReplaceHubOverviewViewModel: HandleAllowRMAFlowClick() -> HandleUnPairHubRequest"}
           );
            try
            {
                hBusCommunicator = new HBusCommunicator( RemoteCommunicator );
                hBusCommunicator.IsRFHotMode = false;
                hBusCommunicator.OnInitiateRFUnPairingCompleted += new EventHandler<JsonAbstractPostResponseEventArgs>(OnInitiateRFUnPairingCompleted);
                if (JRFSlottoUnpair != "0" && SpriteSlottoUnpair != "0")
                {
                    hBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(JRFSlottoUnpair), "99");
                    JRFSlottoUnpair = "0";
                }
                else
                {
                    hBusCommunicator.InitiateRFUnPairing(DeviceIndex,"99");
                }
                
            }
            catch( System.Exception exception )
            {
                ClientSideLogger.Log( TargetOperation.UnPairHub, UserEventType.Info, TargetType.Tasks, SubType.Error, new NameValuePair()
               {
                   Name = "Comment",
                   Value = "ReplaceHubOverviewViewModel: HandleAllowRMAFlowClick() -> RFUnPairing"
               },
                new NameValuePair()
                {
                    Name = "IsRemoteConnected",
                    Value = (RemoteCommunicator.ActiveUnit != null ? "true" : "false")
                }
               , new NameValuePair()
               {
                   Name = "Exception",
                   Value = exception.Message
               }
               , new NameValuePair()
               {
                   Name = "Stack Trace",
                   Value = exception.StackTrace
               } );
                // On failure the completion handler is detached, so no continuation runs and the
                // user stays on this screen.
                HBusCommunicator.OnInitiateRFUnPairingCompleted -= new EventHandler<JsonAbstractPostResponseEventArgs>( OnInitiateRFUnPairingCompleted );
            }
        }

        /// <summary>
        /// Each completion detaches the handler. A pending sprite slot is then sent, with the
        /// handler reattached and the slot reset to "0", so the next completion finishes the chain.
        /// Only the last response's ErrorCode is checked: 200 with a unit still attached navigates
        /// on, and anything else is logged without a message to the user.
        /// </summary>
        private void OnInitiateRFUnPairingCompleted( object sender, JsonAbstractPostResponseEventArgs e )
        {
            HBusCommunicator.OnInitiateRFUnPairingCompleted -= OnInitiateRFUnPairingCompleted;
            if (SpriteSlottoUnpair != "0")
            {
                hBusCommunicator.OnInitiateRFUnPairingCompleted += new EventHandler<JsonAbstractPostResponseEventArgs>(OnInitiateRFUnPairingCompleted);
                hBusCommunicator.InitiateRFUnPairing(Convert.ToInt32(SpriteSlottoUnpair), "99");
                SpriteSlottoUnpair = "0";
            }
            else
            {
                hBusCommunicator.IsRFHotMode = true;
                if (e.ErrorCode == 200 && RemoteCommunicator.ActiveUnit != null)
                {
                    ClientSideLogger.Log(TargetOperation.ReplaceHub, UserEventType.Info, TargetType.Tasks, SubType.Success, new NameValuePair()
                    {
                        Name = "Comment",
                        Value = "ReplaceHubOverviewViewModel: HandleAllowRMAFlowClick() : OnInitiateRFUnPairingCompleted"
                    });
                    Navigate("next_PairControllerView");
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.InitiateRFPairing, UserEventType.Info, TargetType.RemoteFirmware, SubType.Error, new NameValuePair()
                    {
                        Name = "comment",
                        Value = "ReplaceHubOverviewViewModel: HandleAllowRMAFlowClick(): Initiate RF UnPairing Failed"
                    });
                }
            }
        }



        #endregion
    }
}
