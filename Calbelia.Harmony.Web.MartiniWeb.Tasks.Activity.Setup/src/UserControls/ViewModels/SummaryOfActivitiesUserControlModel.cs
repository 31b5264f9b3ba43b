/*
 * Drives the activity summary screen: it reads the account's activities, product capabilities and
 * home automation data from GlobalState and turns them into bindable texts, flags, device name
 * lists and FAQ links. UpdateProperties is the central refresh; it runs on activation, from
 * UpdateViewModel, and from the two activity messages once the first
 * AvailableActivitiesChangedMessage has been handled. It also rebuilds the FAQ list, which may
 * start an asynchronous FAQ download whose completion rebuilds the list again. Setting
 * SelectedActivity rebuilds the device names for that activity, including home control devices
 * resolved from the automation config. Delete, edit and add actions go through ActivityStore
 * callbacks with the busy indicator shown around them, and the guided flow buttons report their
 * choice through OperationComplete.
 */
using C1.Silverlight.DataGrid;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Core.Controls;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;

using Ninject.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;

    public class SummaryOfActivitiesUserControlModel : ViewModel, IGuidableViewModel
    {
        /// <summary>
        /// Holds the client of the FAQ download started by GetFaqContentForHomeAutomationDevice, so
        /// the completion handler can detach itself from that same client; each new download
        /// replaces it.
        /// </summary>
        private WebClient faqClient;
        /// <summary>
        /// Stays true until HandleAvailableActivityChanged has run once; while it is true, neither
        /// message handler calls UpdateProperties, so refreshes come only from Activated or
        /// UpdateViewModel.
        /// </summary>
        private bool m_FirstTimeInitiatized = true;

        /// <summary>
        /// Indicates for more activities available
        /// </summary>
        private bool m_MoreActivitiesAvailable;
        private bool m_NoActivitiyAvailable;
        private bool m_ActivityAvailableTempleton;
        private bool m_ShowHADevicesInfo;
        private string m_FaqActivityTitle;
        private string m_FaqActivityLinkText;
        private bool m_HasAnyActivitiyAvailable;
        private List<string> m_DevicesInActivty;
        /// <summary>
        /// Starts at one pixel on every side, the same value IsActivitySelected sets when an
        /// activity is deselected.
        /// </summary>
        private Thickness borderThickness = new Thickness(1);
        private string m_HADevicesInfoText;
        private string m_FAQPanelMargin;
        private string m_AddActivityButtonMargin;
        private string m_SummaryTitleText;
        private string m_AddActivityButtonText;
        private string m_NextTipText;
        private RelayCommand m_AddMoreCommand;
        private string m_DeleteLaterText;
        private bool m_IsHarmonyLinkAccount;
        private bool m_IsHarmony350Account;
        private string m_RemainingActivitiesText;
        private bool m_IsRemainingActivitiesTextVisible;
        private string m_WarningForNoActivicty;
        /// <summary>
        /// Starts empty so bindings have a collection before any FAQ rebuild;
        /// UpdateDeviceFAQs_HEDevices later clears it or replaces it.
        /// </summary>
        private ObservableCollection<string> m_FAQUrls = new ObservableCollection<string>();
        private string m_LearnActivities;
        private string m_ControlMultipleDevice;
        private string m_WatchVideo;
        private ObservableCollection<DeviceEx> m_HADevicesInActivity;
        /// <summary>
        /// Injected; UpdateDeviceFAQs_HEDevices builds no FAQ list while it is null, and
        /// GetFaqContentForHomeAutomationDevice asks it for the FAQ download address.
        /// </summary>
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        private Activity m_SelectedActivity;
        private bool m_IsActivitySelected;
        private double myObjTop;
        private double myObjLeft;
        private bool m_IsCustomActivity;
        /// <summary>
        /// Starts fully opaque; CreateActivityStoreAndNavigate drops it to zero while a store
        /// initializes and restores it in the callback.
        /// </summary>
        private double m_viewOpacity = 1;
        private bool m_HasDevicesWithFaq;

        /// <summary>
        /// Set true by ExecuteAddMoreCommand when the account has only home automation devices, and
        /// cleared by CloseDialog or by a normal add.
        /// </summary>
        private bool m_IsHavingOnlyHADevices;

        /// <summary>
        /// Constructor
        /// </summary>
        public SummaryOfActivitiesUserControlModel()
        {
            // CanAddMoreActivities is passed as the command's can-execute check, next to the
            // action it guards.
            AddMoreCommand = new RelayCommand(ExecuteAddMoreCommand, CanAddMoreActivities);
            // Subscriptions are made once per instance, so every later message of these types runs
            // its handler on this view model.
            Messenger.Subscribe<ActivityCollectionChangedMessage>(HandleActivityCollectionChanged);
            Messenger.Subscribe<AvailableActivitiesChangedMessage>(HandleAvailableActivityChanged);
            Messenger.Subscribe<DisplayRequestMessages>(ChangeSettings);
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
        }

        /// <summary>
        /// Refreshes everything from GlobalState when the view becomes active, then falls back to
        /// the last activity when none is selected. UpdateProperties has to run first because it
        /// sets HasAnyActivitiyAvailable, which the selection check reads; when Activities is null,
        /// that flag keeps its previous value.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            UpdateProperties();

            if (SelectedActivity == null && HasAnyActivitiyAvailable)
            {
                SelectedActivity = GlobalState.Account.Activities.LastOrDefault(); 
            }

            // Rebuilds HADevicesInActivity for the current selection; the returned name list is
            // not stored here, because DevicesInActivty is assigned by the SelectedActivity
            // setter.
            GetDevicesInSelectedActivity();
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Controls the visibility/enabled state of AddMore command
        /// </summary>
        /// <returns>True if more activities available to ADD, false otherwise</returns>
        public bool CanAddMoreActivities()
        {
            // Only Link and 350 accounts are limited, and only an exact count match blocks: with
            // MaxActivities 5 and five activities this returns false, while a null MaxActivities
            // never equals the count, so adding stays allowed.
            if ((IsHarmonyLinkAccount || IsHarmony350Account) && GlobalState.Account.Activities != null && GlobalState.Account.Activities.Count == GlobalState.Product.MaxActivities)
            {
                return false;
            }

            return true;
        }

        public bool IsHCOnlyActivity
        {
            get
            {
                // True only for a built activity on a product with HOME_CONTROL_V1 whose
                // participant list is null or empty; the SelectedActivity setter raises a change
                // for this property on every assignment.
                return SelectedActivity != null
                       && GlobalState.Product != null
                       && GlobalState.Product.HasCapability(SupportedCapability.HOME_CONTROL_V1, false)
                       && SelectedActivity.State == ActivityState.Built
                       && (SelectedActivity.ParticipatingDeviceIds == null || !(SelectedActivity.ParticipatingDeviceIds.Count > 0));
            }
        }

        /// <summary>
        /// Property to indicate if more activities to ADD available
        /// </summary>
        public bool MoreActivitiesAvailable
        {
            get
            {
                return m_MoreActivitiesAvailable;
            }
            set
            {
                // Raises only on a real change; ChangeSettings and ExecuteAddMoreCommand also
                // write this flag directly, outside UpdateProperties.
                if (m_MoreActivitiesAvailable != value)
                {
                    m_MoreActivitiesAvailable = value;
                    RaisePropertyChanged("MoreActivitiesAvailable");
                }
            }
        }

        /// <summary>
        /// Written by UpdateProperties from the activity count, by ChangeSettings from a message,
        /// and by ExecuteAddMoreCommand, so it holds whichever of these ran last.
        /// </summary>
        public bool NoActivitiyAvailable
        {
            get
            {
                return m_NoActivitiyAvailable;
            }
            set
            {
                if (m_NoActivitiyAvailable != value)
                {
                    m_NoActivitiyAvailable = value;
                    RaisePropertyChanged("NoActivitiyAvailable");
                }
            }
        }

        public bool ActivityAvailableTempleton
        {
            get
            {
                return m_ActivityAvailableTempleton;
            }
            set
            {
                if (m_ActivityAvailableTempleton != value)
                {
                    m_ActivityAvailableTempleton = value;
                    RaisePropertyChanged("ActivityAvailableTempleton");
                }
            }
        }

        public bool ShowHADevicesInfo
        {
            get
            {
                return m_ShowHADevicesInfo;
            }
            set
            {
                // Raises on every assignment, unlike the guarded setters, so each UpdateProperties
                // run notifies the binding again even when the value is unchanged.
                m_ShowHADevicesInfo = value;
                RaisePropertyChanged("ShowHADevicesInfo");
            }
        }

        public string FaqActivityTitle
        {
            get
            {
                return m_FaqActivityTitle;
            }
            set
            {
                m_FaqActivityTitle = value;
                RaisePropertyChanged("FaqActivityTitle");
            }
        }

        public string FaqActivityLinkText
        {
            get
            {
                return m_FaqActivityLinkText;
            }
            set
            {
                m_FaqActivityLinkText = value;
                RaisePropertyChanged("FaqActivityLinkText");
            }
        }

        /// <summary>
        /// UpdateProperties sets it as the opposite of NoActivitiyAvailable from the account count;
        /// Activated and UpdateViewModel read it to decide whether to pick a default activity.
        /// </summary>
        public bool HasAnyActivitiyAvailable
        {
            get
            {
                return m_HasAnyActivitiyAvailable;
            }
            set
            {
                if (m_HasAnyActivitiyAvailable != value)
                {
                    m_HasAnyActivitiyAvailable = value;
                    RaisePropertyChanged("HasAnyActivitiyAvailable");
                }
            }
        }

        public List<string> DevicesInActivty
        {
            get
            {
                return m_DevicesInActivty;
            }
            set
            {
                // Assigned a new list each time the selection changes; a List raises no change
                // events of its own, so replacing it is what updates the view.
                m_DevicesInActivty = value;
                RaisePropertyChanged("DevicesInActivty");
            }
        }

        public string HADevicesInfoText
        {
            get
            {
                return m_HADevicesInfoText;
            }

            set
            {
                m_HADevicesInfoText = value;
                RaisePropertyChanged("HADevicesInfoText");
            }
        }

        public string FAQPanelMargin
        {
            get
            {
                return m_FAQPanelMargin;
            }
            set
            {
                m_FAQPanelMargin = value;
                RaisePropertyChanged("FAQPanelMargin");
            }
        }

        public string AddActivityButtonMargin
        {
            get
            {
                return m_AddActivityButtonMargin;
            }
            set
            {
                m_AddActivityButtonMargin = value;
                RaisePropertyChanged("AddActivityButtonMargin");
            }
        }

        /// <summary>
        /// Event handler for activity collection changed message
        /// </summary>
        /// <param name="obj">Activity Collection changed event</param>
        public void HandleActivityCollectionChanged(ActivityCollectionChangedMessage obj)
        {
            // Before the first AvailableActivitiesChangedMessage has been handled, the refresh is
            // skipped.
            if (!m_FirstTimeInitiatized)
            {
                UpdateProperties();
            }

            // Touch and Smart Control remotes request an activity update on every collection
            // change, even while the refresh above is skipped.
            if (GlobalState.IsActiveRemoteHarmonyTouch() || GlobalState.IsActiveRemoteHarmonySmartControl())
            {
                Messenger.Publish(new UpdateActivityRequest());
            }
        }

        /// <summary>
        /// Event handler for available activity changed
        /// </summary>
        /// <param name="obj">Available activity changed event</param>
        public void HandleAvailableActivityChanged(AvailableActivitiesChangedMessage obj)
        {
            // The first message only arms later refreshes; from the second message on, each one
            // recomputes the properties.
            if (!m_FirstTimeInitiatized)
            {
                UpdateProperties();
            }

            m_FirstTimeInitiatized = false;
        }

        /// <summary>
        /// Event handler for Display Request Messages
        /// </summary>
        /// <param name="obj">DisplayRequestMessages</param>
        public void ChangeSettings(DisplayRequestMessages obj)
        {
            // Takes the two flags as sent, overriding what UpdateProperties derived until the next
            // refresh.
            NoActivitiyAvailable = obj.NoActivitiyAvailable;
            MoreActivitiesAvailable = obj.MoreActivitiesAvailable;
        }

        /// <summary>
        /// Update view model properties based on GlobalState
        /// </summary>        
        protected void UpdateProperties()
        {
            // Stays 0 when Activities is null; that case then follows the zero-activity texts
            // below while NoActivitiyAvailable and HasAnyActivitiyAvailable keep their previous
            // values.
            int totalNoOfActivities = 0;

            IsHarmonyLinkAccount = GlobalState.IsActiveRemoteRevue() || GlobalState.IsActiveRemoteOlive();
            ShowHADevicesInfo = GlobalState.ProductSupportsHomeAutomation && GlobalState.HomeAutomationDevices.Count > 0;
            // The info text is assigned on every refresh, whether or not ShowHADevicesInfo ends up
            // true.
            HADevicesInfoText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.HCProductHADeviceInfo;
          
            if (GlobalState.Account.Activities != null)
            {
                totalNoOfActivities = GlobalState.Account.Activities.Count;
                NoActivitiyAvailable = (totalNoOfActivities == 0) ? true : false;
                HasAnyActivitiyAvailable = (totalNoOfActivities == 0) ? false : true;
            }

            // Reads HasAnyActivitiyAvailable, so it must come after the count check: a 350 remote
            // with no activities is not counted as a 350 account here, which changes
            // CanAddMoreActivities and the single-activity title.
            IsHarmony350Account = GlobalState.IsActiveRemoteHarmony350() && HasAnyActivitiyAvailable;

            if (GlobalState.IsActiveRemoteHarmony350())
            {
                AddActivityButtonText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.AddWatchTV;
                FAQPanelMargin = "0, -25, 0, 15";
            }
            else
            {
                AddActivityButtonText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.AddMoreActivitiesForNAdded;
                FAQPanelMargin = "0, -55, 0, 45";
            }

            string productName = GlobalState.Product.DisplayName;
            // The remaining count is shown only for Link accounts with a known limit. Example:
            // MaxActivities 5 and 2 activities give the format text for 3; 5 or more activities
            // give the max-limit text.
            if (IsHarmonyLinkAccount && GlobalState.Product.MaxActivities != null)
            {
                int maxActivities = GlobalState.Product.MaxActivities.Value;
                RemainingActivitiesText = RemainingActivitiesText = maxActivities > totalNoOfActivities
                                        ? Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.RemainingActivitiesFormat(maxActivities - totalNoOfActivities)
                                        : Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.RemainingActivitiesMaxLimit;
                IsRemainingActivitiesTextVisible = true;
            }
            else
            {
                RemainingActivitiesText = string.Empty;
                IsRemainingActivitiesTextVisible = false;
            }

            // Picks title, warning and tip texts by count: 0, exactly 1, or more. The one and many
            // branches clear the texts the zero branch sets, while the zero branch leaves
            // NextTipText and LearnActivities as they were.
            switch (totalNoOfActivities)
            {
                case 0:
                    if (GlobalState.IsActiveRemoteHarmony350())
                    {
                        SummaryTitleText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.NoWatchTVActivityTempleton;
                        WarningForNoActivicty = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.WarningForNoActivityTempleton;
                    }
                    else
                    {
                        SummaryTitleText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.Added0Activities;
                        // Link accounts get their own no-activity warning; other non-350 products
                        // get the generic one.
                        WarningForNoActivicty = (IsHarmonyLinkAccount == true) ? Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.WarningForNoActivityHarmonyLink : Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.WarningForNoActivity;
                    }
                    
                    ControlMultipleDevice = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.ControlMultipleDevice;
                    WatchVideo = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.WatchVideo;
                    DeleteLaterText = string.Empty;
                    
                    break;
                case 1:
                    if (IsHarmony350Account)
                    {
                        SummaryTitleText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.AddedWatchTVActivity;
                    }
                    else
                    {
                        SummaryTitleText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.Added1ActivityFormat(productName);
                    }
                    
                    DeleteLaterText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.DeleteLater;
                    // Chained assignment clears the four zero-activity texts in one statement.
                    ControlMultipleDevice = WarningForNoActivicty = WatchVideo = LearnActivities = string.Empty;

                    // Remote types are checked in a fixed order and the first match wins; a built
                    // HarmonyAchat activity anywhere on the account switches Touch to the app tip
                    // and is the only way scanning base stations show a tip.
                    if (GlobalState.IsActiveRemoteHarmonyTouch())
                    {
                        NextTipText = GlobalState.Account.Activities.Any(a => a.Type == ActivityType.HarmonyAchat && a.State == ActivityState.Built)
                                      ? Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipSomeActivitiesHarmonyApp
                                      : Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipSomeActivities;
                    }
                    else if (GlobalState.Product.HasCapability(SupportedCapability.BaseStationSupportsScanning))
                    {
                        NextTipText = GlobalState.Account.Activities.Any(a => a.Type == ActivityType.HarmonyAchat && a.State == ActivityState.Built)
                            ? Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipSomeActivities
                            : string.Empty;
                    }
                    else if (GlobalState.IsActiveRemoteHarmony350() && GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                    {
                        NextTipText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipForHarmony350;
                    }
                    else if (GlobalState.IsActiveRemoteMolson() && GlobalState.Product.HasCapability(SupportedCapability.Molson_DemoFTUE, false))
                    {
                        NextTipText = String.Empty;
                    }
                    else
                    {
                        NextTipText = IsHarmonyLinkAccount == true
                                      ? Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipSomeActivitiesHarmonyApp
                                      : Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.SyncStatusTipSomeActivities;
                    }

                    break;
                default:
                    // The format receives the count and the product name, so three activities give
                    // the three-activity title for the current product.
                    SummaryTitleText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.AddedNActivitiesFormat(totalNoOfActivities, productName);
                    DeleteLaterText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.DeleteLater;

                    if (GlobalState.IsActiveRemoteHarmonyTouch())
                    {
                        NextTipText = GlobalState.Account.Activities.Any(a => a.Type == ActivityType.HarmonyAchat && a.State == ActivityState.Built)
                                      ? Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipSomeActivitiesHarmonyApp
                                      : Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipSomeActivities;
                    }
                    else if (GlobalState.Product.HasCapability(SupportedCapability.BaseStationSupportsScanning))
                    {
                        NextTipText = GlobalState.Account.Activities.Any(a => a.Type == ActivityType.HarmonyAchat && a.State == ActivityState.Built)
                            ? Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipSomeActivities
                            : string.Empty;
                    }
                    else if (GlobalState.IsActiveRemoteFamily(RemoteInfoConstants.ProductFamily.HarmonyUltimate))
                    {
                        NextTipText = string.Empty;
                    }
                    else
                    {
                        NextTipText = IsHarmonyLinkAccount == true
                                      ? Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipSomeActivitiesHarmonyApp
                                      : Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.StatusTipSomeActivities;
                    }

                    ControlMultipleDevice = WarningForNoActivicty = WatchVideo = LearnActivities = string.Empty;
                    break;
            }

            // Computed after IsHarmonyLinkAccount and IsHarmony350Account are current, because
            // CanAddMoreActivities reads both.
            MoreActivitiesAvailable = CanAddMoreActivities();
            // With no activities the && skips UpdateDeviceFAQs, so FAQUrls and the FAQ titles keep
            // their earlier contents while this flag turns false.
            HasDevicesWithFaq = (totalNoOfActivities > 0) && UpdateDeviceFAQs();
            // A cancelled add on a 350 remote with no activities sets the Templeton layout and
            // requests an update; a Molson remote with no activities only requests an update,
            // leaving margin and Templeton flag unchanged; every other case resets the flag.
            if (GlobalState.GetValue<bool>("CancelledActivity")
                    && GlobalState.IsActiveRemoteHarmony350()
                    && NoActivitiyAvailable)
            {
                AddActivityButtonMargin = "0, 0, 0, 10";
                ActivityAvailableTempleton = true;
                Messenger.Publish(new UpdateActivityRequest());
            }
            else if (GlobalState.IsActiveRemoteMolson() && NoActivitiyAvailable)
            {
                Messenger.Publish(new UpdateActivityRequest());
            }
            else
            {
                AddActivityButtonMargin = "0, 0, 0, 10";
                ActivityAvailableTempleton = false;
            }           
        }

        /// <summary>
        /// Builds the display names for the selected activity's devices: an entertainment section,
        /// then a home control section, each device shown as its name or as Name(input) when an
        /// input is selected, for example TV(HDMI 1). Returns an empty list when nothing is
        /// selected or the activity has no participating devices.
        /// </summary>
        private List<string> GetDevicesInSelectedActivity()
        {
            List<string> devicesInActivity = new List<string>();
            if (null == SelectedActivity)
            {
                return devicesInActivity;
            }

           
            List<Device> devices = new List<Device>();
            if (null != SelectedActivity.ParticipatingDeviceIds)
            {
                // Looks up each participant id on the account; the name branches below add a plain
                // name only for a non-null device.
                SelectedActivity.ParticipatingDeviceIds.ForEach(id =>
                {
                    devices.Add(GlobalState.Account.GetDeviceById(id));
                });
            }

            // Runs before the device count check, so HADevicesInActivity is rebuilt even for an
            // activity with no participants.
            UpdateHADevicesInActivity();

            if (devices.Count > 0)
            {
                if (GlobalState.ProductSupportsHomeAutomation)
                {
                    // Header first; the loop then adds only devices that are not home automation
                    // devices when the product supports them.
                    devicesInActivity.Add(Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.EntertainmentText);
                }

                foreach (Device device in devices)
                {
                    if (!GlobalState.ProductSupportsHomeAutomation || !GlobalState.IsHomeAutomationDevice(device))
                    {
                        if (SelectedActivity.GetSelectedInput(device) != null)
                        {
                            string channelText = UpdateLocalizedChannelTextForInputs(device, SelectedActivity);
                            string deviceName = device.Name + "(" + channelText + ")";
                            devicesInActivity.Add(deviceName);
                        }
                        else
                        {
                            if (device != null)
                            {
                                devicesInActivity.Add(device.Name);
                            }
                        }
                    }
                }

                // If only the header was added, for example when every participant is a home
                // automation device, the entertainment section is dropped entirely.
                if (GlobalState.ProductSupportsHomeAutomation && devicesInActivity.Count <= 1)
                {
                    devicesInActivity.Clear();
                }

                // Home control section for products that are not home control products but allow
                // listing home automation devices: the activity's own HA devices first, then every
                // other account HA device whose name is not yet listed.
                if (GlobalState.ProductSupportsHomeAutomation && GlobalState.HomeAutomationDevices.Count > 0 && GlobalState.AllowHADevicesListingInUnusedPlaces && !GlobalState.IsHomeControlProduct)
                {
                    devicesInActivity.Add(Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.HomeControlText);

                    foreach (Device device in devices)
                    {
                        if (GlobalState.IsHomeAutomationDevice(device))
                        {
                            if (SelectedActivity.GetSelectedInput(device) != null)
                            {
                                string channelText = UpdateLocalizedChannelTextForInputs(device, SelectedActivity);
                                string deviceName = device.Name + "(" + channelText + ")";
                                devicesInActivity.Add(deviceName);
                            }
                            else
                            {
                                if (device != null)
                                {
                                    devicesInActivity.Add(device.Name);
                                }
                            }
                        }
                    }

                    foreach (Device d in GlobalState.HomeAutomationDevices)
                    {
                        // The duplicate check compares the whole display string already in the
                        // list.
                        if (!devicesInActivity.Contains(d.Name))
                        {
                            devicesInActivity.Add(d.Name);
                        }
                    }
                }

                // Home control products take this section from HADevicesInActivity, which comes
                // from the automation config rather than from participant ids.
                if (GlobalState.IsHomeControlProduct && HADevicesInActivity.Count > 0)
                {
                    devicesInActivity.Add(Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.HomeControlText);

                    foreach (DeviceEx device in HADevicesInActivity)
                    {
                        if (!devicesInActivity.Contains(device.Name))
                        {
                            devicesInActivity.Add(device.Name);
                        }
                    }
                }
            }
            
            return devicesInActivity;
        }

        /// <summary>
        /// Resolves the home automation devices that the automation config links to the selected
        /// activity.
        /// </summary>
        private void UpdateHADevicesInActivity()
        {
            // A new collection on each call, so the property raises a change and earlier entries
            // are dropped.
            HADevicesInActivity = new ObservableCollection<DeviceEx>();

            // Any exception ends the scan, keeping the devices found before it.
            try
            {
                // All three config maps and a selection are needed; otherwise the collection stays
                // empty.
                if (GlobalState.CurrentAutomationConfigData.AutomationConfig != null
                    && GlobalState.CurrentAutomationConfigData.AutomationConfig.devices != null
                    && GlobalState.CurrentAutomationConfigData.AutomationConfig.gateways != null
                    && GlobalState.CurrentAutomationConfigData.AutomationConfig.programs != null
                    && SelectedActivity != null)
                {
                    // Finds the first program whose activityId matches the selected ActivityId,
                    // compared as text ignoring case.
                    var programsWithCurrentActivity = GlobalState.CurrentAutomationConfigData.AutomationConfig.programs.FirstOrDefault(p => p.Value.activityId.Equals(SelectedActivity.ActivityId.ToString(), StringComparison.InvariantCultureIgnoreCase));
                    // FirstOrDefault over key-value pairs yields a pair with a null key when no
                    // program matches.
                    if (programsWithCurrentActivity.Key != null)
                    {
                        // Takes the config devices listed in that program, keeping each device id
                        // together with its gateway id.
                        foreach (var device in GlobalState.CurrentAutomationConfigData.AutomationConfig.devices.Where(d => programsWithCurrentActivity.Value.devices.Contains(d.Key)).Select(di => new {
                                                                deviceId = di.Key,
                                                                gatewayid = di.Value.gatewayId
                                                            }))
                        {
                            // Matching order: supported HA devices by gateway id, then
                            // non-supported HA devices by gateway id, then Zigbee or Z-Wave
                            // devices by the device id itself.
                            var haDeviceInActivity = GlobalState.HomeAutomationDevices.FirstOrDefault(had => had.Udn.Equals(device.gatewayid, StringComparison.InvariantCultureIgnoreCase));

                            if (haDeviceInActivity == null)
                            {
                                haDeviceInActivity = GlobalState.NonSupportedHomeAutomationDevices.FirstOrDefault(had => had.Udn.Equals(device.gatewayid, StringComparison.InvariantCultureIgnoreCase));
                            }

                            if (haDeviceInActivity == null)
                            {
                                haDeviceInActivity = GlobalState.ZigbeeZWaveHomeAutomationDevices.FirstOrDefault(had => had.Udn.Equals(device.deviceId, StringComparison.InvariantCultureIgnoreCase));
                            }

                            // Skips a device whose Udn is already listed, so several config
                            // devices behind one gateway yield a single entry.
                            if (haDeviceInActivity != null && !HADevicesInActivity.Any(hia => hia.Udn.Equals(haDeviceInActivity.Udn, StringComparison.InvariantCultureIgnoreCase)))
                            {
                                HADevicesInActivity.Add(new DeviceEx(haDeviceInActivity));
                            }                        
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the selected input's name for the device in the activity, with a channel suffix
        /// for tuner inputs, or an empty string when no input is selected.
        /// </summary>
        private string UpdateLocalizedChannelTextForInputs(Device device, Activity activity)
        {
            if (activity.GetSelectedInput(device) != null)
            {
                ActivityInputState input = activity.GetSelectedInput(device);
                string inputName = input.Name;
                if (UserInput.IsTunerInput(inputName, device))
                {
                    // Three tuner cases: the default channel number gets the default suffix plus
                    // that number, any other number gets the select-channel suffix, a space and
                    // the number, and no number gets the last-channel suffix.
                    if (!string.IsNullOrEmpty(input.ChannelNumber))
                    {
                        if (input.ChannelNumber.CompareTo(Library.Models.Resources.InputRelatedStrings.DefaultChannelNumber) == 0)
                        {
                            inputName = inputName + Library.Models.Resources.InputRelatedStrings.TunerInput_DefaultChannelSuffix +
                                        Library.Models.Resources.InputRelatedStrings.DefaultChannelNumber;
                        }
                        else
                        {
                            inputName = inputName + Library.Models.Resources.InputRelatedStrings.TunerInput_SelectChannelSuffix + " " + input.ChannelNumber;
                        }
                    }
                    else
                    {
                        inputName = inputName + Library.Models.Resources.InputRelatedStrings.TunerInput_LastChannelSuffix;
                    }
                }
                return inputName;
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Starts a download for at most one HC pairing device that lacks FAQ content, then
        /// rebuilds the FAQ list at once from the content already known; the download result
        /// arrives later in Device_FaqClient_DownloadStringCompleted.
        /// </summary>
        private bool GetFaqContentForHomeAutomationDevice()
        {
            if (!GlobalState.IsHCCapabilitySupported(SupportedCapability.HOME_CONTROL_V1, false))
            {
                return false;
            }

            // Only the first device without FaqContent is fetched per call; once its content is
            // stored, a later call moves on to the next such device.
            var unsupportedHomeAutomationDev = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev) && string.IsNullOrEmpty(dev.FaqContent));
            if (unsupportedHomeAutomationDev == null ||
                GlobalState.Account == null)
            {
                return UpdateDeviceFAQs_HEDevices();
            }

            faqClient = new WebClient();
            faqClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(Device_FaqClient_DownloadStringCompleted);
            // The device object travels as UserState so the completion handler can find it again
            // by reference.
            faqClient.DownloadStringAsync(new Uri(ManufacturerCache.GetFAQUrl(unsupportedHomeAutomationDev.Manufacturer, unsupportedHomeAutomationDev.ModelNumber, GlobalState.Account.ActiveRemote.OriginalProductIdentifier)), unsupportedHomeAutomationDev);

            // Returns without waiting for the download, so this result reflects only FAQs known
            // before it.
            return UpdateDeviceFAQs_HEDevices();
        }

        private void Device_FaqClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Detaching with a new delegate works because delegates with the same target and
            // method compare equal.
            faqClient.DownloadStringCompleted -= new DownloadStringCompletedEventHandler(Device_FaqClient_DownloadStringCompleted);
            // Matched by reference, so if the device list was rebuilt since the request, no device
            // is found and the result goes to the log branch.
            var unsupportedHomeAutomationDev = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev) && ReferenceEquals(dev, e.UserState));

            // Content is stored only for a found device with no error and a non-empty body.
            if (unsupportedHomeAutomationDev != null && e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                unsupportedHomeAutomationDev.FaqContent = e.Result.ToString();
            }
            else
            {
                // An empty body without an error is logged as a 200 response with no content.
                string responseErrorMessage = e.Error == null
                                                  ? " 200 response code with no content"
                                                  : e.Error.Message;

                ClientSideLogger.Log(TargetOperation.FAQ_Url_Not_Found,
                    UserEventType.ERROR,
                    TargetType.GLOBALSTATE,
                    SubType.DATA, new NameValuePair
                    {
                        Name = "Device",
                        Value =
                        "Manufacturer : " + ((unsupportedHomeAutomationDev != null)
                                                  ? unsupportedHomeAutomationDev.Manufacturer
                                                  : string.Empty)
                                                  + " Model : " + ((unsupportedHomeAutomationDev != null)
                                                  ? unsupportedHomeAutomationDev.ModelNumber
                                                  : string.Empty)
                                                  + " Product Identifier : " + GlobalState.Account.OriginalProductIdentifier
                    }, new NameValuePair
                    {
                        Name = "comment",
                        Value = "LoginController : Device_FaqClient_DownloadStringCompleted" + responseErrorMessage
                    });
            }

            // Rebuilds the list with the new content; the returned flag is not assigned, so
            // HasDevicesWithFaq keeps the value from UpdateProperties.
            UpdateDeviceFAQs_HEDevices();
        }

        /// <summary>
        /// Takes the path that may fetch HC device FAQs first; either way the result says whether
        /// any FAQ link exists.
        /// </summary>
        private bool UpdateDeviceFAQs()
        {
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HOME_CONTROL_V1, false) && GlobalState.HomeAutomationDevices.Count > 0)
            {
                return GetFaqContentForHomeAutomationDevice();
            }
            else
            {
                return UpdateDeviceFAQs_HEDevices();
            }
        }

        /// <summary>
        /// Gathers every distinct device from all activities, plus account HA devices when
        /// supported, and turns their FaqContent into FAQUrls; returns true only when at least one
        /// FAQ string is found.
        /// </summary>
        private bool UpdateDeviceFAQs_HEDevices()
        {
            List<Device> devices4Faq = new List<Device>();
            // With no activities nothing is touched and the result is false, so FAQUrls keeps its
            // earlier contents.
            if (GlobalState.Account.Activities != null && GlobalState.Account.Activities.Count > 0)
            {
                foreach (Activity item in GlobalState.Account.Activities)
                {
                    if (null != item.ParticipatingDeviceIds)
                    {
                        foreach (long id in item.ParticipatingDeviceIds)
                        {
                            Device device = GlobalState.Account.GetDeviceById(id);
                            // Contains skips a device already gathered from another activity.
                            if (null != device && !devices4Faq.Contains(device))
                            {
                                devices4Faq.Add(device);
                            }
                        }
                    }
                }

                if (GlobalState.IsHCCapabilitySupported(SupportedCapability.HOME_CONTROL_V1, false) || GlobalState.ProductSupportsHomeAutomation)
                {
                    foreach (Device hadevice in GlobalState.HomeAutomationDevices)
                    {
                        if (null != hadevice && !devices4Faq.Contains(hadevice))
                        {
                            devices4Faq.Add(hadevice);
                        }
                    }
                }

                if (null != devices4Faq && devices4Faq.Count > 0 && null != ManufacturerCache)
                {
                    // Cleared before scanning, so a run that finds no FAQ strings leaves the list
                    // empty.
                    FAQUrls.Clear();
                    List<string> faqurls = new List<string>();
                    // Devices are taken in parent manufacturer, then parent model order.
                    foreach (Device item in devices4Faq.OrderBy(d => d.ParentDeviceManufacturer).ThenBy(d => d.ParentDeviceModel))
                    {
                        // Bluetooth devices are left out when the product supports BLE pairing.
                        if (!GlobalState.Product.HasCapability(SupportedCapability.BLE_PAIRING) || !GlobalState.IsBluetoothSupportedDevice(item))
                        {
                            if (!string.IsNullOrEmpty(item.FaqContent))
                            {
                                faqurls.Add(item.FaqContent);
                            }
                        }
                    }

                    if (null != faqurls && faqurls.Count > 0)
                    {
                        FAQUrls = RemoveDuplicateUrls(faqurls);
                        // The singular or plural text is chosen from the count before duplicates
                        // are removed: two devices sharing one FAQ string give the plural text
                        // with a single entry in FAQUrls.
                        if (faqurls.Count == 1)
                        {
                            FaqActivityTitle = FaqActivityLinkText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.MoreInfoTextSingular;
                        }
                        else
                        {
                            FaqActivityTitle = FaqActivityLinkText = Resources.Tasks_Activity_Setup_SummaryOfActivitiesUserControl.MoreInfoTextPlural;
                        }

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sorts the strings, drops duplicates and wraps the result in a new collection for the
        /// FAQUrls setter.
        /// </summary>
        private ObservableCollection<string> RemoveDuplicateUrls(List<string> faqUrls)
        {
            return new ObservableCollection<string>(faqUrls.OrderBy(item => item).Distinct());
        }

        /// <summary>
        /// Returns the shared GlobalState collection itself; GetActivities_Completed refills that
        /// instance in place when it exists, so lists bound here see the changes.
        /// </summary>
        public ObservableCollection<Activity> AccountActivities
        {
            get
            {
                return GlobalState.Account.Activities;
            }
        }

        public string SummaryTitleText
        {
            get
            {
                return m_SummaryTitleText;
            }
            set
            {
                if (m_SummaryTitleText != value)
                {
                    m_SummaryTitleText = value;
                    RaisePropertyChanged("SummaryTitleText");
                }
            }
        }

        public string AddActivityButtonText
        {
            get
            {
                return m_AddActivityButtonText;
            }
            set
            {
                if (m_AddActivityButtonText != value)
                {
                    m_AddActivityButtonText = value;
                    RaisePropertyChanged("AddActivityButtonText");
                }
            }
        }

        public string NextTipText
        {
            get
            {
                return m_NextTipText;
            }
            set
            {
                if (m_NextTipText != value)
                {
                    m_NextTipText = value;
                    RaisePropertyChanged("NextTipText");
                }
            }
        }

        public RelayCommand AddMoreCommand
        {
            get
            {
                return m_AddMoreCommand;
            }
            set
            {
                if (m_AddMoreCommand != value)
                {
                    m_AddMoreCommand = value;
                    RaisePropertyChanged("AddMoreCommand");
                }
            }
        }

        public string DeleteLaterText
        {
            get
            {
                return m_DeleteLaterText;
            }
            set
            {
                if (m_DeleteLaterText != value)
                {
                    m_DeleteLaterText = value;
                    RaisePropertyChanged("DeleteLaterText");
                }
            }
        }

        public bool IsHarmonyLinkAccount
        {
            get
            {
                return m_IsHarmonyLinkAccount;
            }
            set
            {
                if (m_IsHarmonyLinkAccount != value)
                {
                    m_IsHarmonyLinkAccount = value;
                    RaisePropertyChanged("IsHarmonyLinkAccount");
                }
            }
        }

        public bool IsHarmony350Account
        {
            get
            {
                return m_IsHarmony350Account;
            }
            set
            {
                if (m_IsHarmony350Account != value)
                {
                    m_IsHarmony350Account = value;
                    RaisePropertyChanged("IsHarmony350Account");
                }
            }
        }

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

        public bool IsRemainingActivitiesTextVisible
        {
            get
            {
                return m_IsRemainingActivitiesTextVisible;
            }
            set
            {
                if (m_IsRemainingActivitiesTextVisible != value)
                {
                    m_IsRemainingActivitiesTextVisible = value;
                    RaisePropertyChanged("IsRemainingActivitiesTextVisible");
                }
            }
        }


        public string WarningForNoActivicty
        {
            get
            {
                return m_WarningForNoActivicty;
            }
            set
            {
                if (m_WarningForNoActivicty != value)
                {
                    m_WarningForNoActivicty = value;
                    RaisePropertyChanged("WarningForNoActivicty");
                }
            }
        }

        public Thickness BorderThickness
        {
            get
            {
                return borderThickness;
            }
            set
            {
                if (borderThickness != value)
                {
                    borderThickness = value;
                    RaisePropertyChanged("BorderThickness");
                }
            }
        }


        public string LearnActivities
        {
            get
            {
                return m_LearnActivities;
            }
            set
            {
                if (m_LearnActivities != value)
                {
                    m_LearnActivities = value;
                    RaisePropertyChanged("LearnActivities");
                }
            }
        }

        public string ControlMultipleDevice
        {
            get
            {
                return m_ControlMultipleDevice;
            }
            set
            {
                if (m_ControlMultipleDevice != value)
                {
                    m_ControlMultipleDevice = value;
                    RaisePropertyChanged("ControlMultipleDevice");
                }
            }
        }

        public string WatchVideo
        {
            get
            {
                return m_WatchVideo;
            }
            set
            {
                if (m_WatchVideo != value)
                {
                    m_WatchVideo = value;
                    RaisePropertyChanged("WatchVideo");
                }
            }
        }

        /// <summary>
        /// Replaced, not cleared, by UpdateHADevicesInActivity; GetDevicesInSelectedActivity reads
        /// it for home control products.
        /// </summary>
        public ObservableCollection<DeviceEx> HADevicesInActivity
        {
            get
            {
                return m_HADevicesInActivity;
            }
            set
            {
                m_HADevicesInActivity = value;
                RaisePropertyChanged("HADevicesInActivity");
            }
        }

        public Activity SelectedActivity
        {
            get
            {
                return m_SelectedActivity;
            }
            set
            {
                // Device names are recomputed only on a real change to a non-null activity;
                // clearing the selection leaves the last list in DevicesInActivty.
                if (m_SelectedActivity != value)
                {
                    m_SelectedActivity = value;
                    RaisePropertyChanged("SelectedActivity");

                    if (SelectedActivity != null)
                    {
                        DevicesInActivty = GetDevicesInSelectedActivity();
                    }
                }

                // Raised on every assignment because IsHCOnlyActivity is computed from the
                // selection and has no field of its own.
                RaisePropertyChanged("IsHCOnlyActivity");
            }
        }       

        public bool IsActivitySelected
        {
            get
            {
                return m_IsActivitySelected;
            }
            set
            {
                if (m_IsActivitySelected != value)
                {
                    m_IsActivitySelected = value;
                    // The selected state drops the bottom edge of the border; the deselected state
                    // restores all four edges.
                    if (value)
                    {
                        BorderThickness = new Thickness(1, 1, 1, 0);
                    }
                    else
                    {
                        BorderThickness = new Thickness(1, 1, 1, 1);
                    }
                    RaisePropertyChanged("IsActivitySelected");
                }
            }
        }

        public double MyObjTop
        {
            get
            {
                return myObjTop;
            }
            set
            {
                if (myObjTop != value)
                {
                    myObjTop = value;
                    RaisePropertyChanged("MyObjTop");
                }

            }
        }

        public double MyObjLeft
        {
            get
            {
                return myObjLeft;
            }
            set
            {
                if (myObjLeft != value)
                {
                    myObjLeft = value;

                    RaisePropertyChanged("MyObjLeft");
                }
            }
        }

        public bool IsCustomActivity
        {
            get
            {
                return m_IsCustomActivity;
            }
            set
            {
                m_IsCustomActivity = value;
                RaisePropertyChanged("IsCustomActivity");
            }
        }

        /// <summary>
        /// Marks an activity as selected unless the sending ListBox reports index -1, and sets
        /// IsCustomActivity false for User_Created activities and true for any other type or no
        /// selection.
        /// </summary>
        public void HandleActivitySelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            IsActivitySelected = true;
            if (sender is ListBox)
            {
                if ((sender as ListBox).SelectedIndex == -1)
                {
                    IsActivitySelected = false;
                }
            }

            if (SelectedActivity != null && SelectedActivity.Type == ActivityType.User_Created)
            {
                IsCustomActivity = false;
            }
            else
            {
                IsCustomActivity = true;
            }
        }

        /// <summary>
        /// Deletes the selected activity through ActivityStore and reloads the list in the
        /// callbacks; the busy indicator shown here is hidden by GetActivities_Completed.
        /// </summary>
        public void HandleActivityDeletion()
        {
            if (SelectedActivity == null)
            {
                return;
            }

            // ActivityStore is resolved from the service locator on each call.
            ActivityStore store = ServiceLocator.GetInstance().Get<ActivityStore>();
            UIStateHelper.ShowBusy();
            store.DeleteActivity(SelectedActivity.Id, OnDeleteActivity_completed);
            // Cleared right away, before the deletion result arrives.
            NextTipText = string.Empty;            
        }

        /// <summary>
        /// The reload runs whatever responseData reports.
        /// </summary>
        private void OnDeleteActivity_completed(ResponseData responseData)
        {
            IsActivitySelected = false;
            ServiceLocator.GetInstance().Get<ActivityStore>().GetActivities(GetActivities_Completed);
        }

        /// <summary>
        /// Refills the account's activity collection in place when it exists, so bindings on that
        /// instance stay attached, then selects the first activity.
        /// </summary>
        private void GetActivities_Completed(ObservableCollection<Activity> activities, ResponseData responseData)
        {
            if (GlobalState.Account.Activities == null)
            {
                GlobalState.Account.Activities = new ObservableCollection<Activity>();
            }
            else

            {
                GlobalState.Account.Activities.Clear();
            }

            activities.ToList().ForEach(a =>
            { GlobalState.Account.Activities.Add(a); });

            // With no activities left, the previous SelectedActivity stays set.
            if (GlobalState.Account.Activities.Count != 0)
            {
                SelectedActivity = GlobalState.Account.Activities.FirstOrDefault();

                IsActivitySelected = true;
            }

            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Netflix activities on products with USER_FEATURE first load user features for every
        /// device with a Netflix capability; any other case, or no such device, goes straight to
        /// ProceedWithEditActivity.
        /// </summary>
        public void HandleActivityEditClick()
        {
            if (SelectedActivity != null &&
                SelectedActivity.Type == ActivityType.Netflix &&
                GlobalState.Product.HasCapability(SupportedCapability.USER_FEATURE))
            {
                IEnumerable<Device> netflixDevices = GlobalState.Devices.Where(d => d.DeviceCapabilitiesWithPriority.Any(dc => dc.DeviceCapability == DeviceCapabilityType.Netflix));
                ObservableCollection<long> netflixDeviceIds = new ObservableCollection<long>();

                foreach (Device dev in netflixDevices)
                {
                    netflixDeviceIds.Add(dev.DeviceId);
                }

                if (netflixDeviceIds.Count > 0)
                {
                    UIStateHelper.ShowBusy();
                    // GetFeaturesComplete hides the busy indicator and continues the edit.
                    UserFeatureManager.GetUserFeaturesAsync(netflixDeviceIds, GetFeaturesComplete, null);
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

        [Inject]
        public IWebUserFeatureManager UserFeatureManager { get; set; }


        /// <summary>
        /// Keeps only devices whose first InputFeature has an online input whose name contains
        /// netflix in any case, stores the filtered map in
        /// GlobalState.AccountAppDevicesWithFeatures, and continues to the edit even if the result
        /// is null or filtering throws.
        /// </summary>
        protected void GetFeaturesComplete(Dictionary<DeviceId, ObservableCollection<DeviceFeature>> result, ResponseData responseData)
        {
            UIStateHelper.HideBusy();

            Dictionary<DeviceId, ObservableCollection<DeviceFeature>> facc = result;

            try
            {
                if (facc != null)
                {
                    IEnumerable<KeyValuePair<DeviceId, ObservableCollection<DeviceFeature>>> netflixDeviceIds =
                        facc.Where<KeyValuePair<DeviceId, ObservableCollection<DeviceFeature>>>(df =>
                            (df.Value
                            .FirstOrDefault(f => f is InputFeature) != null) &&
                            (((InputFeature)df.Value
                            .FirstOrDefault(f => f is InputFeature))
                            .AllInputs.Any(i => i.IsOnline && i.InputName.ToLower().Contains("Netflix".ToLower())))
                        );
                    IEnumerable<KeyValuePair<DeviceId, ObservableCollection<DeviceFeature>>> deviceIdsToRemove =
                        facc.Where<KeyValuePair<DeviceId, ObservableCollection<DeviceFeature>>>(df => !netflixDeviceIds.Contains(df));
                    for (int i = 0; i < deviceIdsToRemove.Count(); i--, i++)
                    {
                        facc.Remove(deviceIdsToRemove.ElementAt(i).Key);
                    }

                    GlobalState.AccountAppDevicesWithFeatures = facc;
                }
            }
            catch
            {

            }

            ProceedWithEditActivity();
        }

        /// <summary>
        /// Stores the selection and the Edit flow in GlobalState, initializes the store for the
        /// activity, and in its callback passes the store through a new state object to the edit
        /// page; without a selection it does nothing.
        /// </summary>
        public void ProceedWithEditActivity()
        {
            ActivityStore store = ServiceLocator.GetInstance().Get<ActivityStore>();

            if (SelectedActivity != null)
            {
                GlobalState.SetValue("/temp/selectedActivity", SelectedActivity);
                GlobalState.SetValue("temp/ActivitySetupFlow", ActivitySetupFlow.Edit);

                UIStateHelper.ShowBusy();
                // Navigation waits until the store has finished initializing for this activity.
                store.Initialize(SelectedActivity, () =>
                {
                    Library.WFM.Core.State.StateBase state = new Library.WFM.Core.State.StateBase();
                    state.SetState("temp/activityStore", store);
                    UIStateHelper.HideBusy();

                    // 350 remotes go to device selection, other remotes to the activity change
                    // page.
                    if (GlobalState.IsActiveRemoteHarmony350())
                    {
                        base.Navigate("activityDevicesSelection", state);
                    }
                    else
                    {
                        base.Navigate("changeActivity", state);
                    }
                });
            }
        }

        /// <summary>
        /// Replaced by UpdateDeviceFAQs_HEDevices with a sorted, duplicate-free collection; raises
        /// on every assignment.
        /// </summary>
        public ObservableCollection<string> FAQUrls
        {
            get
            {
                return this.m_FAQUrls;
            }
            set
            {
                this.m_FAQUrls = value;
                this.RaisePropertyChanged("FAQUrls");
            }
        }

        /// <summary>
        /// Assigned only by UpdateProperties.
        /// </summary>
        public bool HasDevicesWithFaq
        {
            get
            {
                return m_HasDevicesWithFaq;
            }
            set
            {
                m_HasDevicesWithFaq = value;
                RaisePropertyChanged("HasDevicesWithFaq");
            }
        }

        /// <summary>
        /// Built on each read from a resource format and the asset path stored in GlobalState.
        /// </summary>
        public string FaqIconImagePath
        {
            get
            {
                return string.Format(Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
        }

        public double ViewOpacity
        {
            get
            {
                return m_viewOpacity;
            }

            set
            {
                if (m_viewOpacity != value)
                {
                    m_viewOpacity = value;
                    this.RaisePropertyChanged("ViewOpacity");
                }
            }
        }

        public bool IsHavingOnlyHADevices
        {
            get
            {
                return m_IsHavingOnlyHADevices;
            }

            set
            {
                m_IsHavingOnlyHADevices = value;
                this.RaisePropertyChanged("IsHavingOnlyHADevices");
            }
        }

        /// <summary>
        /// Handles the add command: resets both flags, then either raises the flags and the HA-only
        /// state, starts the HarmonyAchat store flow for product identifier 104, or reports AddNew.
        /// </summary>
        protected void ExecuteAddMoreCommand()
        {
            this.NoActivitiyAvailable = this.MoreActivitiesAvailable = false;
            // With no entertainment devices but some home automation devices, both flags are
            // raised and IsHavingOnlyHADevices is set; nothing is added.
            if (GlobalState.EntertainmentDevices.Count == 0)
            {
                if (GlobalState.HomeAutomationDevices.Count > 0 || GlobalState.NonSupportedHomeAutomationDevices.Count > 0)
                {
                    this.NoActivitiyAvailable = this.MoreActivitiesAvailable = true;
                    this.IsHavingOnlyHADevices = true;
                    return;
                }
            }

            // Product identifier 104 skips the AddNew report and goes straight to the AddWatchTv
            // page with a new HarmonyAchat store.
            if (GlobalState.Product != null && GlobalState.Product.ProductIdentifier == "104")
            {
                this.CreateActivityStoreAndNavigate(ActivityType.HarmonyAchat, "AddWatchTv");
            }
            else
            {
                this.IsHavingOnlyHADevices = false;
                this.RaiseOperationComplete(new EventArgs<string>("AddNew"));
            }
        }

        /// <summary>
        /// Hides the view while the store initializes, saves the store in the task state under
        /// temp/activityStore, then navigates and shows the view again.
        /// </summary>
        protected void CreateActivityStoreAndNavigate(ActivityType activityType, string navigationUri)
        {
            this.ViewOpacity = 0.0;
            ActivityStore store = ServiceLocator.GetInstance().Get<ActivityStore>();

            UIStateHelper.ShowBusy();

            store.Initialize(activityType, () =>
            {
                this.State.Task.SetState<ActivityStore>("temp/activityStore", store);
                UIStateHelper.HideBusy();
                this.Navigate(navigationUri);
              
                this.ViewOpacity = 1.0;               
            });
        }

        /// <summary>
        /// Only clears the HA-only flag; the other flags set by ExecuteAddMoreCommand stay as they
        /// are.
        /// </summary>
        public void CloseDialog()
        {
            IsHavingOnlyHADevices = false;
        }

        /// <summary>
        /// Next, Previous and Cancel only report their name through OperationComplete.
        /// </summary>
        public void Next()
        {
            this.RaiseOperationComplete(new EventArgs<string>("Next"));
        }

        public void Previous()
        {
            this.RaiseOperationComplete(new EventArgs<string>("Previous"));
        }

        public void Cancel()
        {
            this.RaiseOperationComplete(new EventArgs<string>("Cancel"));
        }

        /// <summary>
        /// All three guided-flow buttons always report Enabled and ignore assignments.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set
            {

            }
        }

        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set
            {

            }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return GuidedFlowCommandState.Enabled;
            }
            set
            {

            }
        }

        public event EventHandler<EventArgs<string>> OperationComplete;

        /// <summary>
        /// Same refresh as Activated without the base call, for callers inside the assembly.
        /// </summary>
        internal void UpdateViewModel()
        {
            UpdateProperties();

            if (SelectedActivity == null && HasAnyActivitiyAvailable)
            {
                SelectedActivity = GlobalState.Account.Activities.LastOrDefault();
            }

            GetDevicesInSelectedActivity();
            UIStateHelper.HideBusy();
        }

        private void RaiseOperationComplete(EventArgs<string> e)
        {
            // Copying the handler first avoids invoking a null delegate if the last subscriber
            // detaches between the check and the call.
            var eventHandler = OperationComplete;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }
    }
}
