/*
 * Backs the dashboard screen as a bindable view model. Most members are properties whose setters
 * store a value and raise a change notification named after the property, so the view's bindings
 * refresh when any of them is assigned. A few read-only properties are computed from GlobalState
 * or from the connected unit on every read, and two helpers, HBusCommunicator and
 * RemoteUpdateManager, are built on first read from the injected services. The device setup help
 * dialog is driven from HandleNextButtonClicked, which branches on the selected device's setup
 * state and either fetches features, starts the fix-device or add-device flow, or closes the
 * dialog through CloseDeviceSetupHelpView.
 */
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Common;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.RemoteManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Models;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Ninject.Core;
using System;
using System.Collections.ObjectModel;
using System.Net;
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class DashBoardViewModel : ViewModel
    {
        /// <summary>
        /// Raised by the IsPanelBlock setter on every assignment, even when the value does not
        /// change, with this view model as sender and a new empty EventArgs.
        /// </summary>
        public event EventHandler BusyAnimationEvent;
        private bool m_CurrentSyncRequiredValue;
        /// <summary>
        /// To track whether DS needs to be checked for conflict or not.
        /// Set to false after successfully comparring Ds with RemoteState.
        /// </summary>
        private bool m_ValidateSyncConflict;
        /// <summary>
        /// To track whether to unhook or hook DS events on entering into active mode of operation.
        /// </summary>
        private bool m_UnHookInActiveModeDSEvents;


        /// <summary>
        /// The RemoteUpdateManager property neither reads nor writes this field; its lazy getter
        /// caches into m_RemoteUpdateManager.
        /// </summary>
        private RemoteUpdateManager remoteUpdateManger;

        private const String IS_WIFI_ENABLED = "IsWiFiEnabled";
        private const String WasThereA312PopUpFlowBefore = "WasThereA312PopUpFlowBefore";
        private int spriteSlotToUnpair;
        private int jrfSlotToUnpair;
        private int slotToUnpair;
        /// <summary>
        /// Ninject fills these [Inject] properties after the object is constructed, so a
        /// constructor sees them as null. RemoteManager and WebRemoteManager share one interface
        /// type and are injected separately, as are UserAccountDirector and WebUserAccountDirector.
        /// </summary>
        [Inject]
        public IWebRemoteManager RemoteManager { get; set; }
        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }
        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        [Inject]
        public IWebSecurityDirector SecurityDirector { get; set; }
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }
        [Inject]
        public IWebAccountManager AccountManager { get; set; }
        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }
        [Inject]
        public IPushServerCommunicator PushServerCommunicator { get; set; }
        [Inject]
        public LoginController LoginController { get; set; }
        [Inject]
        public IWebCompileManager WebCompileManager { get; set; }
        [Inject]
        public DSController DSController { get; set; }
        [Inject]
        public IWebUserFeatureManager FeatureManager { get; set; }
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }
        [Inject]
        public IWebProductManager ProductManager { get; set; }
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        private ProvisionController provisionController;
        /// <summary>
        /// HandleNextButtonClicked branches on this device's SetupState, and DeviceInformation
        /// formats its Name; while it is null, DeviceInformation is empty and the Next handler
        /// takes none of its device branches.
        /// </summary>
        private Device SelectedDevice;
        private GlobalRemote globalRemote;

        private const string IS_CANCELLED = "Cancelled";
        private const string SUS_PREVIEW_STREAM = "preview";
        private const string SUS_PREVIEW_SITE_STREAM = "previewsite";
        private RemoteUpdateManager m_RemoteUpdateManager;
        private GetCustomerSupportPolicyByAccountIdResponse m_customerSupportPolicy;
        private DiscontinuedProduct m_discontinuedProduct;
        private bool m_IsPanelBlock;
        private bool m_ShowFirmwareUpgradeAvailable;
        private bool m_Show312FirmwareUpdateAvailable;
        private bool m_ShowDeviceOverlayForTempleton;

        /// <summary>
        /// Assigning this always raises both the IsPanelBlock notification and BusyAnimationEvent,
        /// so setting the same value twice still fires the event twice.
        /// </summary>
        public bool IsPanelBlock
        {
            get
            {
                return this.m_IsPanelBlock;
            }
            set
            {

                this.m_IsPanelBlock = value;
                this.RaisePropertyChanged("IsPanelBlock");
                // The event field is null while nothing is subscribed, so the check keeps the
                // setter from throwing in that case.
                if (this.BusyAnimationEvent != null)
                {
                    this.BusyAnimationEvent(this, new EventArgs());
                }

            }
        }
        public bool ShowFirmwareUpgradeAvailable
        {
            get
            {
                return this.m_ShowFirmwareUpgradeAvailable;
            }
            set
            {
                this.m_ShowFirmwareUpgradeAvailable = value;
                this.RaisePropertyChanged("ShowFirmwareUpgradeAvailable");
            }
        }
        public bool Show312FirmwareUpdateAvailable
        {
            get
            {
                return this.m_Show312FirmwareUpdateAvailable;
            }
            set
            {
                this.m_Show312FirmwareUpdateAvailable = value;
                this.RaisePropertyChanged("Show312FirmwareUpdateAvailable");
            }
        }
        public bool ShowDeviceOverlayForTempleton
        {
            get
            {
                return m_ShowDeviceOverlayForTempleton;
            }
            set
            {
                m_ShowDeviceOverlayForTempleton = value;
                this.RaisePropertyChanged("ShowDeviceOverlayForTempleton");
            }
        }

        private bool m_IsHitTestVisible;
        public bool IsHitTestVisible
        {
            get { return m_IsHitTestVisible; }
            set
            {
                m_IsHitTestVisible = value;

                RaisePropertyChanged("IsHitTestVisible");
            }
        }

        /// <summary>
        /// True only when the sync conflict check view is open and the remote warning popup is
        /// closed; for example, open view with the warning shown gives false. Both source setters
        /// raise this name, so the binding refreshes when either of them changes.
        /// </summary>
        public bool OpenSyncConflictView
        {
            get
            {
                return IsSyncConflictCheckViewOpen && !IsRemoteWarningPopupOpen;
            }
        }

        /// <summary>
        /// Raises no notification of its own. Its value is copied into the request published when
        /// IsSyncConflictCheckViewOpen becomes true, so it must be set before that view is opened.
        /// </summary>
        public bool SyncConflictBlockerMode { get; set; }

        private bool m_IsSyncConflictCheckViewOpen;
        public bool IsSyncConflictCheckViewOpen
        {
            get { return this.m_IsSyncConflictCheckViewOpen; }
            set
            {
                this.m_IsSyncConflictCheckViewOpen = value;
                RaisePropertyChanged("IsSyncConflictCheckViewOpen");
                RaisePropertyChanged("OpenSyncConflictView");
                // Only a true assignment publishes the request, and the setter does not compare
                // with the old value, so assigning true again publishes a second request.
                if (value == true)
                {
                    Messenger.Publish(new InitiateSyncConflictCheckRequest() { BlockerMode = SyncConflictBlockerMode });
                }
            }
        }

        /// <summary>
        /// Stored on GlobalState.ActiveRemoteStateInfo rather than in this view model, so the flag
        /// belongs to the active remote's state and is seen by any other code that reads it there.
        /// </summary>
        public bool IsSyncConflictCancelled
        {
            get { return GlobalState.ActiveRemoteStateInfo.SyncConflictCancelled; }
            set
            {
                GlobalState.ActiveRemoteStateInfo.SyncConflictCancelled = value;
                RaisePropertyChanged("IsSyncConflictCancelled");
            }
        }

        private string m_ActivitiesListString;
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

        private string m_WrongTouchConnectedErrorPopupInfo;
        public string WrongTouchConnectedErrorPopupInfo
        {
            get
            {
                return m_WrongTouchConnectedErrorPopupInfo;
            }
            set
            {
                m_WrongTouchConnectedErrorPopupInfo = value;
                RaisePropertyChanged("WrongTouchConnectedErrorPopupInfo");
            }
        }

        private bool IsRemoteConnected
        {
            get
            {
                return RemoteCommunicator != null && RemoteCommunicator.ActiveUnit != null;
            }
        }

        /// <summary>
        /// False whenever IsRemoteConnected is false, so ActiveUnit is never read while it is null.
        /// </summary>
        private bool IsMatchingRemoteModelConnected
        {
            get
            {
                if (IsRemoteConnected)
                {
                    // Converts the active remote's SkinId to its text and compares it with string
                    // equality. For example, a SkinId of 123 matches only when ActiveUnit.Skin is
                    // exactly "123"; " 123" or a differently cased value does not match.
                    return GlobalState.ActiveRemote.SkinId.ToString().Equals(RemoteCommunicator.ActiveUnit.Skin);
                }
                return false;
            }
        }

        private string m_RemoteNameTitle;

        public string RemoteNameTitle
        {
            get
            {
                return m_RemoteNameTitle;
            }
            set
            {
                m_RemoteNameTitle = value;
                RaisePropertyChanged("RemoteNameTitle");
            }
        }

        /// <summary>
        /// Public field: code that assigns it directly bypasses the MenuItems setter and raises no
        /// change notification.
        /// </summary>
        public ObservableCollection<DashboardMenuItem> m_MenuItems;

        public ObservableCollection<DashboardMenuItem> MenuItems
        {
            get { return m_MenuItems; }
            set
            {
                m_MenuItems = value;
                RaisePropertyChanged("MenuItems");
            }
        }

        private string m_RowHeight;

        public string RowHeight
        {
            get
            {
                return m_RowHeight;
            }
            set
            {
                m_RowHeight = value;
                RaisePropertyChanged("RowHeight");
            }
        }

        private bool m_IsRemoteWarningPopupOpen;
        /// <summary>
        /// Raises a notification only on a real change, and it raises OpenSyncConflictView, the
        /// property derived from this one, rather than its own name.
        /// </summary>
        public bool IsRemoteWarningPopupOpen
        {
            get
            {
                return m_IsRemoteWarningPopupOpen;
            }
            set
            {
                if (value != m_IsRemoteWarningPopupOpen)
                {
                    m_IsRemoteWarningPopupOpen = value;
                    RaisePropertyChanged("OpenSyncConflictView");
                }
            }
        }

        private bool m_IsRMAMugUpgrade;
        /// <summary>
        /// Unlike most setters here, it skips the notification when the new value equals the
        /// current one.
        /// </summary>
        public bool IsRMAMugUpgrade
        {
            get
            {
                return m_IsRMAMugUpgrade;
            }
            set
            {
                if (value != m_IsRMAMugUpgrade)
                {
                    m_IsRMAMugUpgrade = value;
                    RaisePropertyChanged("IsRMAMugUpgrade");
                }
            }
        }

        private bool m_NextButtonState;
        public bool NextButtonState
        {
            get
            {
                return m_NextButtonState;
            }
            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged("NextButtonState");
            }
        }

        private string m_NextButtonContent;
        public string NextButtonContent
        {
            get { return m_NextButtonContent; }
            set
            {
                m_NextButtonContent = value;
                RaisePropertyChanged("NextButtonContent");
            }
        }

        private string m_HubSyncConfirmationImage;

        public string HubSyncConfirmationImage
        {
            get { return m_HubSyncConfirmationImage; }
            set
            {
                m_HubSyncConfirmationImage = value;
                RaisePropertyChanged("HubSyncConfirmationImage");
            }
        }

        private string m_CrossImage;

        public string CrossImage
        {
            get { return m_CrossImage; }
            set
            {
                m_CrossImage = value;
                RaisePropertyChanged("CrossImage");
            }
        }

        private bool m_IsOverlayRequired;

        /// <summary>
        /// After its own notification, it also triggers a deferred refresh of IsViewOpen through
        /// OnOverlayRequiredStateChanged.
        /// </summary>
        public bool IsOverlayRequired
        {
            get { return m_IsOverlayRequired; }
            set
            {
                m_IsOverlayRequired = value;
                RaisePropertyChanged("IsOverlayRequired");
                OnOverlayRequiredStateChanged();
            }
        }

        /// <summary>
        /// The IsViewOpen notification is handed to SmartDispatcher.BeginInvoke rather than raised
        /// inline inside the IsOverlayRequired setter.
        /// </summary>
        private void OnOverlayRequiredStateChanged()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                RaisePropertyChanged("IsViewOpen");
            });
        }

        private string m_OverlayImage;

        public string OverlayImage
        {
            get { return m_OverlayImage; }
            set
            {
                m_OverlayImage = value;
                RaisePropertyChanged("OverlayImage");
            }
        }

        private string m_OverlayText;

        public string OverlayText
        {
            get { return m_OverlayText; }
            set
            {
                m_OverlayText = value;
                RaisePropertyChanged("OverlayText");
            }
        }

        private string m_OverlayTextMargin;
        public string OverlayTextMargin
        {
            get { return m_OverlayTextMargin; }
            set
            {
                m_OverlayTextMargin = value;
                RaisePropertyChanged("OverlayTextMargin");
            }

        }

        private string m_OverlayImageMargin;
        public string OverlayImageMargin
        {
            get { return m_OverlayImageMargin; }
            set
            {
                m_OverlayImageMargin = value;
                RaisePropertyChanged("OverlayImageMargin");
            }
        }

        private bool m_ShowSyncOverlay;

        public bool ShowSyncOverlay
        {
            get { return m_ShowSyncOverlay; }
            set
            {
                m_ShowSyncOverlay = value;
                RaisePropertyChanged("ShowSyncOverlay");
            }
        }

        private bool m_IsWrongTouchConnectedErrorPopupOpen;
        public bool IsWrongTouchConnectedErrorPopupOpen
        {
            get { return m_IsWrongTouchConnectedErrorPopupOpen; }
            set
            {
                m_IsWrongTouchConnectedErrorPopupOpen = value;
                RaisePropertyChanged("IsWrongTouchConnectedErrorPopupOpen");
            }
        }

        private bool m_IsTouchNotConnectedErrorPopupOpen;
        public bool IsTouchNotConnectedErrorPopupOpen
        {
            get { return m_IsTouchNotConnectedErrorPopupOpen; }
            set
            {
                m_IsTouchNotConnectedErrorPopupOpen = value;
                RaisePropertyChanged("IsTouchNotConnectedErrorPopupOpen");
            }
        }

        /// <summary>
        /// Formats the resource text with the product's display name, or with an empty string when
        /// GlobalState.Product is null. It is computed on every read and has no setter, so it
        /// raises no notification of its own.
        /// </summary>
        public string TouchNotConnectedErrorPopupInfo1
        {
            get
            {
                return string.Format(Tasks_Dashboard_Main_DashBoardView.TouchNotConnectedErrorPopupInfo1,
                    GlobalState.Product != null ? GlobalState.Product.DisplayName : string.Empty);
            }
        }

        private HBusCommunicator m_HBusCommunicator;
        /// <summary>
        /// The first read builds the instance from whatever RemoteCommunicator holds at that
        /// moment, and later reads reuse it even if RemoteCommunicator is replaced afterwards.
        /// Setting it to null makes the next read build a new one.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                if (m_HBusCommunicator == null)
                {
                    m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator);
                }
                return m_HBusCommunicator;
            }

            set
            {
                m_HBusCommunicator = value;
                RaisePropertyChanged("HBusCommunicator");
            }
        }

        private bool m_IsErrorDisplayPopupOpen;
        public bool IsErrorDisplayPopupOpen
        {
            get { return m_IsErrorDisplayPopupOpen; }
            set
            {
                m_IsErrorDisplayPopupOpen = value;
                RaisePropertyChanged("IsErrorDisplayPopupOpen");
            }
        }
        private bool m_ShowAlertPopUp;
        public bool ShowAlertPopUp
        {
            get { return m_ShowAlertPopUp; }
            set
            {
                m_ShowAlertPopUp = value;
                RaisePropertyChanged("ShowAlertPopUp");
            }
        }

        private bool m_IsKBPairClear;
        public bool IsKBPairClear
        {
            get { return m_IsKBPairClear; }
            set
            {
                m_IsKBPairClear = value;
                RaisePropertyChanged("IsKBPairClear");
            }
        }

        private string m_RMAMugUpgradeText;
        public string RMAMugUpgradeText
        {
            get
            {
                return m_RMAMugUpgradeText;
            }
            set
            {
                m_RMAMugUpgradeText = value;
                RaisePropertyChanged("RMAMugUpgradeText");
            }
        }

        /// <summary>
        /// Picks the firmware image when the configuration is Harmony Ultimate or the product is a
        /// standalone upgradeable one, and the software image otherwise. Both paths are prefixed
        /// with assetPath.
        /// </summary>
        public string UpgradeFirmwareImagePath
        {
            get
            {
                if (GlobalState.IsHarmonyUltimateConfiguration || GlobalState.StandaloneUpgradeableProduct)
                {
                    return string.Format("{0}Images/upgrade-firmware.png", assetPath);
                }
                else
                {
                    return string.Format("{0}Images/upgrade-software.png", assetPath);
                }
            }
        }

        /// <summary>
        /// Read straight from GlobalState on each access, with no notification, so a binding only
        /// sees a change when it re-reads the value.
        /// </summary>
        public bool IsIRProduct
        {
            get
            {
                return GlobalState.IsIRRemote;
            }
        }
        public bool ShowLCDHubUpdateFeature
        {
            get
            {
                return (GlobalState.IsHarmonyUltimateConfiguration);
            }
        }

        /// <summary>
        /// Built on first read with the ?? operator from the injected services and State, then
        /// cached in m_RemoteUpdateManager. The setter raises no notification, and assigning null
        /// makes the next read build a fresh instance.
        /// </summary>
        protected RemoteUpdateManager RemoteUpdateManager
        {
            get
            {
                return m_RemoteUpdateManager ?? (m_RemoteUpdateManager = new RemoteUpdateManager(RemoteCommunicator, State, WebRemoteManager,
                    WebUserAccountDirector, WebCompileManager, AccountManager, false));
            }
            set
            {
                m_RemoteUpdateManager = value;
            }
        }

        private string m_OOHSyncMessageText;
        public string OOHSyncMessageText
        {
            get
            {
                return m_OOHSyncMessageText;
            }
            set
            {
                m_OOHSyncMessageText = value;
                RaisePropertyChanged("OOHSyncMessageText");
            }
        }
        private bool m_ShowOOHSyncMessage;
        public bool ShowOOHSyncMessage
        {
            get { return m_ShowOOHSyncMessage; }
            set
            {
                m_ShowOOHSyncMessage = value;
                RaisePropertyChanged("ShowOOHSyncMessage");
            }
        }
        private bool m_ShowDiscontinuedSupportAlertExpandedPopup;
        public bool ShowDiscontinuedSupportAlertExpandedPopup
        {
            get { return m_ShowDiscontinuedSupportAlertExpandedPopup; }
            set
            {
                m_ShowDiscontinuedSupportAlertExpandedPopup = value;
                RaisePropertyChanged("ShowDiscontinuedSupportAlertExpandedPopup");
            }
        }
        WebClient m_expandedContentClient;

        private string m_DiscontinuedSupportAlertExpandedContent1;
        public string DiscontinuedSupportAlertExpandedContent1
        {
            get { return m_DiscontinuedSupportAlertExpandedContent1; }
            set
            {
                m_DiscontinuedSupportAlertExpandedContent1 = value;
                RaisePropertyChanged("DiscontinuedSupportAlertExpandedContent1");
            }
        }

        private string m_DiscontinuedSupportAlertExpandedContent2;
        public string DiscontinuedSupportAlertExpandedContent2
        {
            get { return m_DiscontinuedSupportAlertExpandedContent2; }
            set
            {
                m_DiscontinuedSupportAlertExpandedContent2 = value;
                RaisePropertyChanged("DiscontinuedSupportAlertExpandedContent2");
            }
        }

        private string m_DiscontinuedSupportAlertExpandedContent3;
        public string DiscontinuedSupportAlertExpandedContent3
        {
            get { return m_DiscontinuedSupportAlertExpandedContent3; }
            set
            {
                m_DiscontinuedSupportAlertExpandedContent3 = value;
                RaisePropertyChanged("DiscontinuedSupportAlertExpandedContent3");
            }
        }


        private bool isContinuedSetUpHelpDialogOpen = false;

        public bool IsContinuedSetUpHelpDialogOpen
        {
            get { return isContinuedSetUpHelpDialogOpen; }
            set
            {
                isContinuedSetUpHelpDialogOpen = value;
                RaisePropertyChanged("IsContinuedSetUpHelpDialogOpen");
            }
        }

        public bool IsNotaKeyboardUser
        {
            get { return m_IsNotaKeyboardUser; }
            set
            {
                m_IsNotaKeyboardUser = value;
                RaisePropertyChanged("IsNotaKeyboardUser");
            }
        }

        private bool m_IsActivitiesAvailable;
        public bool IsActivitiesAvailable
        {
            get { return m_IsActivitiesAvailable; }
            set
            {
                m_IsActivitiesAvailable = value;
                RaisePropertyChanged("IsActivitiesAvailable");
            }
        }

        private bool m_IsContinuedSetUpHelpFixDeviceDialogOpen;

        public bool IsContinuedSetUpHelpFixDeviceDialogOpen
        {
            get { return m_IsContinuedSetUpHelpFixDeviceDialogOpen; }
            set
            {
                m_IsContinuedSetUpHelpFixDeviceDialogOpen = value;
                RaisePropertyChanged("IsContinuedSetUpHelpFixDeviceDialogOpen");
            }
        }

        private Device m_SelectedContinuedSetUpHelpDevice;

        /// <summary>
        /// After its notification, the setter always calls
        /// OnSelectedContinuedSetUpHelpDeviceChanged with the new value, including null and
        /// including a repeat of the same device.
        /// </summary>
        public Device SelectedContinuedSetUpHelpDevice
        {
            get { return m_SelectedContinuedSetUpHelpDevice; }
            set
            {
                m_SelectedContinuedSetUpHelpDevice = value;

                RaisePropertyChanged("SelectedContinuedSetUpHelpDevice");
                OnSelectedContinuedSetUpHelpDeviceChanged(value);
            }
        }

        private ObservableCollection<Device> m_ContinuedSetUpHelpDevices;

        /// <summary>
        /// Notifies only when a different collection instance is assigned. Adding or removing items
        /// in the current collection relies on ObservableCollection's own change events instead.
        /// </summary>
        public ObservableCollection<Device> ContinuedSetUpHelpDevices
        {
            get { return m_ContinuedSetUpHelpDevices; }
            set
            {
                if (m_ContinuedSetUpHelpDevices != value)
                {
                    m_ContinuedSetUpHelpDevices = value;
                    RaisePropertyChanged("ContinuedSetUpHelpDevices");
                }
            }
        }

        private bool m_ShowWarningForSyncWithoutActivities;
        public bool ShowWarningForSyncWithoutActivities
        {
            get { return m_ShowWarningForSyncWithoutActivities; }
            set
            {
                m_ShowWarningForSyncWithoutActivities = value;
                RaisePropertyChanged("ShowWarningForSyncWithoutActivities");
            }
        }
        private string m_IsNoActivitiesError;

        public string IsNoActivitiesError
        {
            get
            {
                return m_IsNoActivitiesError;
            }
            set
            {
                m_IsNoActivitiesError = value;
                RaisePropertyChanged("IsNoActivitiesError");
            }
        }

        private string m_PopupHeader;

        public string PopupHeader
        {
            get
            {
                return m_PopupHeader;
            }
            set
            {
                m_PopupHeader = value;
                RaisePropertyChanged("PopupHeader");
            }
        }

        /// <summary>
        /// Computed on each read from SelectedDevice; it is empty while no device is selected, and
        /// it raises no notification when SelectedDevice changes.
        /// </summary>
        public string DeviceInformation
        {
            get
            {
                string deviceInfomrationText = string.Empty;
                if (SelectedDevice != null)
                {
                    deviceInfomrationText = string.Format(Tasks_Dashboard_Main_DashBoardView.DeviceInformationText, SelectedDevice.Name);                  
                }
                return deviceInfomrationText;
            }
        }

        private InputFeature m_InputFeature;



        /// <summary>
        /// Unlike the other properties, the setter raises no change notification, so bindings do
        /// not refresh when this is assigned.
        /// </summary>
        public InputFeature InputFeature
        {
            get { return m_InputFeature; }
            set { m_InputFeature = value; }
        }

        /// <summary>
        /// Handles the Next button of the setup help dialog. When the button does not show the
        /// Finish text, it clears the fix-later flag, shows busy and closes the help dialog, then
        /// dispatches on the selected device's setup state: Failed fetches features, MismatchCode
        /// starts the fix-device or add-device flow, and any other state closes the setup help
        /// view. When the button does show Finish, it goes straight to CloseDeviceSetupHelpView.
        /// </summary>
        public void HandleNextButtonClicked()
        {
            // String != compares the text, not the reference, so any content equal to the Finish
            // resource counts as Finish.
            if(NextButtonContent != Tasks_Dashboard_Main_DashBoardView.FinishButtonContent)
            {
                GlobalState.SetValue<bool>("/martiniWeb/hasUserOptedToFixDevicesLater", false);
                UIStateHelper.ShowBusy();
                IsContinuedSetUpHelpDialogOpen = false;
                if (SelectedDevice != null)
                {

                    // GetFeatures takes a list of device ids; here that list holds only the
                    // selected device's id.
                    ObservableCollection<Int64> deviceIdList = new ObservableCollection<Int64>();
                    deviceIdList.Add(SelectedDevice.DeviceId);
                    // SetupState is stored as an int, so each DeviceSetupState member is cast to
                    // int for the comparison.
                    if (SelectedDevice.SetupState == (int)DeviceSetupState.Failed)
                    {
                        GetFeatures(deviceIdList);
                    }
                    else if (SelectedDevice.SetupState == (int)DeviceSetupState.MismatchCode)
                    {
                        // This branch hides the busy indicator it showed earlier, and it writes
                        // the three GlobalState values before either the fix-device dialog opens
                        // or the navigation request is published.
                        UIStateHelper.HideBusy();
                        GlobalState.SetValue<bool>("/martiniWeb/changeIRLangFlow", false);
                        GlobalState.SetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber", true);
                        GlobalState.SetValue<ReplaceDevicesInfo>("/martiniWeb/replaceDeviceInfo", null);
                        ActivitiesListString = GetSelectedDeviceActivitiesListString(SelectedDevice);

                        // Compared against string.Empty with !=, so a null result also counts as
                        // non-empty and opens the fix-device dialog. Only an exactly empty string
                        // publishes the addDevice navigation.
                        if (ActivitiesListString != string.Empty)
                        {
                            IsContinuedSetUpHelpFixDeviceDialogOpen = true;
                        }
                        else
                        {
                            // Redirect to add device view
                            Messenger.Publish(new WFMNavigationRequest("addDevice"));
                        }
                    }
                    else
                    {
                        // Any setup state other than Failed or MismatchCode closes the help view;
                        // after a later return, CloseDeviceSetupHelpView navigates to the activity
                        // tab.
                        CloseDeviceSetupHelpView();
                    }
                }

            }
            else
            {
                // The Finish path skips the fix-later flag reset and the ShowBusy call, and relies
                // on the top-most busy indicator inside CloseDeviceSetupHelpView instead.
                CloseDeviceSetupHelpView();
            }
       }

        /// <summary>
        /// Shows the top-most busy indicator while it runs three cleanup steps in order: remove
        /// invalid devices, clear the setup help state variables, then prune healed multi-code
        /// devices. It then closes both help dialogs and hides the indicator before navigating to
        /// the activity tab, so the navigation starts after the dialogs are already closed.
        /// </summary>
        private void CloseDeviceSetupHelpView()
        {
            UIStateHelper.ShowTopMostBusy();
            RemoveInValidDevices();
            ClearDeviceSetupHelpStateVariables();
            PruneStateOfHealedMultiCodeDevices();
            IsContinuedSetUpHelpDialogOpen = false;
            IsContinuedSetUpHelpFixDeviceDialogOpen = false;
            UIStateHelper.HideTopMostBusy();
            NavigateToActivityTab();
        }
    }
}
