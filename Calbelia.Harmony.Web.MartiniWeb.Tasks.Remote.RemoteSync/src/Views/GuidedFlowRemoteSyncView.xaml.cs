/*
 * Runs the sync step of a guided remote setup flow and picks one of three layouts when it is
 * built. The RF remote layout is used when an Ultimate, Extender or Touch/Ultimate One upgrade
 * flow is active, the hub layout when the product has the hub capability, and the standard remote
 * layout otherwise. Every method repeats the same three-way test, with the touch-plus flag checked
 * first, to pick which guided control and which sync control model it talks to. Guided controls
 * report their result as a string through OperationComplete, and this view turns it into
 * navigation, a cancel confirmation, or a completion delayed by a one-shot timer. Desktop service
 * errors from the sync model open an alert popup. Failed content downloads are instead thrown as
 * keep-alive application exceptions, and the later dialog-closed message releases the model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class GuidedFlowRemoteSyncView : View
    {
        /// <summary>
        /// One-shot delay between a SyncComplete report and navigation; it is started in
        /// GuidedControl_OperationComplete and stopped on its first tick.
        /// </summary>
        private DispatcherTimer m_DelayCompleteTimer;
        /// <summary>
        /// Set once in the constructor and never recomputed, while the hub capability is queried
        /// again on each call; this flag is always tested first, so it decides the layout even on a
        /// hub product.
        /// </summary>
        private bool m_IsHarmonyTouchPlusConnected;

        public GuidedFlowRemoteSyncView()
        {
            InitializeComponent();

            // Any one of the three flows is enough to select the RF remote layout.
            m_IsHarmonyTouchPlusConnected = GlobalState.IsHarmonyUltimateConfiguration || GlobalState.IsHarmonyExtenderConfiguration || GlobalState.IsTouchOrUltimateOneUpgradeFlow;
            if (m_IsHarmonyTouchPlusConnected)
            {
                // RFRemoteGuidedControl is left as the markup sets it, so it is the guided control
                // for this layout.
                this.GuidedControl.Visibility = System.Windows.Visibility.Collapsed;
                this.HubGuidedControl.Visibility = System.Windows.Visibility.Collapsed; 
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.IsHubConfiguration, false))
            {
                // Hub layout: only HubGuidedControl is made visible here.
                this.GuidedControl.Visibility = System.Windows.Visibility.Collapsed;
                this.RFRemoteGuidedControl.Visibility = System.Windows.Visibility.Collapsed;
                this.HubGuidedControl.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // GuidedControl is left as the markup sets it, which makes it the guided control
                // for the standard layout.
                this.RFRemoteGuidedControl.Visibility = System.Windows.Visibility.Collapsed;
                this.HubGuidedControl.Visibility = System.Windows.Visibility.Collapsed;
            }            

            // SetupViewModel does nothing while ViewModel is null; InitializeProgrammaticComponent
            // calls it again after it creates the page model.
            this.SetupViewModel();
            
            m_DelayCompleteTimer = new DispatcherTimer();
            // TimeSpan takes days, hours, minutes, seconds and milliseconds, so the delay is 1750
            // ms, which is 1.75 seconds.
            m_DelayCompleteTimer.Interval = new TimeSpan(0, 0, 0, 0, 1750);
            // DispatcherTimer raises Tick on the dispatcher thread, so the handler can touch
            // controls and navigate directly.
            m_DelayCompleteTimer.Tick += new EventHandler(m_DelayCompleteTimer_Tick);           
        }

        void m_DelayCompleteTimer_Tick(object sender, EventArgs e)
        {          
            // Stopping first makes each Start produce exactly one navigation; a running
            // DispatcherTimer keeps ticking, so NavigateSyncComplete would otherwise repeat every
            // 1.75 seconds.
            m_DelayCompleteTimer.Stop();
            var isGuidedFlow = false;
            if (m_IsHarmonyTouchPlusConnected)
            {
                isGuidedFlow = ((RemoteSyncUserControlModel)RFRemoteSyncUserControl.ViewModel).IsFirstRemoteGuidedFlow;
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.IsHubConfiguration, false))
            {
                isGuidedFlow = ((RemoteSyncUserControlModel)HubSyncUserControl.ViewModel).IsFirstRemoteGuidedFlow;
            }
            else
            {
                isGuidedFlow = ((RemoteSyncUserControlModel)RemoteSyncUserControl.ViewModel).IsGuidedFlow;
            }

            // Reached only through the timer, that is, after a SyncComplete report; a Next report
            // navigates at once instead.
            NavigateSyncComplete();            
        }

        protected void InitializeProgrammaticComponent()
        {
            // The page model is created before the sync control, so SetupViewModel, called last,
            // finds a non-null ViewModel and can link the two.
            this.ViewModel = new GuidedFlowRemoteSyncViewModel();

            // Only the sync control that matches the layout is created, and the other two fields
            // are not assigned here, so every later branch must use this same test to reach the
            // one that exists.
            if (m_IsHarmonyTouchPlusConnected)
            {
                RFRemoteSyncUserControl = new RFRemoteSyncUserControl();
                RFRemoteSyncUserControl.ViewModel = new RemoteSyncUserControlModel(); 
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.IsHubConfiguration, false))
            {
                HubSyncUserControl = new HubSyncUserControl();
                HubSyncUserControl.ViewModel = new RemoteSyncUserControlModel(); 
            }
            else
            {
                RemoteSyncUserControl = new RemoteSyncUserControl();
                RemoteSyncUserControl.ViewModel = new RemoteSyncUserControlModel();
            }

            // Created here so that the Cancel report can open its confirmation dialog.
            this.CancelConfirmControl = new CancelConfirmationControl();
            this.SetupViewModel();
        }     

        public override void Activate(bool activate)
        {
            // The open alert is closed on both activation and deactivation, so a popup from an
            // earlier visit is not shown again.
            base.Activate(activate);
            this.AlertPopupControl.CloseDialog();

            // The handler is attached on activate and detached on deactivate. Calls must
            // alternate, because two activations in a row would attach it twice, and each report
            // would then be handled twice.
            if (activate)
            {
                if (m_IsHarmonyTouchPlusConnected)
                {
                    this.RFRemoteGuidedControl.OperationComplete += new EventHandler<Library.Common.EventArgs<string>>(this.GuidedControl_OperationComplete); 
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.IsHubConfiguration, false))
                {
                    this.HubGuidedControl.OperationComplete += new EventHandler<Library.Common.EventArgs<string>>(this.GuidedControl_OperationComplete); 
                }
                else
                {
                    this.GuidedControl.OperationComplete += new EventHandler<Library.Common.EventArgs<string>>(this.GuidedControl_OperationComplete);
                }
            }
            else
            {
                if (m_IsHarmonyTouchPlusConnected)
                {
                    // A new delegate still removes the earlier one, because delegate equality
                    // compares the target and the method.
                    this.RFRemoteGuidedControl.OperationComplete -= new EventHandler<Library.Common.EventArgs<string>>(this.GuidedControl_OperationComplete); 
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.IsHubConfiguration, false))
                {
                    this.HubGuidedControl.OperationComplete -= new EventHandler<Library.Common.EventArgs<string>>(this.GuidedControl_OperationComplete); 
                }
                else
                {
                    this.GuidedControl.OperationComplete -= new EventHandler<Library.Common.EventArgs<string>>(this.GuidedControl_OperationComplete);
                }
            }
        }

        protected void SetupViewModel()
        {
            // Links the page model to the sync model of the active layout and listens for its
            // desktop service errors; nothing happens until ViewModel exists.
            if (this.ViewModel != null)
            {
                if (m_IsHarmonyTouchPlusConnected)
                {
                    ((GuidedFlowRemoteSyncViewModel)this.ViewModel).RemoteSyncUserControlModel = RFRemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel;
                    (RFRemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel).OnDesktopServicesError += new EventHandler<Library.Common.EventArgs<DsErrorDescription>>(GuidedFlowRemoteSyncView_OnDesktopServicesError); 
                }
                else if (GlobalState.Product.HasCapability(SupportedCapability.IsHubConfiguration, false))
                {
                    ((GuidedFlowRemoteSyncViewModel)this.ViewModel).RemoteSyncUserControlModel = HubSyncUserControl.ViewModel as RemoteSyncUserControlModel;
                    (HubSyncUserControl.ViewModel as RemoteSyncUserControlModel).OnDesktopServicesError += new EventHandler<Library.Common.EventArgs<DsErrorDescription>>(GuidedFlowRemoteSyncView_OnDesktopServicesError); 
                }
                else
                {
                    ((GuidedFlowRemoteSyncViewModel)this.ViewModel).RemoteSyncUserControlModel = RemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel;
                    (RemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel).OnDesktopServicesError += new EventHandler<Library.Common.EventArgs<DsErrorDescription>>(this.GuidedFlowRemoteSyncView_OnDesktopServicesError);
                }
            }
        }

        void GuidedFlowRemoteSyncView_OnDesktopServicesError(object sender, Library.Common.EventArgs<DsErrorDescription> e)
        {
            // An error with no first line is ignored entirely, with no popup and no download
            // checks.
            if (e.Value != null && !string.IsNullOrEmpty(e.Value.Line1))
            {
                // On this product the RF sync model is read whatever the layout is. Once the
                // touch-plus sync has completed, the first line and the popup header are replaced
                // with the hub communication texts.
                if (GlobalState.Product.HasCapability(SupportedCapability.IsMollyFolsomProduct, false))
                {
                    var rsuci = this.RFRemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel;

                    if (rsuci.HarmonyTouchPlusSyncCompleted)
                    {
                        e.Value.Line1 = Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.HubCommunicationLine1;
                        this.AlertPopupControl.HeaderText = Tasks_Remote_RemoteSync_GuidedFlowRemoteSyncView.HubCommunicationHeader;
                    }
                }


                // A Communication key skips the download checks and goes straight to the popup
                // with the description, which may have been rewritten above.
                if (e.Value.DsErrorKey!=null && e.Value.DsErrorKey.Equals("Communication"))
                {
                    this.AlertPopupContent.ErrorDescription = e.Value;
                    this.AlertPopupControl.OpenDialog();                            
                }
                else
                {
                    // The sync model is reached through the page model, which SetupViewModel set
                    // to the control model of the active layout.
                    var _vm = ((GuidedFlowRemoteSyncViewModel)this.ViewModel).RemoteSyncUserControlModel as RemoteSyncUserControlModel;
                    if (_vm.DownloadContentDetailList != null)
                    {
                        #region BONAIRE_UA_FIX
                        // Checks run in a fixed order (UA, AD, AOD, then remote firmware), and the
                        // first failed entry throws, so only one error code is reported. Example:
                        // if UA and AOD are both in Error, only UAFailed is thrown.
                        if (_vm.DownloadContentDetailList.FirstOrDefault(dc => dc.ContentType == ContentType.UA && dc.DownloadContentStatus == DownloadContentStatus.Error) != null)
                        {
                            // Stays true until HandleExceptionDialogClosedMessage clears it after
                            // the exception dialog closes.
                            _vm.BlockDeactivation = true;
                            //for this dialog user need to click on view details. so keepalive is true because of we dont want user to close this dialog.
                            Calbelia.Harmony.Web.Library.Common.Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                            // The throw leaves this handler, so the alert popup below is not
                            // opened, and the exception propagates to whatever raised
                            // OnDesktopServicesError.
                            throw new ApplicationException()
                            {
                                ErrorCode = CustomErrorCodes.UAFailed,
                                UIKeepAlive = true
                            };
                        }

                        if (_vm.DownloadContentDetailList.FirstOrDefault(dc => dc.ContentType == ContentType.AD && dc.DownloadContentStatus == DownloadContentStatus.Error) != null)
                        {
                            _vm.BlockDeactivation = true;
                            //for this dialog user need to click on view details. so keepalive is true because of we dont want user to close this dialog.
                            Calbelia.Harmony.Web.Library.Common.Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                            throw new ApplicationException()
                            {
                                ErrorCode = CustomErrorCodes.ADFailed,
                                UIKeepAlive = true
                            };
                        }
                        if (_vm.DownloadContentDetailList.FirstOrDefault(dc => dc.ContentType == ContentType.AOD && dc.DownloadContentStatus == DownloadContentStatus.Error) != null)
                        {
                            _vm.BlockDeactivation = true;
                            //for this dialog user need to click on view details. so keepalive is true because of we dont want user to close this dialog.
                            Calbelia.Harmony.Web.Library.Common.Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                            throw new ApplicationException()
                            {
                                ErrorCode = CustomErrorCodes.AODFailed,
                                UIKeepAlive = true
                            };
                        } 
                        #endregion
                        #region BONAIRE MYHARMONY FIX
                        // Remote firmware failures are checked only for touch-plus remotes.
                        if (GlobalState.IsHarmonyTouchPlus())
                        {
                            // Set for every non-communication error on a touch-plus remote, even
                            // when no firmware download failed.
                            GlobalState.SetValue<bool>("/martiniweb/readremotelogs", true);
                            if (_vm.DownloadContentDetailList.FirstOrDefault(dc => dc.ContentType == ContentType.RemoteFirmwareDownload && dc.DownloadContentStatus == DownloadContentStatus.Error) != null)
                            {
                                _vm.BlockDeactivation = true;
                                //for this dialog user need to click on view details. so keepalive is true because of we dont want user to close this dialog.
                                Calbelia.Harmony.Web.Library.Common.Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                                throw new ApplicationException()
                                {
                                    ErrorCode = CustomErrorCodes.RemoteFirmwareDownloadFailed,
                                    UIKeepAlive = true
                                };
                            }
                        }
                        #endregion
                    }
                    // Reached when no failed download matched or the list is null; the popup's OK
                    // handler then notifies the sync model.
                    this.AlertPopupContent.ErrorDescription = e.Value;
                    this.AlertPopupControl.OpenDialog();
                }
            }
        }

        public void HandleExceptionDialogClosedMessage(ExceptionDialogClosedMessage obj)
        {
            // Unsubscribing first makes this handler run once per thrown download failure; each
            // throw subscribes it again.
            Calbelia.Harmony.Web.Library.Common.Messenger.Unsubscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
            // The pattern match skips the reset when the page model holds no
            // RemoteSyncUserControlModel.
            if (((GuidedFlowRemoteSyncViewModel)this.ViewModel).RemoteSyncUserControlModel is RemoteSyncUserControlModel _vm)
            {
                _vm.BlockDeactivation = false;
            }            
            // Then does the same as pressing OK on the alert popup, but leaves AlertPopupControl
            // as it is.
            if (m_IsHarmonyTouchPlusConnected)
            {
                (RFRemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel).OnAlertPopupOKClicked();
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.IsHubConfiguration, false))
            {
                (HubSyncUserControl.ViewModel as RemoteSyncUserControlModel).OnAlertPopupOKClicked();
            }
            else
            {
                (RemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel).OnAlertPopupOKClicked();
            }
        }

        protected void GuidedControl_OperationComplete(object sender, Library.Common.EventArgs<string> e)
        {
            // The value is compared exactly, spelling included, so "ComplationError" must be sent
            // in that form; any other value is ignored.
            switch (e.Value)
            {
                case "Cancel":
                    this.CancelConfirmControl.OpenConfirmationDialog();
                    break;
                case "Back":
                    // The Back target depends on the active remote model: Harmony 300 or 200 goes
                    // to "preprevious", Molson or 800 goes to "previous", and any other model, or
                    // no active remote at all, goes to "cancelSync".
                    if (GlobalState.ActiveRemote != null)
                    {
                        if (GlobalState.IsActiveRemoteHarmony300() || GlobalState.IsActiveRemoteHarmony200() )
                        {
                            this.Navigate("preprevious");
                        }
                        else if (GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmony800())
                        {
                            this.Navigate("previous");
                        }
                        else
                        {
                            this.Navigate("cancelSync");
                        }
                    }
                    else
                    {
                        // Unlike NavigateCancel, Back does not write "cancel" to temp/syncstate.
                        this.Navigate("cancelSync");
                    }
                    break;
                // The button mapping is updated at once, but navigation waits 1.75 seconds for the
                // timer tick.
                case "SyncComplete":                    
                    ((GuidedFlowRemoteSyncViewModel)this.ViewModel).UpdateButtonMappingForDevices();
                    m_DelayCompleteTimer.Start();
                    break;
                case "ComplationError":
                    // Treated like a confirmed cancel: the state is recorded as "cancel" and the
                    // flow leaves by cancelSync.
                    NavigateCancel();
                    break;
                case "Next":
                    // Skips both the button mapping update and the delay.
                    NavigateSyncComplete();
                    break;
                default:
                    break;
            }            
        }

        protected void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
            // Hides the confirmation and stays on the sync step.
            this.CancelConfirmControl.Visibility = Visibility.Collapsed;
        }

        protected void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            // Confirmation leads to the same exit as a ComplationError report.
            NavigateCancel();
        }

        private void NavigateSyncComplete()
        {
            // Written before any branch, so every completion path records "done"; NavigateCancel
            // writes "cancel" to the same key.
            this.ViewModel.State.Task.SetState<string>("temp/syncstate", "done");
            // Sync Repair flow
            var isSyncRepairFlow = GlobalState.GetValue<bool>("martiniWeb/IsSyncRepairFlow");
            // The repair flag is read and then cleared before the chain, so it is used up even
            // when an earlier branch wins. Example: with Cosmo upgrade and repair both true, both
            // flags are cleared and navigation goes to syncComplete with rollback set.
            GlobalState.SetValue<bool>("martiniWeb/IsSyncRepairFlow", false);
            // Branches are tested in order and the first true one picks the target; the four
            // upgrade or removal flows also set RollbackToGalleryAfterSync, and the later branches
            // do not.
            if (GlobalState.GetValue<bool>("martiniWeb/IsCosmoUpgradeFlow"))
            {
                // The Cosmo upgrade flag is cleared only when it was set.
                GlobalState.SetValue<bool>("martiniWeb/IsCosmoUpgradeFlow", false);
                GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = true;
                this.Navigate("syncComplete");
            }
            else if (GlobalState.IsUpgradedRemoveHubFlow)
            {
                GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = true;
                this.Navigate("remoteReadyToUseAfterHubOrRemoteRemovalView");
            }
            else if (GlobalState.IsUpgradedRemoveRemoteFlow)
            {
                GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = true;
                this.Navigate("hubReadyToUseAfterCleaningView");
            }
            else if (GlobalState.IsTouchOrUltimateOneUpgradeFlow)
            {
                GlobalState.ActiveRemoteStateInfo.RollbackToGalleryAfterSync = true;
                this.Navigate("remoteReadyToUseView");
            }
            else if (isSyncRepairFlow)
            {
               this.Navigate("syncComplete");
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.IsMollyFolsomProduct, false) && GlobalState.Product.HasCapability(SupportedCapability.IsMyharmonyCapable,false))
            {
                this.Navigate("remotehubsynccomplete");
            }
            else
            {
                this.Navigate("syncComplete");
            }
            // Read after navigation from the sync model of the active layout; a model of another
            // type counts as not failed.
            var syncFailed = false;
            if (m_IsHarmonyTouchPlusConnected)
            {
                syncFailed = RFRemoteSyncUserControl.ViewModel is RemoteSyncUserControlModel && (RFRemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel).IsSyncFailed;
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.IsHubConfiguration, false))
            {
                // Only the hub layout passes the result on, as isFinishRequired on the page model
                // in DataContext.
                syncFailed = HubSyncUserControl.ViewModel is RemoteSyncUserControlModel && (HubSyncUserControl.ViewModel as RemoteSyncUserControlModel).IsSyncFailed;
                (this.DataContext as GuidedFlowRemoteSyncViewModel).isFinishRequired = syncFailed;
            }
            else
            {
                syncFailed = RemoteSyncUserControl.ViewModel is RemoteSyncUserControlModel && (RemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel).IsSyncFailed;
            }            
        }

        private void NavigateCancel()
        {
            // Records "cancel" in task state before leaving, on the same key that a completion
            // sets to "done".
            this.ViewModel.State.Task.SetState<string>("temp/syncstate", "cancel");
            this.Navigate("cancelSync");
        }

        private void AlertPopupContent_OnOk(object sender, EventArgs e)
        {
            // Tells the sync model of the active layout that OK was pressed, then closes the
            // popup.
            if (m_IsHarmonyTouchPlusConnected)
            {
                (RFRemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel).OnAlertPopupOKClicked();
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.IsHubConfiguration, false))
            {
                (HubSyncUserControl.ViewModel as RemoteSyncUserControlModel).OnAlertPopupOKClicked();
            }
            else
            {
                (RemoteSyncUserControl.ViewModel as RemoteSyncUserControlModel).OnAlertPopupOKClicked();
            }
            this.AlertPopupControl.CloseDialog();
        }

        private void AlertPopupContent_OnYes(object sender, EventArgs e)
        {
            // Yes only closes the popup, while No also leaves the flow.
            this.AlertPopupControl.CloseDialog();
        }

        private void AlertPopupContent_OnNo(object sender, EventArgs e)
        {
            this.AlertPopupControl.CloseDialog();
            // Leaves by cancelSync without writing temp/syncstate, unlike NavigateCancel.
            this.Navigate("cancelSync");
        }
    }
}
