/*
 * Holds the injected services, private state and bindable properties of an abstract view model for
 * a devices dashboard, which groups devices into entertainment, home-automation,
 * controllable-speaker and Nest lists. Most properties keep a backing field and call
 * RaisePropertyChanged with their own name so bound views re-read them. Computed properties have
 * no backing field and read GlobalState, resource strings or other properties on each get. Those
 * views refresh only when a setter raises the computed property's name alongside its own:
 * NestName, NestDevices and TabSelectedTabIndex do this. The [Inject] properties are filled by the
 * Ninject container, while UserFeatureStore is not.
 */
#region Using Directives

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Constants;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Data.Web;
using Ninject.Core;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.Models.Device;

#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public abstract partial class DevicesControlViewModel : ViewModel
    {
        #region Fields

        private WebClient faqClient;
        private bool isNavigateToIpScanOnlyMode;
        private const string PhilipsHueName = "Philips hue";

        /// <summary>
        /// Account identity and the UI device lists are protected, so derived view models read and
        /// fill them directly rather than through properties.
        /// </summary>
        protected AccountId m_AccountId;
        protected TabItem m_AddDeviceTabItem;
        protected List<UIDevice> m_UiDevices;
        /// <summary>
        /// Lookup from a long key to its UIDevice; Dictionary.Add throws on a duplicate key, so
        /// whoever fills it needs distinct keys or must use the indexer to overwrite.
        /// </summary>
        protected Dictionary<long, UIDevice> m_UIDevicesMap;
        protected ObservableCollection<Device> InvalidDevices;
        private List<Device> objDeviceEx;

        /// <summary>
        /// Chooses which tab icon gets the "_selected" suffix in EntertainmentTabIconPath and
        /// HATabIconPath; it has no property of its own, so changing it does not by itself notify
        /// those two paths.
        /// </summary>
        private bool m_HomeControlDeviceSelected;
        private RemoteFirmware remoteFirmwareStatus;

        private HBusCommunicator m_HBusCommunicator;
        private RemoteUpdateManager m_RemoteUpdateManager;
        private bool DeviceCollectionChangedUpdateSelectionNeeded;
        private Device m_PopupSelectedDevice;
        private Device m_SelectedDevice;
        private bool m_HasDevices;
        private ObservableCollection<Device> m_AccountDevices;
        private bool m_SelectedDeviceHasActivities;
        private string m_ActivitiesListString;
        private string m_ActivityNumberString;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Ninject sets [Inject] properties after the constructor has run, so these services are
        /// still null inside the constructor body and can only be used from later calls.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        [Inject]
        public IWebContentManager WebContentManager { get; set; }

        [Inject]
        public IWebRemoteManager WebRemoteManager { get; set; }

        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        [Inject]
        public IWebRemoteManager RemoteManager { get; set; }

        [Inject]
        public IWebUserButtonMappingManager UserButtonMappingManager { get; set; }

        [Inject]
        public IWebUserAccountDirector WebUserAccountDirector { get; set; }

        [Inject]
        public IWebActivityManager WebActivityManager { get; set; }

        [Inject]
        public CommandStore CommandStore { get; set; }

        /// <summary>
        /// Has no [Inject] attribute, so the container leaves it alone; it stays null until code
        /// assigns it.
        /// </summary>
        public UserFeatureStore UserFeatureStore { get; set; }

        private string m_ZoneSelectionInfoText;
        public string ZoneSelectionInfoText
        {
            get
            {
                return m_ZoneSelectionInfoText;
            }
            set
            {
                m_ZoneSelectionInfoText = value;
                // Raising with the literal property name is what bound views listen for; a name
                // that does not match the property exactly leaves the view stale.
                RaisePropertyChanged("ZoneSelectionInfoText");
            }
        }

        private string m_ZoneSelectionHeader;
        public string ZoneSelectionHeader
        {
            get
            {
                return m_ZoneSelectionHeader;
            }
            set
            {
                m_ZoneSelectionHeader = value;
                RaisePropertyChanged("ZoneSelectionHeader");
            }
        }

        private bool m_IsDeviceSelectionForSettings;
        public bool IsDeviceSelectionForSettings
        {
            get
            {
                return m_IsDeviceSelectionForSettings;
            }
            set
            {
                m_IsDeviceSelectionForSettings = value;

                // Leaving settings mode clears the "martiniWeb/ZonesSettingsFlow" interaction
                // state to an empty string. This happens before the change is raised, so handlers
                // reacting to the notification already see the cleared flow; entering settings
                // mode leaves that state as it was.
                if(!m_IsDeviceSelectionForSettings)
                {
                    State.Interaction.SetState("martiniWeb/ZonesSettingsFlow", string.Empty);
                }

                RaisePropertyChanged("IsDeviceSelectionForSettings");
            }
        }

        private ObservableCollection<Device> m_AvailableDevices;
        public ObservableCollection<Device> AvailableDevices
        {
            get
            {
                return m_AvailableDevices;
            }
            set
            {
                m_AvailableDevices = value;
                RaisePropertyChanged("AvailableDevices");
            }
        }


        public bool IsControllableSpeaker
        {
            // Recomputed on every read from SelectedDevice: true when either the
            // controllable-Sonos check or the HEOS check in GlobalState accepts the device. With
            // no field behind it, views refresh only when its name is raised.
            get { return GlobalState.IsControllableSonos(SelectedDevice) || GlobalState.IsHEOSDevice(SelectedDevice); }
        }

        private ObservableCollection<Device> m_SonosDevices;
        public ObservableCollection<Device>  SonosDevices
        {
            get { return m_SonosDevices; }
            set
            {
                m_SonosDevices = value;
                RaisePropertyChanged("SonosDevices");
            }
        }

        private string m_ErrorPopupTitle;
        public string ErrorPopupTitle
        {
            get
            {
                return m_ErrorPopupTitle;
            }
            set
            {
                m_ErrorPopupTitle = value;
                RaisePropertyChanged("ErrorPopupTitle");
            }
        }

        private string m_ErrorInfo;
        public string ErrorInfo
        {
            get { return m_ErrorInfo; }
            set
            {
                m_ErrorInfo = value;
                RaisePropertyChanged("ErrorInfo");
            }
        }

        private bool m_ErrorPopup;
        public bool ErrorPopup
        {
            get
            {
                return m_ErrorPopup;
            }
            set
            {
                m_ErrorPopup = value;
                RaisePropertyChanged("ErrorPopup");
            }
        }

        public string NestDevicesListInfo
        {
            get
            {
                // A null list and an empty list both choose the no-device text. For example, three
                // Nest devices and NestName "Home" format the list-info resource with "Home"; zero
                // devices format NoDeviceInfo with the same name.
                if (NestDevices != null && NestDevices.Count > 0)
                {
                    return string.Format(Tasks_Dashboard_Main_MolsonDevicesUserControl.NestDevicesListInfo, NestName);
                }
                return string.Format(Tasks_Dashboard_Main_MolsonDevicesUserControl.NoDeviceInfo, NestName);
            }
        }

        public string RefreshButtonText
        {
            get
            {
                // The "/temp/hcRelogin" flag picks refresh wording when true and relogin wording
                // otherwise. string.Format with no arguments returns the resource text as it is,
                // provided it contains no format items.
                if (GlobalState.GetValue<bool>("/temp/hcRelogin") == true)
                {
                    return string.Format(Tasks_Dashboard_Main_MolsonDevicesUserControl.RefreshButtonText);
                }
               return string.Format(Tasks_Dashboard_Main_MolsonDevicesUserControl.ReloginTitle);
            }
        }

        public string NestDevicesRefreshListDescription
        {
            get
            {
                // Same flag test as RefreshButtonText, but both texts take NestName. Nothing here
                // raises this property when the flag changes, only when NestName does.
                if (GlobalState.GetValue<bool>("/temp/hcRelogin") == true)
                {
                    return string.Format(Tasks_Dashboard_Main_MolsonDevicesUserControl.NestDevicesRefreshListDescription, NestName);
                }
                return string.Format(Tasks_Dashboard_Main_MolsonDevicesUserControl.ReloginInfo, NestName);
            }
        }


        private string m_NestName;
        public string NestName
        {
            get
            {
                return m_NestName;
            }
            set
            {
                // Raises only on a real change. The two Nest text properties are raised too
                // because both format NestName into their result.
                if (m_NestName != value)
                {
                    m_NestName = value;
                    RaisePropertyChanged("NestName");
                    RaisePropertyChanged("NestDevicesRefreshListDescription");
                    RaisePropertyChanged("NestDevicesListInfo");
                }
            }
        }

        private bool m_NestHouseViewPopUp;
        public bool NestHouseViewPopUp
        {
            get
            {
                return m_NestHouseViewPopUp;
            }
            set
            {
                // Assigning the same bool again raises nothing, so a view bound to the popup does
                // not see a repeat open or close.
                if (m_NestHouseViewPopUp != value)
                {
                    m_NestHouseViewPopUp = value;
                    RaisePropertyChanged("NestHouseViewPopUp");
                }
            }
        }
        private ObservableCollection<AutomationDevice> m_NestDevices;
        public ObservableCollection<AutomationDevice> NestDevices
        {
            get
            {
                return m_NestDevices;
            }
            set
            {
                // NestDevicesListInfo is raised because its text depends on the count. Adding to
                // or removing from the same collection does not pass through this setter, so that
                // text updates only when a new collection is assigned.
                m_NestDevices = value;
                RaisePropertyChanged("NestDevices");
                RaisePropertyChanged("NestDevicesListInfo");
            }
        }

        public string IPScanPopupConnectRemoteText
        {
            get
            {
                // HasCapability with false as its second argument decides the wording: products
                // with the Hub capability get the hub text, all others get the remote text.
                if (GlobalState.Product.HasCapability(SupportedCapability.Hub, false))
                {
                    return Tasks_Dashboard_Main_DevicesControl.IPScanPopupConnectHubText;
                }
                else
                {
                    return Tasks_Dashboard_Main_DevicesControl.IPScanPopupConnectRemoteText;
                }
            }
        }

        private bool m_IsIPScanPopupOpen;
        public bool IsIPScanPopupOpen
        {
            get { return m_IsIPScanPopupOpen; }
            set
            {
                m_IsIPScanPopupOpen = value;
                RaisePropertyChanged("IsIPScanPopupOpen");
            }
        }

        private bool m_IsIPScanEnabled;
        public bool IsIPScanEnabled
        {
            get { return m_IsIPScanEnabled; }
            set
            {
                m_IsIPScanEnabled = value;
                RaisePropertyChanged("IsIPScanEnabled");
            }
        }

        private bool m_DisplayFavoritesLink;
        public bool DisplayFavoritesLink
        {
            get
            {
                return m_DisplayFavoritesLink;
            }
            set
            {
                m_DisplayFavoritesLink = value;
                RaisePropertyChanged("DisplayFavoritesLink");
            }
        }

        private int m_TabSelectedTabIndex;
        public int TabSelectedTabIndex
        {
            get
            {
                return m_TabSelectedTabIndex;
            }
            set
            {
                // MoreDevicesAllowed is raised as well because its getter reads this index.
                // Switching to or from the home-automation tab changes its result even when the
                // stored flag does not change.
                m_TabSelectedTabIndex = value;

                RaisePropertyChanged("TabSelectedTabIndex");
                RaisePropertyChanged("MoreDevicesAllowed");
            }
        }

        private string m_DeviceName;
        public string DeviceName
        {
            get
            {
                return m_DeviceName;
            }
            set
            {
                m_DeviceName = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        private string m_IPScanningInformationName;
        public string IPScanningInformationName
        {
            get
            {
                return m_IPScanningInformationName;
            }
            set
            {
                m_IPScanningInformationName = value;
                RaisePropertyChanged("IPScanningInformationName");
            }
        }

        public ObservableCollection<string> FaqUris
        {
            get { return m_FaqUris; }
            set
            {
                // After the notification, OnFaqUrisChanged is called, so anything it does sees the
                // new collection. HasDevicesWithFaq also reads FaqUris but is not raised here.
                m_FaqUris = value;
                RaisePropertyChanged("FaqUris");
                OnFaqUrisChanged();
            }
        }

        public bool IsDeviceDeletable
        {
            get { return m_isDeviceDeletable; }
            set
            {
                m_isDeviceDeletable = value;
                RaisePropertyChanged("IsDeviceDeletable");
            }
        }

        private bool m_DisplayDeviceMapInfo;
        public bool DisplayDeviceMapInfo
        {
            get
            {
                return m_DisplayDeviceMapInfo;
            }
            set
            {
                m_DisplayDeviceMapInfo = value;
                RaisePropertyChanged("DisplayDeviceMapInfo");
            }
        }

        private string m_FaqDeviceTitle;
        public string FaqDeviceTitle
        {
            get
            {
                return m_FaqDeviceTitle;
            }
            set
            {
                m_FaqDeviceTitle = value;
                RaisePropertyChanged("FaqDeviceTitle");
            }
        }

        private string m_CreateCustomName;
        public string CreateCustomName
        {
            get { return m_CreateCustomName; }
            set
            {
                m_CreateCustomName = value;
                RaisePropertyChanged("CreateCustomName");
            }
        }

        public string MaxDeviceAddedControllableSpeakerText
        {
            get { return m_MaxDeviceAddedControllableSpeakerText; }
            set
            {
                m_MaxDeviceAddedControllableSpeakerText = value;
                RaisePropertyChanged("MaxDeviceAddedControllableSpeakerText");
            }
        }

        /// <summary>
        /// Chooses one of three cases. First, a device without Bluetooth AVRCP support that has FAQ
        /// content and is not an HC pairing device (unless HC pairing FAQ is supported), on a
        /// product with UnifyingNewUI: the result then depends on FaqUris being non-empty. Second,
        /// a device with FAQ content and the same pairing condition, on a product without
        /// UnifyingNewUI: true. Otherwise the result is true only when HC pairing FAQ is supported
        /// and FaqUris is non-empty. For example, on a UnifyingNewUI product with one qualifying
        /// device and an empty FaqUris, the first case gives false.
        /// </summary>
        public bool HasDevicesWithFaq
        {
            get
            {
                bool result = false;
                if (GlobalState.Devices.Any(
                    a =>
                        !GlobalState.HasBluetoothAvrcpSupport(a) && !string.IsNullOrEmpty(a.FaqContent) &&
                        (!GlobalState.IsHCPairingDevice(a) ||
                         GlobalState.IsHCCapabilitySupported(SupportedCapability.HCpairingFaqSupport, false)))
                    && GlobalState.Product.HasCapability(SupportedCapability.UnifyingNewUI, false))
                    result = FaqUris != null && FaqUris.Count > 0;
                else if (GlobalState.Devices.Any(
                    a =>
                        !string.IsNullOrEmpty(a.FaqContent) &&
                        (!GlobalState.IsHCPairingDevice(a) ||
                         GlobalState.IsHCCapabilitySupported(SupportedCapability.HCpairingFaqSupport, false)))
                         && !GlobalState.Product.HasCapability(SupportedCapability.UnifyingNewUI, false)) result = true;
                else result = GlobalState.IsHCCapabilitySupported(SupportedCapability.HCpairingFaqSupport, false) && FaqUris != null && FaqUris.Count > 0;

                return result;
            }
        }


        public string FaqIconImagePath
        {
            get
            {
                // The resource is a format string that takes the "/martiniWeb/assetPath" value as
                // its only argument, so the icon follows the configured asset location.
                return string.Format(Tasks_Dashboard_Main_DevicesControl.FaqIconImagePath,GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
        }


        private string m_HeaderText;
        public string HeaderText
        {
            get { return m_HeaderText; }
            set
            {
                if (m_HeaderText != value)
                {
                    m_HeaderText = value;
                    RaisePropertyChanged("HeaderText");
                }
            }
        }

        private int m_NumberOfDevicesRemaining;
        public int NumberOfDevicesRemaining
        {
            get { return m_NumberOfDevicesRemaining; }
            set
            {
                m_NumberOfDevicesRemaining = value;
                RaisePropertyChanged("NumberOfDevicesRemaining");
            }
        }

        private bool m_ShowMaxDevicesWarning;
        public bool ShowMaxDevicesWarning
        {
            get { return m_ShowMaxDevicesWarning; }
            set
            {
                m_ShowMaxDevicesWarning = value;
                RaisePropertyChanged("ShowMaxDevicesWarning");
            }
        }

        private bool m_ShowControllableSpeakersList;
        public bool ShowControllableSpeakersList
        {
            get { return m_ShowControllableSpeakersList; }
            set
            {
                m_ShowControllableSpeakersList = value;
                RaisePropertyChanged("ShowControllableSpeakersList");
            }
        }

        private Device m_SelectedControllableSpeaker;
        public Device SelectedControllableSpeaker
        {
            get { return m_SelectedControllableSpeaker; }
            set
            {
                m_SelectedControllableSpeaker = value;
                RaisePropertyChanged("SelectedControllableSpeaker");
            }
        }

        private ObservableCollection<Device> m_ControllableSpeakers;
        public ObservableCollection<Device> ControllableSpeakers
        {
            get { return m_ControllableSpeakers; }
            set
            {
                m_ControllableSpeakers = value;
                RaisePropertyChanged("ControllableSpeakers");
            }
        }

        private bool m_MWImportCountExceeds8;
        public bool MWImportCountExceeds8
        {
            get { return m_MWImportCountExceeds8; }
            set
            {
                m_MWImportCountExceeds8 = value;
                RaisePropertyChanged("MWImportCountExceeds8");
            }
        }

        private string m_DevicesCaption;
        public string DevicesCaption
        {
            get
            {
                return m_DevicesCaption;
            }
            set
            {
                if (m_DevicesCaption != value)
                {
                    m_DevicesCaption = value;
                    RaisePropertyChanged("DevicesCaption");
                }
            }
        }

        protected UIDevice m_SelectedUIDevice;
        public UIDevice SelectedUIDevice
        {
            get { return m_SelectedUIDevice; }
            set
            {
                m_SelectedUIDevice = value;
                RaisePropertyChanged("SelectedUIDevice");
            }
        }

        private bool m_MoreDevicesAllowed;
        public bool MoreDevicesAllowed
        {
            get
            {
                // On the home-automation tab the getter returns true whatever the stored flag
                // says. The stored value is returned unchanged on every other tab.
                return m_MoreDevicesAllowed || TabSelectedTabIndex == (int)DeviceTabIndex.HomeAutomation;

            }
            set
            {
                m_MoreDevicesAllowed = value;
                RaisePropertyChanged("MoreDevicesAllowed");
            }
        }

        public bool MoreDevicesLinkAllowed
        {
            // Returns the stored flag without the tab override, so on the home-automation tab this
            // can be false while MoreDevicesAllowed is true. The MoreDevicesAllowed setter raises
            // only its own name, not this one.
            get
            {                
                return m_MoreDevicesAllowed;
            }           
        }


        private UserControl m_SelectedDevicesUserControl;
        public UserControl SelectedDevicesUserControl
        {
            get { return m_SelectedDevicesUserControl; }
            set
            {
                // UserControl has no == overload, so this compares references: assigning the same
                // control instance again raises nothing.
                if(m_SelectedDevicesUserControl != value)
                {
                    m_SelectedDevicesUserControl = value;
                    RaisePropertyChanged("SelectedDevicesUserControl");
                }
            }
        }

        private bool m_IsDevicesPresentButNoneSelected;
        public bool IsDevicesPresentButNoneSelected
        {
            get { return m_IsDevicesPresentButNoneSelected; }
            set
            {
                m_IsDevicesPresentButNoneSelected = value;
                RaisePropertyChanged("IsDevicesPresentButNoneSelected");
            }
        }

        private string m_MaxDeviceAdded;
        public string MaxDeviceAdded
        {
            get
            {
                return m_MaxDeviceAdded;
            }
            set
            {
                if (m_MaxDeviceAdded != value)
                {
                    m_MaxDeviceAdded = value;
                    RaisePropertyChanged("MaxDeviceAdded");
                }
            }
        }

        /// <summary>
        /// True only when AccountDevices has at least one entry and SelectedDevice is null. For
        /// example, two devices and no selection give true; zero devices give false whatever the
        /// selection; a selected device always gives false.
        /// </summary>
        private void ResolveIfDevicesPresentButNoneSelected()
        {
            IsDevicesPresentButNoneSelected = AccountDevices.Count > 0 && SelectedDevice == null;
        }

        private string m_DeleteConfirmationTitle;
        public string DeleteConfirmationTitle
        {
            get
            {
                return m_DeleteConfirmationTitle;
            }

            set
            {
                m_DeleteConfirmationTitle = value;
                RaisePropertyChanged("DeleteConfirmationTitle");
            }
        }

        private string m_remoteName;
        public string RemoteName
        {
            get { return m_remoteName; }
            set
            {
                m_remoteName = value;
                RaisePropertyChanged("RemoteName");
            }
        }

        private string m_MWImportDevicenfo;
        public string MWImportDevicenfo
        {
            get
            {
                return m_MWImportDevicenfo;
            }
            set
            {
                m_MWImportDevicenfo = value;
                RaisePropertyChanged("MWImportDevicenfo");
            }
        }

        private ObservableCollection<Device> m_EntertainmentDevices;
        public ObservableCollection<Device> HEDevices
        {
            get
            {
                return m_EntertainmentDevices;
            }
            set
            {
                // The field keeps the entertainment name while the property is exposed as
                // HEDevices, so views bind to "HEDevices", which is the name raised here.
                m_EntertainmentDevices = value;
                RaisePropertyChanged("HEDevices");
            }
        }

        private string m_EntertainmentHeader;
        public string EntertainmentHeader
        {
            get
            {
                return m_EntertainmentHeader;
            }
            set
            {
                m_EntertainmentHeader = value;
                RaisePropertyChanged("EntertainmentHeader");
            }
        }

        private string m_EmptyHomeControlDescriptionText;
        public string EmptyHomeControlDescriptionText
        {
            get
            {
                return m_EmptyHomeControlDescriptionText;
            }
            set
            {
                m_EmptyHomeControlDescriptionText = value;
                RaisePropertyChanged("EmptyHomeControlDescriptionText");
            }
        }

        private string m_HomeAutomationHeader;
        public string HomeAutomationHeader
        {
            get
            {
                return m_HomeAutomationHeader;
            }
            set
            {
                m_HomeAutomationHeader = value;
                RaisePropertyChanged("HomeAutomationHeader");
            }
        }

        public ObservableCollection<Device> HADevices
        {
            get
            {
                return m_HADevices;
            }
            set
            {
                m_HADevices = value;
                RaisePropertyChanged("HADevices");
            }
        }

        private bool m_HasDevicesinHomeControl;
        public bool HasDevicesinHomeControl
        {
            get
            {
                return m_HasDevicesinHomeControl;
            }
            set
            {
                m_HasDevicesinHomeControl = value;
                RaisePropertyChanged("HasDevicesinHomeControl");
            }
        }

        public bool IsMobileDescription
        {
            get
            {
                // True when home control holds no devices and "/martiniWeb/blockNestAdd" is set.
                // The HasDevicesinHomeControl setter does not raise this name, so a view bound
                // here is not notified when that flag changes.
                return (!HasDevicesinHomeControl && GlobalState.GetValue<bool>("/martiniWeb/blockNestAdd"));               
            }
        }


        private bool m_HasDevicesinEntertainmentControl;
        public bool HasDevicesinEntertainmentControl
        {
            get
            {
                return m_HasDevicesinEntertainmentControl;
            }
            set
            {
                m_HasDevicesinEntertainmentControl = value;
                RaisePropertyChanged("HasDevicesinEntertainmentControl");
            }
        }

        public bool IsHomeAutomationSupported
        {
            get
            {
                // Read through from GlobalState on every get, with no notification of its own.
                return GlobalState.ProductSupportsHomeAutomation;
            }
        }

        public bool ShowTroubleshootingLink
        {
            // Both parts must hold: only touch-type remotes are available, and the active remote's
            // Mode equals 3; otherwise the link stays hidden.
            get { return GlobalState.OnlyTouchTypeRemoteAvailable && GlobalState.ActiveRemote.Mode == 3; }
        }

        private string m_NoDeviceTitle;
        public string NoDeviceTitle
        {
            get
            {
                return m_NoDeviceTitle;
            }
            set
            {
                m_NoDeviceTitle = value;
                RaisePropertyChanged("NoDeviceTitle");
            }
        }

        private string m_EmptyHomeControlDescription;
        public string EmptyHomeControlDescription
        {
            get
            {
                 // The getter always formats the resource with the product's display name and
                 // never reads the backing field. The setter stores the value and raises the
                 // change, which only makes bindings re-read that formatted text.
                 return string.Format(Tasks_Dashboard_Main_DevicesControl.EmptyHomeControlDescription, GlobalState.Product.DisplayName);
            }
            set
            {
                if (m_EmptyHomeControlDescription != value)
                {
                    m_EmptyHomeControlDescription = value;
                    RaisePropertyChanged("EmptyHomeControlDescription");
                }
            }
        }

        private string m_EmptyHomeControlDescription1;
        public string EmptyHomeControlDescription1
        {
            get
            {
                // Same pattern as EmptyHomeControlDescription: the getter formats its own resource
                // with the product display name, and the stored value only guards whether the
                // setter raises.
                return string.Format(Tasks_Dashboard_Main_DevicesControl.EmptyHomeControlDescription1, GlobalState.Product.DisplayName);
            }
            set
            {
                if (m_EmptyHomeControlDescription1 != value)
                {
                    m_EmptyHomeControlDescription1 = value;
                    RaisePropertyChanged("EmptyHomeControlDescription1");
                }
            }
        }

        public string EntertainmentTabIconPath
        {
            get
            {
                // The asset path and file name are joined with no separator in between, so the
                // configured "/martiniWeb/ImageAssetPath" value must end in one.
                string iconPath = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "icon_entertainment";
                // When a home-control device is selected, the entertainment icon is the plain
                // "icon_entertainment.png". Otherwise it is "icon_entertainment_selected.png",
                // which marks the entertainment tab as active.
                if (m_HomeControlDeviceSelected)
                {
                    iconPath = iconPath + ".png";
                }
                else
                {
                    iconPath = iconPath + "_selected.png";
                }
                return iconPath;
            }
        }

        public string HATabIconPath
        {
            get
            {
                string iconPath = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "icon_homeautomation";
                // Mirrors EntertainmentTabIconPath with the suffix choice reversed. For any value
                // of m_HomeControlDeviceSelected, exactly one of the two tab icons carries
                // "_selected": true marks home automation, false marks entertainment.
                if (m_HomeControlDeviceSelected)
                {
                    iconPath = iconPath + "_selected.png";
                }
                else
                {
                    iconPath = iconPath + ".png";
                }
                return iconPath;

            }
        }

        #endregion Properties
    }
}
