/*
 * Backs the dashboard panel that lists the account's activities and shows the entertainment and
 * home automation devices, FAQ links and add limits for the one that is selected. The constructor
 * subscribes to activity messages, then Initialize copies devices and activities out of
 * GlobalState and restores the last selection. Setting SelectedActivity runs
 * OnSelectedActivityChanged, which rebuilds the device collections, tab headers and FAQ links,
 * sometimes after an asynchronous FAQ download. The edit, add-steps, add and delete handlers
 * prepare an ActivityStore or call it, then navigate or refresh. The selection, the activity store
 * and the setup flow are handed on to other screens through GlobalState keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Collections.ObjectModel;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.States;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;

    /// <summary>
    /// Messenger, Navigate, RaisePropertyChanged and GetStateValue come from the ViewModel base
    /// class. Every bindable property below raises its own name when set, so the view updates
    /// through bindings.
    /// </summary>
    public class ActivityControlViewModel : ViewModel
    {
        /// <summary>
        /// Holds the WebClient of the latest FAQ download. GetFaqContentForHomeAutomationDevice
        /// replaces it on each request, and the completion handler detaches itself from whichever
        /// client the field holds at that moment.
        /// </summary>
        private WebClient faqClient ;
        /// <summary>
        /// Kept in a field so the profile get and update callbacks of a tuning-default delete can
        /// detach their handlers from the same controller instance.
        /// </summary>
        private FavoriteProfileController profileController ;
        
        #region Properties

        /// <summary>
        /// Filled by property injection, which can only happen after the constructor has run. It is
        /// first used in ProceedWithChangeActivity.
        /// </summary>
        [Inject]
        public IWebUserFeatureManager UserFeatureManager { get; set; }

        /// <summary>
        /// Injected, but the constructor also sets it from TaskServiceLocator, so it is already set
        /// when Initialize runs.
        /// </summary>
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        /// <summary>
        /// Used only by HandleAddActivityRequest to reload the available activity types on a
        /// Harmony 350 remote.
        /// </summary>
        [Inject]
        public AvailableActivitiesCache ActivitiesCache { get; set; }

        /// <summary>
        /// True while a change-activity request waits on the "mobileActivityAlert" page.
        /// HandleDoneAlertActivityMessage reads it to resume, and ProceedWithChangeActivity clears
        /// it.
        /// </summary>
        private bool m_alertForChangeActivity = false;
                
        public bool IsHomeAutomationSupported
        {
            get { return GlobalState.ProductSupportsHomeAutomation; }  
        }

        public bool IsNotH350
        {
            get { return !GlobalState.IsActiveRemoteHarmony350(); }
        }

        public bool ShowTroubleshootingLink
        {
            get
            {
                // The link shows only when just touch-type remotes are available and the active
                // remote's Mode equals 3. The getter raises no change notification, so bindings
                // read it once unless something else refreshes them.
                return GlobalState.OnlyTouchTypeRemoteAvailable && GlobalState.ActiveRemote.Mode == 3;
            }
        }

        private bool m_InputTextVisibility;
        /// <summary>
        /// Only OnSelectedActivityChanged ever sets this, and only to true, so it stays on once a
        /// qualifying activity has been selected.
        /// </summary>
        public bool InputTextVisibility
        {
            get { return m_InputTextVisibility; }

            set
            {
                m_InputTextVisibility = value;
                RaisePropertyChanged("InputTextVisibility");
            }
        }

        private bool m_IsMaxActivityAdded;
        /// <summary>
        /// ResolveIsAddActivityAllowed sets this to true on every run and to false only on a
        /// Harmony 350 remote that has reached its activity limit.
        /// </summary>
        public bool IsMaxActivityAdded
        {
            get { return m_IsMaxActivityAdded; }
            set
            {
                m_IsMaxActivityAdded = value;
                RaisePropertyChanged("IsMaxActivityAdded");
            }
        }

        private ObservableCollection<Activity> m_AccountActivities;
        /// <summary>
        /// After Initialize this is the same collection instance as GlobalState.Account.Activities,
        /// and its CollectionChanged event drives ResolveIsAddActivityAllowed.
        /// </summary>
        public ObservableCollection<Activity> AccountActivities
        {
            get { return m_AccountActivities; }
            set
            {
                m_AccountActivities = value;
                RaisePropertyChanged("AccountActivities");                                      
            }
        }
        
        /// <summary>
        /// Starts fully visible. CreateActivityStoreAndNavigate drops it to 0 while a store
        /// initializes and sets it back to 1 after navigating.
        /// </summary>
        private double m_viewOpacity = 1.0;

        private string m_EntertainmentHeader;
        public string EntertainmentHeader
        {
            get { return m_EntertainmentHeader; }
            set
            {
                m_EntertainmentHeader = value;
                RaisePropertyChanged("EntertainmentHeader"); 
            }
        }
       
        private string m_HADevicesHeader;
        public string HADevicesHeader
        {
            get { return m_HADevicesHeader; }
            set
            {
                m_HADevicesHeader = value;
                RaisePropertyChanged("HADevicesHeader");
            }
        }

        private bool m_IsHarmonyLinkAccount;
        /// <summary>
        /// This setter, like the other comparing setters below, raises no notification when the
        /// value does not change.
        /// </summary>
        public bool IsHarmonyLinkAccount
        {
            get { return m_IsHarmonyLinkAccount; }
            set
            {
                if(m_IsHarmonyLinkAccount != value)
                {
                    m_IsHarmonyLinkAccount = value;
                    RaisePropertyChanged("IsHarmonyLinkAccount");
                }                
            }
        }

        private bool m_SupportsNetflixAndSurfWeb;
        public bool SupportsNetflixAndSurfWeb
        {
            get { return m_SupportsNetflixAndSurfWeb; }
            set
            {
                if (m_SupportsNetflixAndSurfWeb != value)
                {
                    m_SupportsNetflixAndSurfWeb = value;
                    RaisePropertyChanged("SupportsNetflixAndSurfWeb");
                }
            }
        }

        private bool m_SupportsMakeVideoCall;
        public bool SupportsMakeVideoCall
        {
            get { return m_SupportsMakeVideoCall; }
            set
            {
                if (m_SupportsMakeVideoCall != value)
                {
                    m_SupportsMakeVideoCall = value;
                    RaisePropertyChanged("SupportsMakeVideoCall");
                }
            }
        }

        /// <summary>
        /// Maps each device of the selected activity to the roles it holds in that activity, as
        /// built by ActivityRolesHelper.GetRolesAssignedToDevices. On a Harmony 800 a device that
        /// holds only the Silent role is dropped from the map.
        /// </summary>
        private Dictionary<Device, List<AbstractActivityRole>> m_DevicesInActivity;
        public Dictionary<Device, List<AbstractActivityRole>> DevicesInActivity
        {
            get { return m_DevicesInActivity; }
            set
            {
                m_DevicesInActivity = value;
                RaisePropertyChanged("DevicesInActivity");
            }
        }

        /// <summary>
        /// A separate dictionary filled by UpdateDevicesInActivityForDisplay. Changes to it do not
        /// reach DevicesInActivity.
        /// </summary>
        private Dictionary<Device, List<AbstractActivityRole>> m_DevicesInActivityForDisplay;
        public Dictionary<Device, List<AbstractActivityRole>> DevicesInActivityForDisplay
        {
            get { return m_DevicesInActivityForDisplay; }
            set
            {
                m_DevicesInActivityForDisplay = value;
                RaisePropertyChanged("DevicesInActivityForDisplay");
            }
        }

        private bool m_ShowHATab;
        /// <summary>
        /// True when the selected activity uses home automation devices, or always when the product
        /// lacks the DevicesInHomeAutomation capability. See OnSelectedActivityChanged.
        /// </summary>
        public bool ShowHATab
        {
            get 
            { 
                return m_ShowHATab; 
            }
            set 
            {
                if (m_ShowHATab != value)
                {
                    m_ShowHATab = value;
                    RaisePropertyChanged("ShowHATab");
                }
            }
        }

        private ObservableCollection<DeviceEx> m_HADevicesInActivity;
        /// <summary>
        /// The home automation devices taking part in the selected activity. Without the
        /// DevicesInHomeAutomation capability it holds the same instance as HADevices.
        /// </summary>
        public ObservableCollection<DeviceEx> HADevicesInActivity
        {
            get { return m_HADevicesInActivity; }
            set
            {
                m_HADevicesInActivity = value;
                RaisePropertyChanged("HADevicesInActivity");
            }
        }

        private ObservableCollection<DeviceEx> m_HADevices;
        /// <summary>
        /// Wraps every home automation device in GlobalState. It is rebuilt on each activity
        /// selection, whether or not the device takes part in that activity.
        /// </summary>
        public ObservableCollection<DeviceEx> HADevices
        {
            get { return m_HADevices; }
            set
            {
                m_HADevices = value;
                RaisePropertyChanged("HADevices");
            }
        }

        private ObservableCollection<DeviceEx> m_EntDevices;
        public ObservableCollection<DeviceEx> EntDevices
        {
            get { return m_EntDevices; }
            set
            {
                m_EntDevices = value;
                RaisePropertyChanged("EntDevices");
            }
        }

        private Activity m_SelectedActivity;
        /// <summary>
        /// The setter always raises the change and reruns OnSelectedActivityChanged, even when
        /// given the same activity again. Setting null skips the device rebuild but still refreshes
        /// the visual state.
        /// </summary>
        public Activity SelectedActivity
        {
            get { return m_SelectedActivity; }
            set
            {
                m_SelectedActivity = value;
                RaisePropertyChanged("SelectedActivity");
                OnSelectedActivityChanged();                
            }
        }

        public bool IsHCOnlyActivity
        {
            get 
            {
                // True only for a valid activity, on a product with the HCRemote capability, whose
                // participating device id list is null or empty. In other words, the activity
                // drives home control alone.
                return (SelectedActivity != null && GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.HCRemote) 
                                && SelectedActivity.State == Calbelia.Harmony.Web.Data.Web.ActivityState.Valid && (SelectedActivity.ParticipatingDeviceIds == null || SelectedActivity.ParticipatingDeviceIds.Count <= 0));
            }
        }

        public bool IsHCRemote
        {
            get 
            {   
                return GlobalState.IsHomeControlProduct;
            }
        }

        private bool m_LastActivityDeletionError;
        /// <summary>
        /// Set by UpdateActivityCount after a delete. CheckActivityCount re-raises it so bindings
        /// read it again.
        /// </summary>
        public bool LastActivityDeletionError
        {
            get { return m_LastActivityDeletionError; }
            set
            {
                m_LastActivityDeletionError = value;
                RaisePropertyChanged("LastActivityDeletionError");
            }
        }

        private bool m_IsHADevicesCountZero;
        /// <summary>
        /// Refers to all home automation devices, not only those in the selected activity. It is
        /// set on every non-null selection.
        /// </summary>
        public bool IsHADevicesCountZero
        {
            get { return m_IsHADevicesCountZero; }
            set
            {
                m_IsHADevicesCountZero = value;
                RaisePropertyChanged("IsHADevicesCountZero");
            }
        }

        private bool m_IsTempletonRemote;
        /// <summary>
        /// Initialize sets this from the Harmony 350 check alone. Each selection then also requires
        /// the activity to be in the Valid state.
        /// </summary>
        public bool IsTempletonRemote
        {
            get { return m_IsTempletonRemote; }
            set
            {
                m_IsTempletonRemote = value;
                RaisePropertyChanged("IsTempletonRemote");
            }
        }

        private ActivityUIState m_ActivityState;
        /// <summary>
        /// None when the account has no activities, Selected when one is chosen, and Unselected
        /// otherwise. See ResolveActivityVisualState.
        /// </summary>
        public ActivityUIState ActivityState
        {
            get { return m_ActivityState; }
            set
            {
                m_ActivityState = value;
                RaisePropertyChanged("ActivityState");
                
            }
        }

        private bool m_IsAddActivityAllowed;
        /// <summary>
        /// Compares the activity count with the product's MaxActivities. It is recomputed whenever
        /// AccountActivities changes.
        /// </summary>
        public bool IsAddActivityAllowed
        {
            get { return m_IsAddActivityAllowed; }
            set
            {
                if (m_IsAddActivityAllowed != value)
                {
                    m_IsAddActivityAllowed = value;
                    RaisePropertyChanged("IsAddActivityAllowed");
                }
            }
        }

        private bool m_AddActivitiesStepsEnabled;
        /// <summary>
        /// False only when the selected activity is in the NeedsStepsAdded state. It keeps its last
        /// value while nothing is selected.
        /// </summary>
        public bool AddActivitiesStepsEnabled
        {
            get { return m_AddActivitiesStepsEnabled; }
            set
            {
                m_AddActivitiesStepsEnabled = value;
                RaisePropertyChanged("AddActivitiesStepsEnabled");
            }
        }

        private bool m_IsHavingOnlyHADevices;
        /// <summary>
        /// Opens the dialog shown when an activity cannot be added, either because only home
        /// automation devices exist or because a Harmony 350 has no Watch TV recommendation.
        /// CloseDialog resets it.
        /// </summary>
        public bool IsHavingOnlyHADevices
        {
            get { return m_IsHavingOnlyHADevices; }
            set
            {
                m_IsHavingOnlyHADevices = value;
                RaisePropertyChanged("IsHavingOnlyHADevices");
            }
        }

        private string m_RemainingActivitiesText;
        /// <summary>
        /// Empty once the limit is reached or when the product has no limit. Otherwise it carries
        /// the number of activities still allowed.
        /// </summary>
        public string RemainingActivitiesText
        {
            get
            {
                return m_RemainingActivitiesText;
            }
            set
            {
                if (m_RemainingActivitiesText != value)
                {
                    m_RemainingActivitiesText = value;
                    RaisePropertyChanged("RemainingActivitiesText");
                }                
            }
        }

        private string m_MaxActivitiesAddedText;
        /// <summary>
        /// Holds the max-activities message while the count is at or under the limit. It is empty
        /// when the count exceeds the limit or when there is no limit.
        /// </summary>
        public string MaxActivitiesAddedText
        {
            get
            {
                return m_MaxActivitiesAddedText;
            }
            set
            {
                if (m_MaxActivitiesAddedText != value)
                {
                    m_MaxActivitiesAddedText = value;
                    RaisePropertyChanged("MaxActivitiesAddedText");
                }
            }
        }

        private ObservableCollection<string> m_FAQUrls = new ObservableCollection<string>();
        /// <summary>
        /// Starts as an empty collection, so HasDevicesWithFaq is false before any selection. The
        /// setter also re-raises HasDevicesWithFaq.
        /// </summary>
        public ObservableCollection<string> FAQUrls
        {
            get { return m_FAQUrls; }
            set
            {
                m_FAQUrls = value;
                RaisePropertyChanged("FAQUrls");
                OnFaqUrlsChanged();
            }
        }

        private string m_FaqActivityTitle;
        /// <summary>
        /// Uses the singular or plural resource format depending on how many FAQ entries were
        /// collected. See UpdateDeviceFaqs_HEDevices.
        /// </summary>
        public string FaqActivityTitle
        {
            get { return m_FaqActivityTitle; }
            set
            {
                m_FaqActivityTitle = value;
                RaisePropertyChanged("FaqActivityTitle");
            }
        }

        private string m_HeaderTextforViewSettings;
        /// <summary>
        /// Filled with the selected activity's name each time the selection changes.
        /// </summary>
        public string HeaderTextforViewSettings 
        {
            get { return m_HeaderTextforViewSettings; }
            set
            {
                m_HeaderTextforViewSettings = value;
                RaisePropertyChanged("HeaderTextforViewSettings");                                                
            }
        }

        private string m_ChangeSettingsMargin;
        /// <summary>
        /// A comma-separated thickness string for the view to bind as a margin. Initialize picks it
        /// by remote model.
        /// </summary>
        public string ChangeSettingsMargin
        {                  
            get { return m_ChangeSettingsMargin; }
            set 
            {
                m_ChangeSettingsMargin = value;
                RaisePropertyChanged("ChangeSettingsMargin");
            }            
        }

        private string m_FaqActivityLinkText;
        public string FaqActivityLinkText
        {
            get { return m_FaqActivityLinkText; }
            set
            {
                m_FaqActivityLinkText = value;
                RaisePropertyChanged("FaqActivityLinkText");
            }
        }

        private string m_HADevicesPopupHeader;
        public string HADevicesPopupHeader
        {
            get { return m_HADevicesPopupHeader; }
            set
            {
                m_HADevicesPopupHeader = value;
                RaisePropertyChanged("HADevicesPopupHeader");
            }
        }

        public string FaqIconImagePath
        {
            get
            {
                // Formats the resource template with the asset path stored under
                // "/martiniWeb/assetPath" and reads both again on each access.
                return string.Format(Resources.Tasks_Dashboard_Main_ActivityControl.FaqInfoIconImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
        }

        public bool HasDevicesWithFaq
        {
            get
            {
                // Computed on each read. The view learns of a change only through the FAQUrls
                // setter, so the collection must be replaced rather than edited.
                return FAQUrls != null && FAQUrls.Count > 0;
            }
        }

        private int m_FAQId;
        public int FAQId
        {
            get
            {
                return m_FAQId;
            }
            set
            {
                m_FAQId = value;
                RaisePropertyChanged("FAQId");
            }
        }

        private string m_TempletonButtonPressInfoMargin;
        /// <summary>
        /// ResolveActivityVisualState sets this when it auto-selects the first activity on a
        /// Harmony 350, using a different value for NeedsStepsAdded.
        /// </summary>
        public string TempletonButtonPressInfoMargin
        {
            get
            {
                return m_TempletonButtonPressInfoMargin;
            }
            set
            {
                m_TempletonButtonPressInfoMargin = value;
                RaisePropertyChanged("TempletonButtonPressInfoMargin");
            }
        }

        private string m_MsgforActivityCreationUsingHADevices;
        /// <summary>
        /// Initialize picks the Watch TV wording on a Harmony 350 and the home automation wording
        /// otherwise.
        /// </summary>
        public string MsgforActivityCreationUsingHADevices
        {
            get { return m_MsgforActivityCreationUsingHADevices; }
            set
            {
                m_MsgforActivityCreationUsingHADevices = value;
                RaisePropertyChanged("MsgforActivityCreationUsingHADevices");
            }
        }

        public string EntertainmentTabIconPath
        {
            // The file name is appended directly to the stored image asset path, so that path must
            // already end with a separator. The same holds for the two icons below.
            get { return GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "icon_entertainment.png"; }
        }

        public string HATabIconPath
        {
            get { return GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "icon_homeautomation.png"; }
        }

        public string DownArrowImagePath
        {
            get { return GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath") + "downarrow.png"; }
        }

        public double ViewOpacity
        {
            get { return m_viewOpacity; }
            set
            {
                if(m_viewOpacity != value)
                {
                    m_viewOpacity = value;
                    RaisePropertyChanged("ViewOpacity");
                }
            }
        }

        private string m_EmptyHomeControlDescription;
        public string EmptyHomeControlDescription
        {
            get
            {
                // The getter formats the resource with the product display name on every read, so
                // GlobalState.Product must be set. The setter only compares and notifies.
                return string.Format(Resources.Tasks_Dashboard_Main_DevicesControl.EmptyHomeControlDescription, GlobalState.Product.DisplayName);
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
                return string.Format(Resources.Tasks_Dashboard_Main_DevicesControl.EmptyHomeControlDescription1, GlobalState.Product.DisplayName);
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

        private string m_EmptyHomeControlDescriptionText;
        /// <summary>
        /// A stored copy of the same formatted text, set once in Initialize.
        /// </summary>
        public string EmptyHomeControlDescriptionText
        {
            get
            {
                return m_EmptyHomeControlDescriptionText;
            }
            set
            {
                if (m_EmptyHomeControlDescriptionText != value)
                {
                    m_EmptyHomeControlDescriptionText = value;
                    RaisePropertyChanged("EmptyHomeControlDescriptionText");
                }
            }
        }

        #endregion

        public ActivityControlViewModel()
            : base()
        {
             
            // The three subscriptions are made before Initialize. An available-activities change
            // or an account activity change reruns ActivityStateUpdate, and the alert-done message
            // resumes a paused edit or add-steps flow.
            Messenger.Subscribe<AvailableActivitiesChangedMessage>(HandleAvailableActivitiesChanged);
                         
            Messenger.Subscribe<ActivityCollectionChangedMessage>(
                HandleAccountActivityCollectionChangedMessage);
                        
            Messenger.Subscribe<DoneAlertActivityMessage>(HandleDoneAlertActivityMessage);
           

            // Fetched here because Initialize, through UpdateDeviceFaqs, may need the cache before
            // property injection could have run.
            ManufacturerCache = TaskServiceLocator.Get<WebManufacturerCache>();

            // Initialize reads GlobalState.Account and GlobalState.Product without null checks, so
            // both must be set before this view model is built.
            Initialize();

        }

        /// <summary>
        /// True while an add-steps request waits on the "mobileActivityAlert" page.
        /// ProceedWithAddActivityStepsRequest clears it.
        /// </summary>
        private bool m_alertForAddStepsActivity = false;
        public void HandleDoneAlertActivityMessage(DoneAlertActivityMessage doneAlertActivityMessage)
        {            
            // Add-steps takes precedence when both flags are set. With neither flag set the
            // message is ignored, for example when the alert was opened by another screen.
            if(m_alertForAddStepsActivity)
            {
                ProceedWithAddActivityStepsRequest();
            }
            else if (m_alertForChangeActivity)
            {
                ProceedWithChangeActivity();
            }
        }

        /// <summary>
        /// Fills the per-remote texts and device collections, hooks the activity collection,
        /// computes capability flags and limits, and then restores the earlier selection. Restoring
        /// the selection rebuilds the per-activity state through the SelectedActivity setter.
        /// </summary>
        private void Initialize()
        {
            // A Harmony 350 gets the display-devices header, the Watch TV creation message and a
            // different settings margin from the other remotes.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                HADevicesPopupHeader = Resources.Tasks_Dashboard_Main_ActivityControl.DisplayDevicesPopUpHeader;
                MsgforActivityCreationUsingHADevices = Resources.Tasks_Dashboard_Main_ActivityControl.MsgforWTVActivityCreation;
                IsTempletonRemote = true;
                ChangeSettingsMargin = "-10,0,0,25";
            }
            else
            {
                HADevicesPopupHeader = Resources.Tasks_Dashboard_Main_ActivityControl.HADevicesPopupHeader;
                MsgforActivityCreationUsingHADevices = Resources.Tasks_Dashboard_Main_ActivityControl.MsgforActivityCreationUsingHADevices;
                IsTempletonRemote = false;
                ChangeSettingsMargin = "0,0,0,18";
            }

            // Each home automation device is wrapped in a new DeviceEx, and the collection is
            // assigned once so the view gets one notification.
            var haDevices = new ObservableCollection<DeviceEx>();
            foreach (var device in GlobalState.HomeAutomationDevices)
            {
                haDevices.Add(new DeviceEx(device));
            }
            HADevices = haDevices;

            var entDeviceEx = new ObservableCollection<DeviceEx>();
            foreach (var device in GlobalState.Account.EntertainmentDevices)
            {
                entDeviceEx.Add(new DeviceEx(device));
            }
            EntDevices = entDeviceEx;

            AccountActivities = GlobalState.Account.Activities;
            if (AccountActivities != null)
            {
                // Keeps the add limit current as activities are added or removed. Only this
                // instance is hooked; a collection later assigned through the message handler is
                // not.
                AccountActivities.CollectionChanged += AccountActivities_CollectionChanged;
            }

            EmptyHomeControlDescriptionText = string.Format(Resources.Tasks_Dashboard_Main_DevicesControl.EmptyHomeControlDescription, GlobalState.Product.DisplayName);
            IsHarmonyLinkAccount = GlobalState.IsActiveRemoteRevue();
            SupportsNetflixAndSurfWeb = GlobalState.IsActiveRemoteHarmony800();
            // True when any device in GlobalState.Devices has the Dongle type.
            SupportsMakeVideoCall = HasDeviceSupportingVideoCall();
            // These run in this order because ResolveIsAddActivityAllowed needs AccountActivities.
            // Restoring the selection then triggers OnSelectedActivityChanged before the final
            // visual-state pass.
            ResolveIsAddActivityAllowed();
            RestorePreviouslySelectedActivity();            
            ActivityStateUpdate();
        }

        /// <summary>
        /// Returns false when GlobalState.Devices is null or empty, and true as soon as one Dongle
        /// device is found.
        /// </summary>
        private static bool HasDeviceSupportingVideoCall()
        {
            bool hasDeviceSupportingVideoCall = false;
            if (GlobalState.Devices != null && GlobalState.Devices.Count > 0)
            {
                if(GlobalState.Devices.Where(device => device.DeviceType == DeviceType.Dongle).FirstOrDefault() != null)
                {
                    hasDeviceSupportingVideoCall = true;
                }
            }

            return hasDeviceSupportingVideoCall;
        }

        /// <summary>
        /// Copies DevicesInActivity, which must not be null, into a new dictionary. When the
        /// HCRemote capability is present and home automation devices exist, it also adds the first
        /// home automation device with one PassThroughActivityRole. That device must not already be
        /// a key, or Dictionary.Add throws.
        /// </summary>
        public void UpdateDevicesInActivityForDisplay()
        {
            DevicesInActivityForDisplay = new Dictionary<Device, List<AbstractActivityRole>>();
            foreach (var d in DevicesInActivity)
            {
                DevicesInActivityForDisplay.Add(d.Key, d.Value);
            }

            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HCRemote) && GlobalState.HomeAutomationDevices.Count > 0)
            {
                DevicesInActivityForDisplay.Add(GlobalState.HomeAutomationDevices.FirstOrDefault(),
                                new List<AbstractActivityRole>() { new PassThroughActivityRole() });
            }
        }

        /// <summary>
        /// Finds the automation program tied to the selected activity and lists the home automation
        /// devices behind that program's devices, one entry per Udn.
        /// </summary>
        private void UpdateHADevicesInActivity()
        {
            // The collection is created before the lookup. If anything below throws, the exception
            // is swallowed and the entries added so far remain.
            HADevicesInActivity = new ObservableCollection<DeviceEx>();

            try
            {
                // All four parts of the automation config and a selection are required. Otherwise
                // the collection stays empty and ShowHATab ends up false.
                if (GlobalState.CurrentAutomationConfigData.AutomationConfig != null && 
                    GlobalState.CurrentAutomationConfigData.AutomationConfig.devices != null && 
                    GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways != null && 
                    GlobalState.CurrentAutomationConfigData.AutomationConfig.programs != null && 
                    SelectedActivity != null)
                {
                    // Matches the program whose activityId text equals the selected activity's id,
                    // ignoring case. When none matches, FirstOrDefault returns a default pair
                    // whose Key is null.
                    var programsWithCurrentActivity = GlobalState.CurrentAutomationConfigData.AutomationConfig.programs.FirstOrDefault(p => p.Value.activityId.Equals(SelectedActivity.ActivityId.ToString(), StringComparison.OrdinalIgnoreCase));

                    if(programsWithCurrentActivity.Key != null)
                    {
                        // Pairs each config device that belongs to the matched program with the
                        // gateway id it reports.
                        var gatewaysWithDevice = from d in GlobalState.CurrentAutomationConfigData.AutomationConfig.devices.Where(d => programsWithCurrentActivity.Value.devices.Contains(d.Key)) select new { gatewayId = d.Value.gatewayId, deviceId = d.Key };

                        foreach(var device in gatewaysWithDevice)
                        {
                            // The search order is supported home automation devices by gateway
                            // Udn, then unsupported ones by gateway Udn, and last Zigbee/Z-Wave
                            // devices by the device id itself.
                            var haDeviceInActivity = GlobalState.HomeAutomationDevices.FirstOrDefault(had => had.Udn.Equals(device.gatewayId, StringComparison.OrdinalIgnoreCase));
                            if (haDeviceInActivity == null)
                            {
                                haDeviceInActivity = GlobalState.NonSupportedHomeAutomationDevices.FirstOrDefault(had => had.Udn.Equals(device.gatewayId, StringComparison.OrdinalIgnoreCase));
                            }
                            if (haDeviceInActivity == null)
                            {
                                haDeviceInActivity = GlobalState.ZigbeeZWaveHomeAutomationDevices.FirstOrDefault(had => had.Udn.ToString().Equals(device.deviceId, StringComparison.OrdinalIgnoreCase));
                            }

                            // Two program devices behind the same gateway resolve to the same Udn.
                            // The check keeps one entry, so with three devices on two gateways the
                            // count is 2.
                            if (haDeviceInActivity != null && !HADevicesInActivity.Any(hia => hia.Udn.Equals(haDeviceInActivity.Udn, StringComparison.OrdinalIgnoreCase)))
                            {
                                HADevicesInActivity.Add(new DeviceEx(haDeviceInActivity));
                            }
                        }
                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// Rebuilds everything tied to the selection: the role map, the home automation lists, the
        /// tab headers and the FAQ links. It ends by refreshing the visual state and the add-steps
        /// flag.
        /// </summary>
        private void OnSelectedActivityChanged()
        {
            RaisePropertyChanged("IsHCOnlyActivity");

            if (SelectedActivity != null)
            {
                // Stored so that RestorePreviouslySelectedActivity can bring the same selection
                // back when this view model is created or activated again.
                GlobalState.SetValue("temp/DashboardSelectedActivity", SelectedActivity);

                var devicesDictionary =
                Calbelia.Harmony.Web.Library.Models.Activity.ActivityRolesHelper.GetRolesAssignedToDevices(
                    SelectedActivity);

                // InputTextVisibility is only ever set to true here: a browse activity with
                // exactly one participating device turns it on. An activity as the platform
                // answers it has no participating device ids (none counted).
                if ((SelectedActivity.ParticipatingDeviceIds != null && SelectedActivity.ParticipatingDeviceIds.Count == 1 && SelectedActivity.Type == ActivityType.Browse))
                {
                    InputTextVisibility = true;
                }

                // The SelectedActivity null test is always true inside this block. The outcome
                // rests on the Valid state and the Harmony 350 check.
                if (SelectedActivity != null && SelectedActivity.State == Calbelia.Harmony.Web.Data.Web.ActivityState.Valid && GlobalState.IsActiveRemoteHarmony350())
                {
                    IsTempletonRemote = true;
                }
                else
                {
                    IsTempletonRemote = false;
                }

                if (GlobalState.IsActiveRemoteHarmony800())
                {
                    // On a Harmony 800 the device holding the Silent role is dropped from the map
                    // when it has no other role. For example, a device holding only Silent is
                    // removed, while one holding Silent and Volume stays.
                    var silentRole = SelectedActivity.Roles.Where(role => role.GetRoleType() == ActivityRole.Silent).FirstOrDefault();
                    if (silentRole != null)
                    {
                        // The role's DeviceId.Value is cast to long so it can be compared with the
                        // other roles' ids. A Silent role with no DeviceId would throw here.
                        var silentRoleDevice = (long)silentRole.DeviceId.Value;
                        var rolesAssignedToDevice = SelectedActivity.Roles.Where(role => role.GetRoleType() != ActivityRole.Silent && (long)role.DeviceId.Value == silentRoleDevice).ToList();
                        if (rolesAssignedToDevice != null && rolesAssignedToDevice.Count == 0)
                        {
                            devicesDictionary.Remove(GlobalState.Account.GetDeviceById((long)silentRole.DeviceId.Value));
                        }
                    }
                }

                // HADevices is rebuilt on every selection, so a change to
                // GlobalState.HomeAutomationDevices shows up the next time an activity is picked.
                var haDevices = new ObservableCollection<DeviceEx>();
                foreach (var device in GlobalState.HomeAutomationDevices)
                {
                    haDevices.Add(new Calbelia.Harmony.Web.Data.Web.DeviceEx(device));
                }
                DevicesInActivity = devicesDictionary;
                HADevices = haDevices;

                // With DevicesInHomeAutomation, the tab shows only when the program lookup finds
                // devices. Without it, the tab always shows and lists every home automation
                // device.
                if (GlobalState.CurrentRemoteProduct.HasCapability(SupportedCapability.DevicesInHomeAutomation))
                {
                    UpdateHADevicesInActivity();
                    ShowHATab = HADevicesInActivity.Count > 0;
                }
                else
                {
                    ShowHATab = true;
                    HADevicesInActivity = haDevices;
                }

                HeaderTextforViewSettings = string.Format(Resources.Tasks_Dashboard_Main_ActivityControl.ViewSettingsHeader, SelectedActivity.Name);
                // The tab headers take their counts from the collections just assigned. For
                // example, 3 devices and 1 home automation device give "3" and "1" in the formats.
                EntertainmentHeader = string.Format(Resources.Tasks_Dashboard_Main_ActivityControl.EntertainmentTabHeader, DevicesInActivity.Count);
                HADevicesHeader = string.Format(Resources.Tasks_Dashboard_Main_ActivityControl.HomeControlTabHeader, HADevicesInActivity.Count);

                // Reports whether the account has any home automation device at all, separate from
                // the count for this activity.
                if (HADevices.Count == 0)
                {
                    IsHADevicesCountZero = true;
                }
                else
                {
                    IsHADevicesCountZero = false;
                }

                // May return before the FAQ links are filled, when a download is started. The
                // links then arrive through the download callback.
                UpdateDeviceFaqs();
            }

            // These run even when the selection is null, so the UI state and the add-steps flag
            // follow every assignment.
            ResolveActivityVisualState();
            UpdateAddActivitiesSteps();
        }

        /// <summary>
        /// With the HCRemote capability, downloads FAQ content for the first pairing device whose
        /// FaqContent is empty, one device per call. With no such device, or no account, it builds
        /// the links at once from what is cached.
        /// </summary>
        private void GetFaqContentForHomeAutomationDevice()
        {
            if(GlobalState.IsHCCapabilitySupported(SupportedCapability.HCRemote))
            {
                // Looks for the first device that is both an HC pairing device and still lacks
                // FaqContent. Devices already filled are passed over.
                var haDevice = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev) && string.IsNullOrEmpty(dev.FaqContent));
                if(haDevice == null || GlobalState.Account == null)
                {
                    UpdateDeviceFaqs_HEDevices();
                    return;
                }

                faqClient = new WebClient();
                faqClient.DownloadStringCompleted += Device_FaqClient_DownloadStringCompleted;
                // The device is passed as the user state so the completion handler knows which
                // device the text belongs to. The URL comes from the manufacturer cache for that
                // device's manufacturer, model and the remote's original product identifier.
                faqClient.DownloadStringAsync(new Uri(ManufacturerCache.GetFAQUrl(haDevice.Manufacturer, haDevice.ModelNumber, GlobalState.Account.ActiveRemote.OriginalProductIdentifier)), haDevice);
            }
        }

        private void Device_FaqClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Detaches first so a later download on a new client does not run this handler twice.
            faqClient.DownloadStringCompleted -= Device_FaqClient_DownloadStringCompleted;
            string errorString;

            // FaqContent of the device the download was asked for keeps the downloaded string,
            // which later goes into FAQUrls as it is. An error or an empty body is only logged and
            // stores nothing.
            var haDevice = e.UserState as Device;
            if (haDevice != null && e.Error == null && !string.IsNullOrEmpty(e.Result))
            {                                
                haDevice.FaqContent = e.Result.ToString();
            }
            else
            {
                // Without an exception, a failure means the body was empty, so the log text says
                // "200 response code with no content". Otherwise the exception message is logged.
                errorString = e.Error == null ? " 200 response code with no content" : e.Error.Message;
                ClientSideLogger.Log(TargetOperation.ClickModalLinkLearnMore, UserEventType.Error, TargetType.Controller, SubType.HttpRequest,
                    new NameValuePair
                    {
                        Name = "Device",
                        Value = "Manufacturer : " + (haDevice != null ? haDevice.Manufacturer : string.Empty) + " Model : " + (haDevice != null ? haDevice.ModelNumber : string.Empty) + " Product Identifier : " + GlobalState.Account.OriginalProductIdentifier
                    },
                    new NameValuePair() { Name = "comment", Value = "LoginController : Device_FaqClient_DownloadStringCompleted" + errorString });
            }
            // Runs on success and on failure alike, so the FAQ links are always rebuilt from
            // whatever FaqContent the devices hold.
            UpdateDeviceFaqs_HEDevices();
        }

        /// <summary>
        /// Takes the download path only when the HCRemote capability is present and home automation
        /// devices exist. Otherwise it builds the links straight from cached FaqContent.
        /// </summary>
        private void UpdateDeviceFaqs()
        {
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HCRemote) && GlobalState.HomeAutomationDevices.Count > 0)
            {
                GetFaqContentForHomeAutomationDevice();
                return;
            }

            UpdateDeviceFaqs_HEDevices();
        }

        /// <summary>
        /// Collects the distinct devices used by the selected activity's roles, plus every home
        /// automation device when the product supports them. It then gathers their FaqContent into
        /// FAQUrls and picks singular or plural texts.
        /// </summary>
        private void UpdateDeviceFaqs_HEDevices()
        {
            // Assigning a fresh empty collection first clears old links and raises
            // HasDevicesWithFaq. An activity with no roles therefore ends with no links.
            FAQUrls = new ObservableCollection<string>();
            var devices = new List<Device>();
            if (SelectedActivity != null && SelectedActivity.Roles != null && SelectedActivity.Roles.Count > 0)
            {
                // Only roles with a positive device id count. Each device is added once even when
                // it holds several roles.
                foreach (var role in SelectedActivity.Roles.Where(r => r.DeviceId != null && (long)r.DeviceId.Value > 0))
                {
                    var device = GlobalState.Account.GetDeviceById((long)role.DeviceId.Value);
                    if (device != null && !devices.Contains(device))
                    {
                        devices.Add(device);
                    }
                }
                
                // Home automation devices are added whether or not the activity uses them, as long
                // as the product supports home automation.
                if (GlobalState.ProductSupportsHomeAutomation)
                {
                    foreach (var haDevice in GlobalState.HomeAutomationDevices)
                    {
                        if (haDevice != null && !devices.Contains(haDevice))
                        {
                            devices.Add(haDevice);
                        }
                    }
                }

                if (devices != null && devices.Count > 0 && ManufacturerCache != null)
                {
                    //filtering
                    var faqUrls = new List<string>();
                    // Sorting by parent manufacturer and then parent model fixes the order in
                    // which FAQ texts are gathered.
                    foreach (var device in devices.OrderBy(d => d.ParentDeviceManufacturer).ThenBy(d => d.ParentDeviceModel))
                    {
                        // if device is having bluetooth as default PID then we do not want to show the bluetooth faq url.
                        if (GlobalState.Product.HasCapability(SupportedCapability.BluetoothPairing) && GlobalState.IsBluetoothSupportedDevice(device))
                        {
                            continue;
                        }

                        // Devices with no FaqContent give no link. On HC remotes that content
                        // comes from the download above.
                        if (string.IsNullOrEmpty(device.FaqContent))
                        {
                            continue;
                        }

                        faqUrls.Add(device.FaqContent);
                    }

                    if (faqUrls != null && faqUrls.Count > 0)
                    {
                        // The sorted, deduplicated list is what the view shows, while the counts
                        // below use the list before deduplication.
                        FAQUrls = RemoveDuplicateUrls(faqUrls);
                        
                        // Two devices with the same FAQ text give a count of 2 and the plural
                        // wording, even though FAQUrls then holds one entry.
                        if(faqUrls.Count == 1)
                        {
                            FaqActivityLinkText = Resources.Tasks_Dashboard_Main_ActivityControl.ActivitiesWithPartiallySupportedDevice;
                            FaqActivityTitle = Resources.Tasks_Dashboard_Main_ActivityControl.FaqActivityTitleSingularFormat(SelectedActivity.Name);
                        }
                        else
                        {
                            FaqActivityLinkText = Resources.Tasks_Dashboard_Main_ActivityControl.ActivitiesWithPartiallySupportedDevices;
                            FaqActivityTitle = Resources.Tasks_Dashboard_Main_ActivityControl.FaqActivityTitlePluralFormat(SelectedActivity.Name);
                        }                          
                    }
                }
            }
        }

        private void OnFaqUrlsChanged()
        {
            RaisePropertyChanged("HasDevicesWithFaq");
        }

        /// <summary>
        /// Sorts with the default string order and then drops exact, case-sensitive repeats. For
        /// example, ["b","a","b"] becomes ["a","b"].
        /// </summary>
        private ObservableCollection<string> RemoveDuplicateUrls(List<string> faqUrls)
        {
            return new ObservableCollection<string>(faqUrls.OrderBy(item => item).Distinct());
        }

        /// <summary>
        /// A change to the available activity types only refreshes the visual state.
        /// </summary>
        public void HandleAvailableActivitiesChanged(AvailableActivitiesChangedMessage obj)
        {
            ActivityStateUpdate();
        }

        /// <summary>
        /// Takes the current account collection again before refreshing, because the account may
        /// now hold a different collection instance.
        /// </summary>
        public void HandleAccountActivityCollectionChangedMessage(ActivityCollectionChangedMessage obj)
        {
            AccountActivities = GlobalState.Account.Activities;

            ActivityStateUpdate();
        }

        /// <summary>
        /// A single entry point for the message handlers and Initialize. It currently only
        /// refreshes the visual state.
        /// </summary>
        private void ActivityStateUpdate()
        {
            ResolveActivityVisualState();
        }

        /// <summary>
        /// Restores the activity stored under "temp/DashboardSelectedActivity" only if the account
        /// still contains it, using Activity's own equality. Otherwise the current selection is
        /// left as it is.
        /// </summary>
        private void RestorePreviouslySelectedActivity()
        {
            var selectedActivity = GlobalState.GetValue<Activity>("temp/DashboardSelectedActivity");
            if (GlobalState.Account.Activities.Contains(selectedActivity))
                SelectedActivity = selectedActivity;
        }

        /// <summary>
        /// An activity with non-empty Alternatives first goes to the "mobileActivityAlert" page.
        /// The flag set here lets HandleDoneAlertActivityMessage continue with
        /// ProceedWithChangeActivity.
        /// </summary>
        public void HandleChangeActivityClick()
        {
            // Cleared first so a flag left from an earlier abandoned alert cannot resume the wrong
            // flow.
            m_alertForChangeActivity = false;
            if (SelectedActivity != null && !string.IsNullOrEmpty(SelectedActivity.Alternatives))
            {
                m_alertForChangeActivity = true;
                Navigate("mobileActivityAlert");
                return;
            }

            ProceedWithChangeActivity();
        }

        /// <summary>
        /// For an Entertainment activity on a product with ContinueWatchingNetflix, it loads the
        /// features of app-capable devices before editing. Every other case goes straight to
        /// ProceedWithEditActivity.
        /// </summary>
        public void ProceedWithChangeActivity()
        {
            m_alertForChangeActivity = false;

            if (SelectedActivity != null && SelectedActivity.Type == ActivityType.Entertainment && GlobalState.Product.HasCapability(SupportedCapability.ContinueWatchingNetflix))
            {
                // Picks the devices whose capabilities include AppsAndServices at any priority.
                var devices = from d in GlobalState.Devices where d.DeviceCapabilitiesWithPriority.Any( dc => dc.DeviceCapability == DeviceCapabilityType.AppsAndServices) select d;

                var deviceIds = new ObservableCollection<long>();
                foreach (var device in devices)
                {
                    deviceIds.Add(device.DeviceId);
                }

                // With no such device there is nothing to query, and editing starts at once.
                if (deviceIds.Count > 0)
                {
                    UIStateHelper.ShowBusy();
                    // The busy indicator shown here is hidden in GetFeaturesComplete, which then
                    // continues to the edit.
                    UserFeatureManager.GetUserFeaturesAsync(deviceIds, GetFeaturesComplete, null);
                }
                else
                {
                    ProceedWithEditActivity();
                }
            }
            else
            {
                ProceedWithEditActivity();
            }
        }

        /// <summary>
        /// Keeps only the devices that have an online input whose name contains the configured
        /// online input name, and stores them globally. Editing then proceeds whatever the outcome.
        /// </summary>
        protected void GetFeaturesComplete(Dictionary<DeviceId, ObservableCollection<DeviceFeature>> result, ResponseData responseData)
        {
            UIStateHelper.HideBusy();

            Dictionary<DeviceId, ObservableCollection<DeviceFeature>> deviceFeatures = result;

            try
            {
                if (deviceFeatures != null)
                {
                    // A device qualifies when its first InputFeature has any input that is online
                    // and whose name contains NextflixOnlineInputName, compared in lowercase.
                    var netflixDeviceIds =
                        deviceFeatures.Where(
                            df =>
                            df.Value.OfType<InputFeature>().FirstOrDefault() != null &&
                            df.Value.OfType<InputFeature>().FirstOrDefault().AllInputs.Any(
                                i => (i.IsOnline && i.InputName.ToLower().Contains(ActivityUtilities.NextflixOnlineInputName.ToLower()))));

                    // Both queries are lazy and are evaluated again on each use. Removing entries
                    // from deviceFeatures therefore shrinks this result as the loop runs.
                    var surfDeviceIds =
                        deviceFeatures.Where(
                            df =>
                            !netflixDeviceIds.Contains(df));

                    // The increment lowers and then raises i, so i stays at 0. Each pass removes
                    // the first entry still left in the re-run query, and the loop ends when
                    // Count() reaches 0. For A (qualifying), B and C, it removes B and then C, and
                    // A remains.
                    for (int i = 0; i < surfDeviceIds.Count(); i--, i++)
                    {
                        deviceFeatures.Remove(surfDeviceIds.ElementAt(i).Key);
                    }

                    // Stored only when a result arrived. An exception while filtering is swallowed
                    // and leaves the global value unchanged.
                    GlobalState.AccountAppDevicesWithFeatures = deviceFeatures;
                }
            }
            catch { }

            ProceedWithEditActivity();
        }

        /// <summary>
        /// Publishes the selection under three state keys and marks the flow as Edit. After the
        /// store initializes it navigates with a new state that carries the store.
        /// </summary>
        public void ProceedWithEditActivity()
        {
            var store = ServiceLocator.GetInstance().Get<ActivityStore>();

            GlobalState.SetValue("/temp/selectedActivity", SelectedActivity);
            GlobalState.SetValue("martiniWeb/TempActivity", SelectedActivity);           
            GlobalState.SetValue("temp/ActivitySetupFlow", ActivitySetupFlow.Edit);

            UIStateHelper.ShowBusy();

            // The busy indicator stays up until the store's callback runs. The store reaches the
            // next screen through "temp/activityStore".
            store.Initialize(SelectedActivity, () =>
                                                   {
                                                       var newState = new StateBase();
                                                       newState.SetState("temp/activityStore", store);
                                                       UIStateHelper.HideBusy();

                                                       // A Harmony 350 edits by going back to device
                                                       // selection. Other remotes open the change-activity
                                                       // screen.
                                                       if (GlobalState.IsActiveRemoteHarmony350())
                                                       {
                                                           Navigate("activityDevicesSelection", newState);
                                                       }
                                                       else
                                                       {
                                                           Navigate("changeActivity", newState);
                                                       }
                                                   });            
        }

        /// <summary>
        /// Mirrors HandleChangeActivityClick: Alternatives route through the alert page first, and
        /// the add-steps flag marks which flow to resume.
        /// </summary>
        public void HandleAddActivityStepsRequest()
        {
            m_alertForAddStepsActivity = false;
            if (SelectedActivity != null && !string.IsNullOrEmpty(SelectedActivity.Alternatives))
            {
                m_alertForAddStepsActivity = true;
                Navigate("mobileActivityAlert");
                return;
            }

            ProceedWithAddActivityStepsRequest();
        }

        /// <summary>
        /// Unlike the edit path, this clears "martiniWeb/TempActivity" and leaves the setup flow
        /// key untouched before opening the add-steps screen.
        /// </summary>
        public void ProceedWithAddActivityStepsRequest()
        {
            m_alertForAddStepsActivity = false;
            var store = ServiceLocator.GetInstance().Get<ActivityStore>();

            GlobalState.SetValue("/temp/selectedActivity", SelectedActivity);
            GlobalState.SetValue<Activity>("martiniWeb/TempActivity", null);

            UIStateHelper.ShowBusy();
            store.Initialize(SelectedActivity, () =>
                                                   {
                                                       var newState = new StateBase();
                                                       newState.SetState("temp/activityStore", store);
                                                       UIStateHelper.HideBusy();

                                                       Navigate("addStepsToActivity", newState);
                                                   });
        }

        /// <summary>
        /// Starts a store for a new activity of the given type and navigates once it is ready.
        /// </summary>
        protected void CreateActivityStoreAndNavigate(ActivityType activityType, string navigationUri)
        {
            // The view is hidden while the store initializes and shown again after navigating.
            ViewOpacity = 0;
            var store = ServiceLocator.GetInstance().Get<ActivityStore>();
            UIStateHelper.ShowBusy();
            store.Initialize(activityType, () =>
                                                   {
                                                       var newState = new StateBase();
                                                       newState.SetState("temp/activityStore", store);
                                                       UIStateHelper.HideBusy();
                                                       Navigate(navigationUri, newState);
                                                       ViewOpacity = 1;
                                                   });
        }

        /// <summary>
        /// Stops with the dialog when home automation devices exist but no entertainment devices do
        /// and home automation is supported. Otherwise a Harmony 350 reloads activity types first,
        /// and other remotes navigate straight to "addActivity" as a new flow.
        /// </summary>
        public void HandleAddActivityRequest()
        {
            if (HADevices.Count >= 1 && EntDevices.Count == 0 && IsHomeAutomationSupported)
            {
                IsHavingOnlyHADevices = true;
                return;
            }

            // ProceedToNavigation runs as the reload callback and hides the busy indicator shown
            // here.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                UIStateHelper.ShowBusy();
                ActivitiesCache.ReloadAvailableActivityTypes(ProceedToNavigation);
            }
            else
            {
                // The busy indicator shown here is not hidden in this class; the navigated screen
                // must handle it.
                IsHavingOnlyHADevices = false;
                GlobalState.SetValue("temp/ActivitySetupFlow", ActivitySetupFlow.New);
                UIStateHelper.ShowBusy();
                Messenger.Publish<WFMNavigationRequest>(new WFMNavigationRequest("addActivity"));
            }
        }

        /// <summary>
        /// Goes straight to the Watch TV setup when the reloaded recommendations include a WatchTV
        /// type. Otherwise it shows the same dialog as a home-automation-only account.
        /// </summary>
        public void ProceedToNavigation()
        {
            UIStateHelper.HideBusy();
            var recommendedActivities = GlobalState.GetValue<ObservableCollection<RecommendedActivity>>("/temp/recommendedAvailableActivityTypes");
            StateFactory.GetStateInstance(StateType.InteractionState, null);

            if (recommendedActivities != null)
            {
                if(recommendedActivities.Any(x => x.Type == ActivityType.WatchTV))
                {
                    CreateActivityStoreAndNavigate(ActivityType.WatchTV, "AddWatchTv");
                    return;
                }
            }

            IsHavingOnlyHADevices = true;
        }

        /// <summary>
        /// Resets the flag that opens the dialog.
        /// </summary>
        public void CloseDialog()
        {
            IsHavingOnlyHADevices = false;
        }

        /// <summary>
        /// Makes bindings read LastActivityDeletionError again without changing it.
        /// </summary>
        public void CheckActivityCount()
        {
            RaisePropertyChanged("LastActivityDeletionError");
        }

        /// <summary>
        /// Deletes the selected activity in one of three ways. Each way hides the busy indicator
        /// shown here when its callback finishes.
        /// </summary>
        public void HandleDeleteActivityRequest()
        {
            if(SelectedActivity == null)
                return;

            var store = ServiceLocator.GetInstance().Get<ActivityStore>();
            UIStateHelper.ShowBusy();

            // A Harmony Link account reloads the whole activity list after the delete, through
            // OnDeleteActivity_completed.
            if (IsHarmonyLinkAccount)
            {
                store.DeleteActivity(SelectedActivity.Id, OnDeleteActivity_completed);
            }
            else if (GlobalState.IsActiveRemoteHarmonyTouch())
            {
                // On a Harmony Touch, deleting the tuning-default activity first goes through the
                // favorite profile. The actual delete then happens in DeleteActivity.
                if (SelectedActivity.IsTuningDefault)
                {
                    profileController = (FavoriteProfileController)ServiceLocator.GetInstance().Get(typeof(FavoriteProfileController));
                    profileController.OnUserProfileGetCompleted += profileController_OnUserProfileGetCompleted;
                    profileController.GetUserProfile();
                }
                else
                {
                    store.DeleteActivity(SelectedActivity.Id, d =>
                    {
                        UpdateActivityCount();
                        UIStateHelper.HideBusy();
                    });
                }
            }
            else
            {
                store.DeleteActivity(SelectedActivity.Id, d =>
                {
                    UpdateActivityCount();
                    UIStateHelper.HideBusy();
                });
            }


            // The sync flag is set as soon as the delete is requested, before any callback runs,
            // unless the guided flag is set.
            if(!GetStateValue<bool>(StateType.GlobalState, "/martiniWeb/isGuided"))
            {
                Account.SetAccountSyncRequired(true);
            }
        }

        /// <summary>
        /// Only on a Harmony Smart Control with a known product: one remaining activity sets the
        /// error, and any other count clears it. For example, a count of 1 sets it and 2 clears it.
        /// </summary>
        private void UpdateActivityCount()
        {
            if (GlobalState.IsActiveRemoteHarmonySmartControl() && GlobalState.Product != null)
            {
                // The null check is on the account's collection, but the count comes from
                // AccountActivities. After Initialize both refer to the same instance.
                if (GlobalState.Account.Activities != null && AccountActivities.Count() == 1)
                {
                    LastActivityDeletionError = true;
                }
                else
                {
                    LastActivityDeletionError = false;
                }
            }
        }

        /// <summary>
        /// Detaches first, then updates the profile before deleting when the activity assigns a
        /// DisplayPicture device and the controller has a selected device. Otherwise it deletes
        /// right away.
        /// </summary>
        void profileController_OnUserProfileGetCompleted(object sender, ProfileEventArgs e)
        {
            profileController.OnUserProfileGetCompleted -= profileController_OnUserProfileGetCompleted;

            if (ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.DisplayPicture, SelectedActivity) != null && profileController.m_SelectedDevice != null)
            {
                profileController.OnProfileUpdateCompleted += profileController_OnProfileUpdateCompleted;
                profileController.UpdateUserProfile();
            }
            else
            {
                DeleteActivity();
            }
        }

        /// <summary>
        /// Runs once per update, because the handler detaches itself before deleting.
        /// </summary>
        void profileController_OnProfileUpdateCompleted(object sender, System.EventArgs e)
        {
            profileController.OnProfileUpdateCompleted -= profileController_OnProfileUpdateCompleted;
            DeleteActivity();
        }

        /// <summary>
        /// Queues the delete on the current deployment's dispatcher. Its callback only hides the
        /// busy indicator, without updating the activity count.
        /// </summary>
        private void DeleteActivity()
        {
            var store = ServiceLocator.GetInstance().Get<ActivityStore>();

            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                store.DeleteActivity(SelectedActivity.Id, d =>
                {
                    UIStateHelper.HideBusy();
                });
            });
        }

        /// <summary>
        /// The response is not inspected; the activity list is reloaded either way.
        /// </summary>
        private void OnDeleteActivity_completed(ResponseData responseData)
        {
            var store = ServiceLocator.GetInstance().Get<ActivityStore>();
            store.GetActivities(GetActivities_Completed);
        }

        /// <summary>
        /// Replaces the contents of the existing global collection instead of the reference, so its
        /// CollectionChanged subscribers see each clear and add.
        /// </summary>
        private void GetActivities_Completed(ObservableCollection<Calbelia.Harmony.Web.Data.Web.Activity> activities, ResponseData responseData)
        {
            //Update to global state activities
            if (GlobalState.Account.Activities == null)
            {
                GlobalState.Account.Activities = new ObservableCollection<Calbelia.Harmony.Web.Data.Web.Activity>();
            }

            // Clear and each Add raise CollectionChanged. When this is the collection hooked in
            // Initialize, the add limit is recomputed after every step.
            GlobalState.Account.Activities.Clear();
            activities.ToList().ForEach(a =>
            {
                GlobalState.Account.Activities.Add(a);
            });

            UIStateHelper.HideBusy();
        }

        #region Disable Activities methods

        /// <summary>
        /// Any change to the activity collection, including each step of a refill, recomputes the
        /// add limit.
        /// </summary>
        void AccountActivities_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ResolveIsAddActivityAllowed();
        }

        /// <summary>
        /// With a product limit, it compares the activity count with MaxActivities and builds both
        /// limit texts. Without a limit, adding is refused only on a Harmony 350, and the texts are
        /// cleared.
        /// </summary>
        protected void ResolveIsAddActivityAllowed()
        {
            IsMaxActivityAdded = true;
            if (GlobalState.Product.MaxActivities != null)
            {
                // MaxActivities is not null in this branch. For example, 4 activities with a limit
                // of 6 allows adding, and 6 of 6 does not.
                IsAddActivityAllowed = AccountActivities.Count < GlobalState.Product.MaxActivities;
                int maxActivities = GlobalState.Product.MaxActivities?? 0;
                int activityAdded =  AccountActivities.Count;
                string deviceName = GlobalState.Product.DisplayName;
                
                // With a limit of 6 and 4 activities, the text is formatted with 2 remaining. At 6
                // or more activities it is empty.
                RemainingActivitiesText = maxActivities > activityAdded ? Resources.Tasks_Dashboard_Main_ActivityControl.AddActivitiesActionTextFormat(deviceName, 
                    maxActivities - activityAdded) : string.Empty;

                // Set while the count is at or under the limit. With 6 of 6 the text is shown;
                // with 7 of 6 it is empty.
                MaxActivitiesAddedText = maxActivities >= activityAdded ? Resources.Tasks_Dashboard_Main_ActivityControl.MaxActivitiesAddedFormat(deviceName) : string.Empty;

                if(GlobalState.IsActiveRemoteHarmony350() && !IsAddActivityAllowed)
                {
                    IsMaxActivityAdded = false;
                }
            }
            else
            {
                // Without a MaxActivities value, a Harmony 350 still refuses new activities and
                // every other remote allows them.
                if (GlobalState.IsActiveRemoteHarmony350())
                {
                    IsAddActivityAllowed = false;
                }
                else
                {
                    IsAddActivityAllowed = true;
                }
                RemainingActivitiesText = String.Empty;
                MaxActivitiesAddedText = String.Empty;
            }

            // Runs here as well because this method is also reached from collection changes, not
            // only from selection changes.
            UpdateAddActivitiesSteps();
        }

        /// <summary>
        /// Lets steps be added unless the activity still needs steps added. Nothing changes when no
        /// activity is selected.
        /// </summary>
        protected void UpdateAddActivitiesSteps()
        {
            if(SelectedActivity != null)
            {
                if(SelectedActivity.State != Calbelia.Harmony.Web.Data.Web.ActivityState.NeedsStepsAdded)
                {
                    AddActivitiesStepsEnabled = true;
                }
                else
                {
                    AddActivitiesStepsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Chooses None, Selected or Unselected. On a Harmony 350 with no selection it selects the
        /// first activity instead of showing Unselected.
        /// </summary>
        private void ResolveActivityVisualState()
        {
            // An empty account shows the None state even when a selection remains, so
            // AccountActivities must not be null here.
            if (AccountActivities.Count == 0)
            {
                ActivityState = ActivityUIState.None;
                return;
            }

            if (SelectedActivity != null)
            {
                ActivityState = ActivityUIState.Selected;
            }
            else if (GlobalState.IsActiveRemoteHarmony350() && AccountActivities.Count > 0)
            {
                // Assigning the selection reruns OnSelectedActivityChanged, which calls this
                // method again and then reaches the Selected branch. So ActivityState becomes
                // Selected without being set here.
                SelectedActivity = AccountActivities.FirstOrDefault();
                
                if (SelectedActivity.State == Calbelia.Harmony.Web.Data.Web.ActivityState.NeedsStepsAdded)
                {
                    TempletonButtonPressInfoMargin = "0, -10, 0, 0 ";
                }
                else
                {
                    TempletonButtonPressInfoMargin = "0, 45, 0, 0 ";                    
                }
            }
            else
            {
                ActivityState = ActivityUIState.Unselected;
            }
        }

        #endregion

        /// <summary>
        /// On each activation it restores the stored selection and recomputes the deletion error
        /// before the base class runs its own handling.
        /// </summary>
        protected override void Activated()
        {
            RestorePreviouslySelectedActivity();
            UpdateActivityCount();
            base.Activated();
        }
    }
}
