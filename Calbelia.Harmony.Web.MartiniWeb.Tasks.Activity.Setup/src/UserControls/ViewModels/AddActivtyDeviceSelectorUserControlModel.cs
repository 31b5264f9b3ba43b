/*
 * Backs the device-picking step of a guided activity-setup flow. It builds the list of devices to
 * show, tracks which ones the user picks, decides whether Next is enabled and why not, and gathers
 * FAQ links for the picked devices. StateListChanged must run first, because it loads the shared
 * activity store and the current activity that nearly every other method reads and writes.
 * Speakers are folded into one entry per brand or capability before display, and each new
 * selection is written back to the store as device ids. Next turns the chosen speakers into volume
 * enter actions before raising OperationComplete, and the two Handle methods seed speaker lists
 * before navigating to the speaker sub-page.
 */
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.Library;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Data;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Calbelia.Harmony.Web.Library.Models;
    /// <summary>
    /// The guided-flow button states, Next, Previous and Cancel at the end of the class let the
    /// host drive this step; each of the three commands raises OperationComplete with its own name.
    /// </summary>
    public class AddActivtyDeviceSelectorUserControlModel : ViewModel, Library.WFM.Core.Views.IGuidableViewModel
    {
        /// <summary>
        /// Client for the FAQ download in flight; a new instance is made for each request, and its
        /// completion handler unhooks itself when done.
        /// </summary>
        private WebClient faqClient;

        /// <summary>
        /// Shared setup state loaded from the task state under "temp/activityStore" in
        /// StateListChanged; most methods read it without a null check, so they depend on that load
        /// having happened.
        /// </summary>
        private Library.Models.Activity.ActivityStore activityStore;
        /// <summary>
        /// The activity being set up, taken from the store; the speaker methods replace its enter
        /// actions and clear its default channel and station fields.
        /// </summary>
        private Calbelia.Harmony.Web.Data.Web.Activity currentActivity;
        /// <summary>
        /// Prefix for capability resource keys: CAPABILITY + DeviceCapabilityType.HEOS concatenates
        /// the enum name, giving the key "CapabilityHEOS".
        /// </summary>
        private const string CAPABILITY = "Capability";
        /// <summary>
        /// The message text to be placed next to the FAQ link
        /// </summary>
        private string m_MoreInfoText;

        /// <summary>
        /// The text used to describe how to use the UI on this page
        /// Make mandatory device selection states clearer to the user
        /// </summary>
        private string m_InstructionText;

        /// <summary>
        /// Whether or not to show the added set of notes describing how this works due to tweaks in activity definition
        /// </summary>
        private bool m_ShowNoteText;

        /// <summary>
        /// Whether or not the next button should state it's enabled reason
        /// </summary>
        private bool m_ShowNextButtonConditionText;

        /// <summary>
        /// the format of the string template used to access the correct string inside the resources file
        /// </summary>
        protected string m_NextButtonTipFormatTemplate = "NextButtonConditionTextForMissing{0}";

        /// <summary>
        /// The internal message text used to store the reason for the button disablement of "Next"
        /// </summary>
        private string m_NextButtonConditionText;

        /// <summary>
        /// Whether or not to show the HA controls help message
        /// </summary>
        private bool m_ShowHomeControlInstructionText;

        /// <summary>
        /// Used to store the text for the Home Automation info alert
        /// </summary>
        private string m_HADevicesInfoText;

        /// <summary>
        /// Starts empty rather than null, so the first read of DevicesInAccount builds the list
        /// from the account.
        /// </summary>
        private ObservableCollection<Device> m_DevicesInAccount = new ObservableCollection<Device>();
        /// <summary>
        /// Replaced as a whole through SelectedDevices, which is what triggers
        /// OnSelectedDevicesChanged.
        /// </summary>
        private List<Device> m_SelectedDevices = new List<Device>();
        private ObservableCollection<string> m_FAQUrls = new ObservableCollection<string>();
        /// <summary>
        /// Starts Disabled, so ResolveNextButtonConditionText yields a reason on the first
        /// StateListChanged call.
        /// </summary>
        private GuidedFlowCommandState m_NextButtonState = GuidedFlowCommandState.Disabled;
        private bool m_IsDuplicateSonosSelected = false;
        private bool m_HasListenToNonSonos = false;
        private bool m_HasListenToNonSpeaker = false;

        private string m_SelectSpecificSpeakerText;

        private string m_SelectSpecificSonosText;

        /// <summary>
        /// Set by CheckForMultipleSpeakerSelection; while it is true, Next is forced to Disabled.
        /// </summary>
        private bool m_IsMultipleSpeakersSelected = false;

        private string m_MultipleSpeakerSelectionErrorMessage;

        /// <summary>
        /// Marked for Ninject injection, and the constructor also fills it from TaskServiceLocator;
        /// FAQ content building skips all work when it is null.
        /// </summary>
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        public ObservableCollection<Device> DevicesInAccount
        {
            get
            {
                // The list is rebuilt whenever it is empty, so a caller that clears it gets a
                // fresh account list on the next read; a non-empty list is returned unchanged.
                if (m_DevicesInAccount == null || (m_DevicesInAccount != null && m_DevicesInAccount.Count == 0))
                {
                    m_DevicesInAccount = GetSortedDevices();
                }

                return m_DevicesInAccount;
            }
            // Raises the change so the view rebinds when StateListChanged swaps in the grouped
            // recommended list.
            private set
            {
                m_DevicesInAccount = value;
                RaisePropertyChanged("DevicesInAccount");
            }
        }

        /// <summary>
        /// Builds the display list by filtering valid devices, ordering them by device type,
        /// keeping only top-level devices, and then folding speakers into per-brand entries. The
        /// source is the entertainment devices when the product supports home automation, otherwise
        /// every account device.
        /// </summary>
        private ObservableCollection<Device> GetSortedDevices()
        {
            List<Device> deviceList = DeviceTypeDisplayOrder.Order(GlobalState.ProductSupportsHomeAutomation ? GetValidDevices(GlobalState.EntertainmentDevices) : GetValidDevices(GlobalState.Account.Devices)).ToList();
            IEnumerable<Device> devices = GroupMultiZoneDevices(deviceList);
            devices = GroupAllSpeakers(devices.ToList());
            // Refills the existing collection instead of making a new one, so bindings that
            // already hold it see the change; the same instance is returned.
            m_DevicesInAccount.Clear();
            devices.ToList().ForEach(d => m_DevicesInAccount.Add(d));
            return m_DevicesInAccount;
        }

        /// <summary>
        /// Keeps devices whose ParentDeviceId is null or 0, so any device with a parent is left
        /// out. Example: a device with parent id 0 stays, and one with parent id 12 is dropped.
        /// </summary>
        private IEnumerable<Device> GroupMultiZoneDevices(IList<Device> devices)
        {
            return devices.Where(device => device.ParentDeviceId == 0 || device.ParentDeviceId == null);
        }

        /// <summary>
        /// For sonos to show as brand
        /// </summary>
        /// <param name="devices"></param>
        /// <returns></returns>
        private IEnumerable<Device> GroupSonosSpeakers(IList<Device> devices, ObservableCollection<Device> recommendedDevices = null)
        {
            // Runs only when the product supports Sonos grouping and the list is non-empty. It
            // works on the passed list in place: matching devices are removed, one grouped entry
            // is appended, and the same list is returned.
            if (GlobalState.ProductSupportsSonosGrouping &&
                devices != null &&
                devices.Count > 0)
            {
                // At least one device whose manufacturer is "sonos", compared case-insensitively,
                // must exist before grouping starts.
                if (devices.Where(x => x.Manufacturer.ToLower().Equals("sonos")).Count() > 0)
                {
                    // The devices removed are chosen by having a ListenTo capability, not by
                    // manufacturer.
                    List<Device> sonosDevices = devices.Where(x => x.DeviceCapabilitiesWithPriority.Where(y => y.DeviceCapability == DeviceCapabilityType.ListenTo).ToList().Count > 0).ToList();

                    if (sonosDevices.Count > 0)
                    {
                        foreach (Device device in sonosDevices)
                        {
                            devices.Remove(device);
                        }

                        // The grouped entry is built by ConversionHelper.Convert from the first
                        // removed device, unless a recommended Sonos device replaces it below.
                        var d = ConversionHelper.Convert<Device, Device>(sonosDevices[0]);
                        // Only for activities other than Brand and Power, and only when the caller
                        // passed a recommended list, can a recommended Sonos device become the
                        // grouped entry, marked selected.
                        if (activityStore != null &&
                            activityStore.ActivityType != ActivityType.Brand &&
                            activityStore.ActivityType != ActivityType.Power &&
                            recommendedDevices != null)
                        {
                            if (recommendedDevices.Any(x => x.Manufacturer.ToLower().Equals("sonos")))
                            {
                                Device recommendedDevice = recommendedDevices.Where(x => x.Manufacturer.ToLower().Equals("sonos")).FirstOrDefault();
                                // The first recommended Sonos device is swapped out of the
                                // recommended list for its converted, selected form, and that same
                                // object is the entry appended to the display list.
                                recommendedDevices.Remove(recommendedDevice);

                                d = ConversionHelper.Convert<Device, Device>(recommendedDevice);
                                d.IsSelected = true;
                                recommendedDevices.Add(d);

                                if (activityStore != null)
                                {
                                    // Seeds the store's ListenTo speaker list with the original
                                    // recommended device only when that list is null or empty, so
                                    // speakers already chosen are kept. Volume -1 later turns into
                                    // TargetLevel -1 in the enter actions.
                                    if (activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo] == null ||
                                        activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo].Count == 0)
                                    {
                                        activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo] = new List<Speaker>();
                                        activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo].Add(new Speaker { DeviceObj = recommendedDevice, IsSelected = true, IsSliderVisible = false, Volume = -1 });
                                    }
                                }
                            }
                        }

                        // The rename happens after the converted entry was added to the
                        // recommended list, so that one object carries the grouped label in both
                        // lists.
                        d.Name = Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.SonosSpeakersText;
                        devices.Add(d);
                    }
                }
            }

            return devices;
        }

        private IEnumerable<Device> GroupAllSpeakers(IList<Device> devices, ObservableCollection<Device> recommendedDevices = null)
        {
            // Sonos folding runs first and HEOS folding then works on its output. When a
            // recommended list is passed, both steps may swap its speaker entries for selected
            // grouped ones.
            var groupings = GroupSonosSpeakers(devices, recommendedDevices);

            //speaker brand grouping
            groupings = GroupSpeakers(groupings.ToList(), GlobalState.ProductSupportsHEOS, DeviceCapabilityType.HEOS, "ListenToHeos", recommendedDevices);

            return groupings;
        }

        /// <summary>
        /// Same folding as the Sonos step but keyed by one capability: every device with
        /// deviceCapabilityType is removed and one entry named after the capability is appended. It
        /// runs only when the product flag is set and some device has that capability.
        /// </summary>
        private IEnumerable<Device> GroupSpeakers(IList<Device> devices, bool productSupportsSpeaker, DeviceCapabilityType deviceCapabilityType, string suggestedDisplay, ObservableCollection<Device> recommendedDevices = null)
        {
            if (productSupportsSpeaker &&
                 devices != null &&
                 devices.Count > 0 &&
                 devices.Any(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == deviceCapabilityType)))
            {
                List<Device> speakerDevices = devices.Where(x => x.DeviceCapabilitiesWithPriority.Where(y => y.DeviceCapability == deviceCapabilityType).ToList().Count > 0).ToList();

                if (speakerDevices.Count > 0)
                {
                    foreach (Device device in speakerDevices)
                    {
                        devices.Remove(device);
                    }

                    var d = ConversionHelper.Convert<Device, Device>(speakerDevices[0]);
                    // The recommended device is promoted only if the recommended activity type's
                    // SuggestedDisplay differs from suggestedDisplay, the activity is not Power,
                    // and the recommended list holds a device with the capability. For HEOS,
                    // suggestedDisplay is "ListenToHeos".
                    if (activityStore != null &&
                        activityStore.RecommendedActivityType.SuggestedDisplay != suggestedDisplay &&
                        activityStore.ActivityType != ActivityType.Power &&
                        recommendedDevices != null &&
                        recommendedDevices.Any(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == deviceCapabilityType)))
                    {
                        Device recommendedDevice = recommendedDevices.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == deviceCapabilityType)).FirstOrDefault();
                        recommendedDevices.Remove(recommendedDevice);

                        d = ConversionHelper.Convert<Device, Device>(recommendedDevice);
                        d.IsSelected = true;
                        recommendedDevices.Add(d);

                        if (activityStore != null)
                        {
                            // As in the Sonos step, the store's speaker list for this capability
                            // is seeded only when it is null or empty.
                            if (activityStore.SelectedAllSpeakersInActivity[deviceCapabilityType] == null ||
                                activityStore.SelectedAllSpeakersInActivity[deviceCapabilityType].Count == 0)
                            {
                                activityStore.SelectedAllSpeakersInActivity[deviceCapabilityType] = new List<Speaker>();
                                activityStore.SelectedAllSpeakersInActivity[deviceCapabilityType].Add(new Speaker { DeviceObj = recommendedDevice, IsSelected = true, IsSliderVisible = false, Volume = -1 });
                            }
                        }
                    }

                    // The label comes from the resource whose key is the enum name; for
                    // DeviceCapabilityType.HEOS the key is "HEOS".
                    d.Name = Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(Enum.GetName(typeof(DeviceCapabilityType), deviceCapabilityType));
                    devices.Add(d);
                }
            }

            return devices;
        }

        /// <summary>
        /// This ViewModel's implementation of the SelectedDevices. This is required for the 'ShowSendCommand'.
        /// </summary>
        public List<Device> SelectedDevices
        {
            get
            {
                return m_SelectedDevices;
            }
            set
            {
                // The check compares references, so code that edits the current list and assigns
                // it back does not trigger OnSelectedDevicesChanged; a new list instance must be
                // assigned.
                if (m_SelectedDevices != value)
                {
                    m_SelectedDevices = value;
                    OnSelectedDevicesChanged();
                    RaisePropertyChanged("SelectedDevices");
                }
            }
        }

        public ObservableCollection<string> FAQUrls
        {
            get
            {
                return m_FAQUrls;
            }
            set
            {
                m_FAQUrls = value;
                RaisePropertyChanged("FAQUrls");
            }
        }

        public bool HasDevicesWithFaq
        {
            // Computed from FAQUrls; UpdateDeviceFaqContents raises its change notice by hand
            // because it has no setter.
            get { return FAQUrls.Count > 0; }
        }

        public string MoreInfoText
        {
            get { return m_MoreInfoText; }
            set
            {
                if (m_MoreInfoText != value)
                {
                    m_MoreInfoText = value;
                    RaisePropertyChanged("MoreInfoText");
                }
            }
        }

        public string InstructionText
        {
            get { return m_InstructionText; }
            set
            {
                if (m_InstructionText != value)
                {
                    m_InstructionText = value;
                    RaisePropertyChanged("InstructionText");
                }
            }
        }

        public bool ShowNoteText
        {
            get { return m_ShowNoteText; }
            set
            {
                m_ShowNoteText = value;
                RaisePropertyChanged("ShowNoteText");
            }
        }

        public bool ShowNextButtonConditionText
        {
            get { return m_ShowNextButtonConditionText; }
            set
            {
                m_ShowNextButtonConditionText = value;
                RaisePropertyChanged("ShowNextButtonConditionText");
            }
        }

        public string NextButtonConditionText
        {
            get { return m_NextButtonConditionText; }
            set
            {
                if (m_NextButtonConditionText != value)
                {
                    m_NextButtonConditionText = value;
                    RaisePropertyChanged("NextButtonConditionText");
                    // The visibility flag follows the text, and only when the text actually
                    // changes: null, empty or whitespace text hides it.
                    ShowNextButtonConditionText = !String.IsNullOrWhiteSpace(m_NextButtonConditionText);
                }
            }
        }

        public string IconImagePath
        {
            get
            {
                // The configured asset path is substituted into the ImagePath resource format on
                // each read.
                return String.Format(Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
        }

        public bool ShowHomeControlInstructionText
        {
            get { return m_ShowHomeControlInstructionText; }
            set
            {
                m_ShowHomeControlInstructionText = value;
                RaisePropertyChanged("ShowHomeControlInstructionText");
            }
        }

        public string HADevicesInfoText
        {
            get { return m_HADevicesInfoText; }
            set
            {
                m_HADevicesInfoText = value;
                RaisePropertyChanged("HADevicesInfoText");
            }
        }

        public bool IsDuplicateSonosSelected
        {
            get { return m_IsDuplicateSonosSelected; }
            set
            {
                m_IsDuplicateSonosSelected = value;
                RaisePropertyChanged("IsDuplicateSonosSelected");
            }
        }

        public bool HasListenToNonSonos
        {
            get { return m_HasListenToNonSonos; }
            set
            {
                m_HasListenToNonSonos = value;
                RaisePropertyChanged("HasListenToNonSonos");
            }
        }

        public bool HasListenToNonSpeaker
        {
            get { return m_HasListenToNonSpeaker; }
            set
            {
                m_HasListenToNonSpeaker = value;
                RaisePropertyChanged("HasListenToNonSpeaker");
            }
        }

        public string SelectSpecificSpeakerText
        {
            get { return m_SelectSpecificSpeakerText; }
            set
            {
                m_SelectSpecificSpeakerText = value;
                RaisePropertyChanged("SelectSpecificSpeakerText");
            }
        }

        public string SelectSpecificSonosText
        {
            get { return m_SelectSpecificSonosText; }
            set
            {
                m_SelectSpecificSonosText = value;
                RaisePropertyChanged("SelectSpecificSonosText");
            }
        }

        public bool IsMultipleSpeakersSelected
        {
            get { return m_IsMultipleSpeakersSelected; }
            set
            {
                m_IsMultipleSpeakersSelected = value;
                RaisePropertyChanged("IsMultipleSpeakersSelected");
            }
        }

        public string MultipleSpeakerSelectionErrorMessage
        {
            get { return m_MultipleSpeakerSelectionErrorMessage; }
            set
            {
                m_MultipleSpeakerSelectionErrorMessage = value;
                RaisePropertyChanged("MultipleSpeakerSelectionErrorMessage");
            }
        }

        /// <summary>
        /// Starts with an empty delegate, so it can be raised without a null check;
        /// StateListChanged passes the adjusted recommended device list.
        /// </summary>
        public event EventHandler<EventArgs<ObservableCollection<Device>>> RecommendedDevicesChanged = delegate { };
        public AddActivtyDeviceSelectorUserControlModel()
        {
            // Fills the cache from the task service locator, so it is set even when no injection
            // runs.
            ManufacturerCache = TaskServiceLocator.Get<WebManufacturerCache>();
        }
        /// <summary>
        /// Runs whenever the task state list changes. It reloads the store and activity, resets the
        /// speaker flags and texts, and builds both the recommended list and the display list. It
        /// ends by raising RecommendedDevicesChanged and refreshing FAQ links.
        /// </summary>
        protected override void StateListChanged()
        {
            activityStore = State.Task.GetState<Library.Models.Activity.ActivityStore>("temp/activityStore");
            currentActivity = activityStore.GetActivity();
            HasListenToNonSonos = false;
            HasListenToNonSpeaker = false;
            InstructionText = string.Format(Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.InstructionText, currentActivity.Name);
            // The note shows only for an activity that is not yet saved and is non-custom.
            ShowNoteText = !activityStore.IsSavedActivity && currentActivity.IsNonCustomActivity;

            // NextButtonState still holds its earlier value here, so the text reflects that state;
            // on first load it is Disabled and a reason is produced.
            NextButtonConditionText = ResolveNextButtonConditionText(activityStore.GetActivity());

            // The home-control help shows when home automation devices exist and the Hc capability
            // is supported.
            ShowHomeControlInstructionText = GlobalState.HomeAutomationDevices.Count > 0 && GlobalState.IsHCCapabilitySupported(SupportedCapability.Hc, false);
            HADevicesInfoText = Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.HCProductHASupport;

            // The preselection list; later steps edit or replace it, and it is what
            // RecommendedDevicesChanged sends.
            var devices = activityStore.GetRecommendedOrSelectedDevices();

            var activity = GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Activity>("/temp/selectedActivity");
            // Only for a Harmony 800 remote whose selected activity has roles. A device that fills
            // the Silent role, no DisplayAVR role, and only one role in total is taken out of the
            // preselection. Example: Silent on device 5, Display on device 7 and no DisplayAVR
            // role, so device 5 appears in one role and is removed.
            if (GlobalState.IsActiveRemoteHarmony800() && activity != null && activity.Roles != null && activity.Roles.Count > 0)
            {
                ObservableCollection<AbstractActivityRole> roles = GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Activity>("/temp/selectedActivity").Roles;
                // The first Silent role's device id, or null when no role is Silent.
                DeviceId silentRoleDeviceId = roles.Where(role => role.GetRoleType().Equals(ActivityRole.Silent)).Select(role => role.DeviceId).FirstOrDefault();
                if (silentRoleDeviceId != null)
                {
                    List<DeviceId> silenceRoleDeviceCount = roles.Where(role => role.GetRoleType().Equals(ActivityRole.DisplayAVR)).Select(role => role.DeviceId).ToList();
                    if (silenceRoleDeviceCount == null || silenceRoleDeviceCount.Count == 0 || (silenceRoleDeviceCount != null && silenceRoleDeviceCount.Count > 0 && !silenceRoleDeviceCount.Contains(silentRoleDeviceId)))
                    {
                        // Iterates a copy made by ToList, so removing from devices inside the loop
                        // does not disturb the enumeration.
                        devices.ToList().ForEach(dev =>
                        {
                            if (dev.Id.Value.Equals(silentRoleDeviceId.Value))
                            {
                                // A silent device that holds more than one role stays in the
                                // preselection.
                                if (roles.Where(r => r.DeviceId.Value.Equals(silentRoleDeviceId.Value)).ToList().Count == 1)
                                    devices.Remove(dev);
                            }
                        }
                        );
                    }
                }
            }

            // Preselected devices come first in display order, followed by every other
            // DevicesInAccount entry in its own display order; Union then drops repeats.
            var sortedDevices = new ObservableCollection<Device>(DeviceTypeDisplayOrder.Order(devices));
            var devicesWithNoParent = new ObservableCollection<Device>();
            // Reading DevicesInAccount here can trigger the full account build when the list is
            // empty.
            foreach (Device device in DevicesInAccount)
            {
                if (!sortedDevices.Contains(device))
                {
                    devicesWithNoParent.Add(device);
                }
            }

            devicesWithNoParent = new
                ObservableCollection<Device>(DeviceTypeDisplayOrder.Order(devicesWithNoParent));

            var union = sortedDevices.Union(devicesWithNoParent.ToList());

            // Only top-level devices are kept, as in GroupMultiZoneDevices.
            var groupedDevices = union.Where(device => device.ParentDeviceId == null || device.ParentDeviceId == 0);
            var recommendedDevices = new ObservableCollection<Device>(groupedDevices);

            // The preselection goes in as the recommended argument, so speaker folding may replace
            // its speaker entries with the selected grouped ones.
            recommendedDevices = GroupAllSpeakers(recommendedDevices, devices).ToObservableCollection();


            // For Brand activities and for ListenTo activities that the store classifies as
            // non-Sonos, the preselection is adjusted so the grouped Sonos entry stands in for the
            // individual Sonos devices.
            if (activityStore.ActivityType == ActivityType.Brand || activityStore.isListenToNonSonosActivity() || activityStore.isListenToNonSonosCustomActivity())
            {
                //loadDevicesForSonos
                if (activityStore.IsSavedActivity && activityStore.SelectedDevicesInActivity != null && activityStore.SelectedDevicesInActivity.Count > 0)
                {
                    // Saved-activity path: the grouped Sonos display entry is marked selected, and
                    // the preselection is rebuilt without Sonos devices and then given that entry.
                    var SelectedDeviceIds = new List<Device>();
                    var sonosDevice = recommendedDevices.Where(x => x.Manufacturer.ToLower().Equals("sonos")).FirstOrDefault();

                    if (sonosDevice != null)
                    {
                        sonosDevice.IsSelected = true;
                        SelectedDeviceIds.Add(sonosDevice);
                    }

                    if (sonosDevice != null && devices != null && devices.Count > 0)
                    {
                        // Drops every Sonos device and the grouped entry's id; the result is a new
                        // collection, so the list sent in the event is no longer the one loaded
                        // from the store.
                        devices = devices.Where(x => !x.Manufacturer.ToLower().Equals("sonos") && x.DeviceId != sonosDevice.DeviceId).ToObservableCollection();

                        var recommendedSonosDevice = devices.Where(x => x.DeviceId == sonosDevice.DeviceId).FirstOrDefault();
                        if (recommendedSonosDevice != null)
                        {
                            recommendedSonosDevice.IsSelected = true;
                        }
                        else
                        {
                            devices.Add(sonosDevice);
                        }
                    }

                    // Non-Sonos display entries whose ids are in the stored selection are gathered
                    // alongside the Sonos entry.
                    var otherDevices = recommendedDevices.Where(x => x.Manufacturer.ToLower() != ("sonos")).ToList();
                    foreach (Device otherDevice in otherDevices)
                    {
                        if (recommendedDevices.Where(x => activityStore.SelectedDevicesInActivity.Contains(otherDevice.DeviceId)).FirstOrDefault() != null)
                        {
                            SelectedDeviceIds.Add(otherDevice);
                        }
                    }
                }
                else if (devices != null && devices.Count > 0)
                {
                    // For an activity with no stored selection, every Sonos device is removed one
                    // at a time, and the single grouped Sonos display entry is added in their
                    // place.
                    if (devices.Where(x => x.Manufacturer.ToLower() == "sonos").FirstOrDefault() != null)
                    {
                        while (devices.Where(x => x.Manufacturer.ToLower() == "sonos").FirstOrDefault() != null)
                        {
                            devices.Remove(devices.Where(x => x.Manufacturer.ToLower() == "sonos").FirstOrDefault());
                        }
                        devices.Add(recommendedDevices.Where(x => x.Manufacturer.ToLower() == "sonos").FirstOrDefault());
                    }
                }
            }

            // The same adjustment for speakers keyed by the store's current speaker capability. It
            // runs only when the product supports HEOS and the activity is a Speaker activity or
            // one the store classifies as non-speaker listening.
            if (GlobalState.ProductSupportsHEOS &&
                (ActivityType.Speaker == activityStore.ActivityType || activityStore.isListenToNonSpeakerActivity(devices) || activityStore.isListenToNonSpeakerCustomActivity(devices)))
            {
                var currentDeviceCapability = activityStore.GetCurrentSpeakerDeviceCapability();
                // Saved-activity path: marks the first display entry with the current capability
                // as selected, and rebuilds the preselection without devices having that
                // capability before adding the entry back.
                if (activityStore.IsSavedActivity && activityStore.SelectedDevicesInActivity != null && activityStore.SelectedDevicesInActivity.Count > 0)
                {
                    var SelectedDeviceIds = new List<Device>();
                    var speakerDevice = recommendedDevices.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentDeviceCapability)).FirstOrDefault();

                    if (speakerDevice != null)
                    {
                        speakerDevice.IsSelected = true;
                        SelectedDeviceIds.Add(speakerDevice);
                    }

                    if (speakerDevice != null &&
                        devices != null &&
                        devices.Count > 0)
                    {
                        devices = devices.Where(x => !x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentDeviceCapability) && x.DeviceId != speakerDevice.DeviceId).ToObservableCollection();

                        var recommendedSpeakerDevice = devices.Where(x => x.DeviceId == speakerDevice.DeviceId).FirstOrDefault();
                        if (recommendedSpeakerDevice != null)
                        {
                            recommendedSpeakerDevice.IsSelected = true;
                        }
                        else
                        {
                            devices.Add(speakerDevice);
                        }
                    }

                    var otherDevices = recommendedDevices.Where(x => !x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentDeviceCapability)).ToList();
                    foreach (Device otherDevice in otherDevices)
                    {
                        if (recommendedDevices.Where(x => activityStore.SelectedDevicesInActivity.Contains(otherDevice.DeviceId)).FirstOrDefault() != null)
                        {
                            SelectedDeviceIds.Add(otherDevice);
                        }
                    }
                }
                else if (devices != null && devices.Count > 0)
                {
                    // Otherwise every device with the current capability is removed from the
                    // preselection, and the grouped display entry for it is added.
                    if (devices.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentDeviceCapability)).FirstOrDefault() != null)
                    {
                        while (devices.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentDeviceCapability)).FirstOrDefault() != null)
                        {
                            devices.Remove(devices.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentDeviceCapability)).FirstOrDefault());
                        }

                        devices.Add(recommendedDevices.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentDeviceCapability)).FirstOrDefault());
                    }
                }
            }

            // Publishes the display list only after all edits; the setter raises the
            // DevicesInAccount change.
            DevicesInAccount = recommendedDevices;
            // Hosts receive the adjusted preselection, and then FAQ links are refreshed for the
            // current selection.
            this.RecommendedDevicesChanged(this, new EventArgs<ObservableCollection<Device>>(devices));
            UpdateDeviceFaqs();
        }

        private void LoadSelectionForAllSpeakers(ObservableCollection<Device> _tempDevicesInAccount, ObservableCollection<Device> devices)
        {
            LoadSelectionForSpeakers(_tempDevicesInAccount, devices, DeviceCapabilityType.HEOS);
        }

        private void LoadSelectionForSpeakers(ObservableCollection<Device> _tempDevicesInAccount, ObservableCollection<Device> devices, DeviceCapabilityType deviceCapability)
        {
        }

        public bool IsHavingContentFavoriteAndWatchTvActivity
        {
            get { return m_IsHavingContentFavoriteAndWatchTvActivity; }
            set
            {
                m_IsHavingContentFavoriteAndWatchTvActivity = value;
                RaisePropertyChanged("IsHavingContentFavoriteAndWatchTvActivity");
            }
        }

        private bool m_IsHavingContentFavoriteAndWatchTvActivity = false;

        public string FaqActivityTitle
        {
            get { return m_FaqActivityTitle; }
            set
            {
                m_FaqActivityTitle = value;
                RaisePropertyChanged("FaqActivityTitle");
            }
        }

        private string m_FaqActivityTitle;
        /// <summary>
        /// Runs after each new selection list, and the order of its steps matters. Ids go to the
        /// store, Next is set from the store's requirement check, then the reason text,
        /// special-activity rules, speaker capability and the mixed-speaker check can each change
        /// the state again.
        /// </summary>
        private void OnSelectedDevicesChanged()
        {
            // Uses activityStore without a null check, so StateListChanged must have run first.
            var activity = activityStore.GetActivity();

            var deviceIds = new List<long>();
            SelectedDevices.ForEach(device =>
            {
                deviceIds.Add(device.DeviceId);
            }
            );
            // The store gets the new id list before DevicesMeetActivityRequirements is called.
            activityStore.SelectedDevicesInActivity = deviceIds;

            NextButtonState = activityStore.DevicesMeetActivityRequirements() ? GuidedFlowCommandState.Enabled : GuidedFlowCommandState.Disabled;

            // For a ListenToMusic activity, any selected device with a ListenTo capability enables
            // Next even when the store's check fails.
            if (NextButtonState != GuidedFlowCommandState.Enabled && activity.Type == ActivityType.ListenToMusic)
            {
                if (SelectedDevices.Any(dev => dev.DeviceCapabilitiesWithPriority != null && dev.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.ListenTo)))
                {
                    NextButtonState = GuidedFlowCommandState.Enabled;
                }
            }

            // Resolved after the general button state is settled, since an Enabled state yields an
            // empty reason.
            NextButtonConditionText = ResolveNextButtonConditionText(activity);

            UpdateNextButtonStatusForTweakedActivities(activity);

            if (SelectedDevices != null)
            {
                UpdateDeviceFaqs();
            }

            // With the Wh capability and an activity other than Power or Brand, a selected Sonos
            // device sets the current speaker capability to ListenTo and shows the Sonos prompt.
            // Every other case clears the capability, the prompt and the flag.
            if (GlobalState.Product.HasCapability(SupportedCapability.Wh, false) &&
                activityStore != null &&
                activityStore.ActivityType != ActivityType.Power &&
                activityStore.ActivityType != ActivityType.Brand)
            {
                if (SelectedDevices.Where(x => x.Manufacturer.ToLower() == "sonos").FirstOrDefault() != null)
                {
                    activityStore.SetCurrentSpeakerDeviceCapability(DeviceCapabilityType.ListenTo);
                    SelectSpecificSonosText = Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.SelectSpecificSonos;
                    HasListenToNonSonos = true;
                }
                else
                {
                    // Passing 0 resets the current speaker capability to the enum's zero value.
                    activityStore.SetCurrentSpeakerDeviceCapability(0);
                    SelectSpecificSonosText = "";
                    HasListenToNonSonos = false;
                }
            }
            else
            {
                activityStore.SetCurrentSpeakerDeviceCapability(0);
                SelectSpecificSonosText = "";
                HasListenToNonSonos = false;
            }

            // This step can overwrite the capability set above. If the selection is not
            // non-speaker listening, the capability goes back to zero; if it is and it includes a
            // HEOS device, the capability becomes HEOS.
            if (activityStore.isListenToNonSpeakerActivity(SelectedDevices.ToObservableCollection()))
            {
                if (SelectedDevices.Any(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.HEOS)))
                {
                    activityStore.SetCurrentSpeakerDeviceCapability(DeviceCapabilityType.HEOS);
                    // The prompt formats SelectSpecificSpeakers with the enum name "HEOS".
                    SelectSpecificSpeakerText = string.Format(Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.SelectSpecificSpeakers, Enum.GetName(typeof(DeviceCapabilityType), DeviceCapabilityType.HEOS));
                }

                HasListenToNonSpeaker = true;
            }
            else
            {
                SelectSpecificSpeakerText = "";
                HasListenToNonSpeaker = false;
                activityStore.SetCurrentSpeakerDeviceCapability(0);
            }

            // Runs last, so a mixed-speaker choice disables Next after every earlier step has had
            // its say.
            CheckForMultipleSpeakerSelection();
        }


        /// <summary>
        /// Clears the error first, then looks for speakers of more than one capability among the
        /// selection, using the keys of the store's speaker dictionary as the list of capabilities.
        /// </summary>
        private void CheckForMultipleSpeakerSelection()
        {
            IsMultipleSpeakersSelected = false;
            MultipleSpeakerSelectionErrorMessage = "";

            if (activityStore == null ||
                SelectedDevices == null ||
                SelectedDevices.Count == 0)
                return;

            // Separator for joining capability names, made from the ORText resource with a space
            // on each side.
            string delimiter = " " + Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ORText + " ";
            //For Speaker Activity
            switch (activityStore.ActivityType)
            {
                // Speaker and Brand activities allow speakers of the current capability only. The
                // first key whose capability a selected device has yields an error naming both
                // capabilities, and the loop stops. Example: with HEOS current and a selected
                // ListenTo device, the keys are "CapabilityListenTo" and "CapabilityHEOS".
                case ActivityType.Speaker:
                case ActivityType.Brand:

                    var currentSupportedDeviceCapability = activityStore.GetCurrentSpeakerDeviceCapability();

                    foreach (DeviceCapabilityType deviceCapability in activityStore.SelectedAllSpeakersInActivity.Keys.Where(x => x != currentSupportedDeviceCapability).ToList())
                    {
                        if (SelectedDevices.Any(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == deviceCapability)))
                        {
                            MultipleSpeakerSelectionErrorMessage = string.Format(Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.MultipleSpeakerErrorMessageForSpeakerActivity,
                                Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(CAPABILITY + deviceCapability),
                                Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(CAPABILITY + currentSupportedDeviceCapability));
                            IsMultipleSpeakersSelected = true;
                            break;
                        }
                    }

                    break;
                default:
                    // Other activities flag an error only when more than one device is selected
                    // and at least two speaker capabilities appear among them. Example: one HEOS
                    // and one ListenTo device give a count of 2, with both names joined by the
                    // separator.
                    if (SelectedDevices.Count > 1)
                    {
                        int deviceCapabilityCount = 0;
                        var devices = activityStore.SelectedAllSpeakersInActivity.Keys.ToList();
                        string deviceCapabilityName = string.Empty;
                        foreach (DeviceCapabilityType deviceCapability in devices)
                        {
                            if (SelectedDevices.Any(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == deviceCapability)))
                            {
                                deviceCapabilityCount++;
                                deviceCapabilityName += Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(CAPABILITY + deviceCapability) + delimiter;
                            }
                        }

                        if (deviceCapabilityCount > 1)
                        {
                            // TrimEnd removes any trailing characters that occur in the separator,
                            // which strips the separator left after the last name.
                            deviceCapabilityName = deviceCapabilityName.TrimEnd(delimiter.ToCharArray());
                            MultipleSpeakerSelectionErrorMessage = string.Format(Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.MultipleSpeakerErrorMessageForNonSpeakerActivity,
                                deviceCapabilityName);
                            IsMultipleSpeakersSelected = true;
                        }
                    }

                    break;
            }

            // A mixed choice always disables Next and clears both speaker-prompt flags.
            if (IsMultipleSpeakersSelected)
            {
                NextButtonState = GuidedFlowCommandState.Disabled;
                HasListenToNonSonos = HasListenToNonSpeaker = false;
            }
        }

        /// <summary>
        /// Method to handle listen to non sonos activity
        /// </summary>
        private void CheckForNonListenToSonosSpeakerSelection()
        {
            // Three cases are checked in order. If the prompt is shown but no speakers are picked,
            // all Sonos devices are picked and actions are built. If no Sonos device is selected
            // outside Brand and Power, the Sonos enter actions and speaker list are cleared. If
            // the prompt is shown and speakers are picked, the actions are rebuilt.
            if (HasListenToNonSonos)
            {
                if (activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo] == null ||
                    activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo].Count == 0)
                {
                    //Select all the speakers due to the fact that user doesnt go to the Select Sonos page
                    List<Device> allSpeakers = GlobalState.Devices.Where(q => q.Manufacturer.ToLower() == "sonos").ToList();

                    List<Speaker> selectedAllSpeakers = new List<Speaker>();

                    //replace all speakers with one Brand instead
                    Device device = allSpeakers.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.Brand || y.DeviceCapability == DeviceCapabilityType.BrandZone2)).FirstOrDefault();
                    // A device with Brand or BrandZone2 capability stands in for the whole group;
                    // without one, every Sonos device is picked. Each entry gets Volume -1.
                    if (device != null)
                    {
                        var speaker = new Speaker { DeviceObj = device, IsSelected = true, IsSliderVisible = false, Volume = -1 };
                        selectedAllSpeakers.Add(speaker);
                    }
                    else
                    {
                        foreach (Device d in allSpeakers)
                        {
                            var speaker = new Speaker { DeviceObj = d, IsSelected = true, IsSliderVisible = false, Volume = -1 };
                            selectedAllSpeakers.Add(speaker);
                        }
                    }

                    activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo] = selectedAllSpeakers;
                    SetSelectedSonosAndActions();
                    return;
                }
            }

            if (activityStore.ActivityType != ActivityType.Brand && activityStore.ActivityType != ActivityType.Power)
            {
                //Remove speakers if exists when not visiting select-sonos
                if (SelectedDevices.Where(x => x.Manufacturer.ToLower() == "sonos").FirstOrDefault() == null)
                {
                    // Ids of every Sonos device in global state, used to strip their enter
                    // actions.
                    List<long> allSpeakerIds = GlobalState.Devices.Where(q => q.Manufacturer.ToLower().Equals("sonos")).Select(q => q.DeviceId).ToList();

                    if (!(currentActivity.EnterActions == null || currentActivity.EnterActions.Count <= 0))
                    {
                        foreach (long speaker in allSpeakerIds)
                        {
                            // Ids are matched by their string form, and only the first matching
                            // action per speaker is removed.
                            AbstractActivityAction AbsAction = currentActivity.EnterActions.Where(x => x != null && x.DeviceId != null && x.DeviceId.Value != null && x.DeviceId.Value.ToString().Equals(speaker.ToString())).FirstOrDefault();
                            if (AbsAction != null)
                            {
                                currentActivity.EnterActions.Remove(AbsAction);
                            }
                        }
                    }

                    // An empty list records that no ListenTo speakers are chosen.
                    activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo] = new List<Speaker>();
                    return;
                }
            }

            //there is already at least one speaker selected
            if (HasListenToNonSonos)
            {
                if (activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo] != null ||
                    activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo].Count > 0)
                {
                    SetSelectedSonosAndActions();
                }
            }
        }

        /// <summary>
        /// Set the activity enteractions for sonoses
        /// </summary>
        public void SetSelectedSonosAndActions()
        {
            // Turns the store's ListenTo speakers into enter actions numbered from 1 in list
            // order. Each is a VolumeUp command whose TargetLevel is the speaker volume, or -1
            // when the volume is negative. Example: volumes -1 and 30 give action 1 at -1 and
            // action 2 at 30.
            int actionOrder = 1;
            var selectedActions = new ObservableCollection<AbstractActivityAction>();
            foreach (var selectedDevice in activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo])
            {
                var enterCommandAction = new CommandActivityAction();
                enterCommandAction.DeviceId = selectedDevice.DeviceObj.Id;
                enterCommandAction.TargetLevel = Convert.ToInt32(selectedDevice.Volume) < 0 ? -1 : Convert.ToInt32(selectedDevice.Volume);
                enterCommandAction.CommandName = "VolumeUp";
                enterCommandAction.ActionOrder = actionOrder;
                actionOrder++;
                selectedActions.Add(enterCommandAction);
            }

            // The new actions replace all existing enter actions, and the default channel and
            // station fields are cleared.
            currentActivity.EnterActions = selectedActions;
            currentActivity.DefaultChannel = string.Empty;
            currentActivity.DefaultStation = string.Empty;
            currentActivity.DefaultStationName = string.Empty;
            // Picks one id to represent the speakers in the selection. A Brand or BrandZone2
            // speaker comes first, then the speaker whose Volume capability has the highest
            // priority, and the first speaker is used when the id found is still 0.
            if (activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo] != null &&
                activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo].Count > 0)
            {
                var selectedDeviceIds = new List<long>();
                var allSpeakerIds = GlobalState.Devices.Where(q => q.Manufacturer.ToLower() == "sonos").Select(q => q.DeviceId).ToList();

                long speakerDeviceId = 0;
                if (activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo].Count > 0)
                {
                    var prioritizedDevice = activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo].Where(x => x.DeviceObj.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.Brand || y.DeviceCapability == DeviceCapabilityType.BrandZone2)).FirstOrDefault();
                    if (prioritizedDevice != null)
                    {
                        speakerDeviceId = prioritizedDevice.DeviceObj.DeviceId;
                    }
                    else
                    {
                        // Each speaker is paired with each of its capabilities; only Volume
                        // capabilities count, they are sorted by Priority descending, and the
                        // first pair's speaker wins.
                        var sonosDevice = activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo].SelectMany(q => q.DeviceObj.DeviceCapabilitiesWithPriority, (q, x) => new { q, x }).Where(a => a.x.DeviceCapability == DeviceCapabilityType.Volume).OrderByDescending(a => a.x.Priority).Select(a => a.q).FirstOrDefault();
                        if (sonosDevice != null)
                        {
                            speakerDeviceId = sonosDevice.DeviceObj.DeviceId;
                        }
                    }
                    if (speakerDeviceId == 0)
                    {
                        speakerDeviceId = activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo][0].DeviceObj.DeviceId;
                    }
                }

                // Every Sonos id is removed from the stored selection and the one representative
                // id is appended. Example: stored [10, 20, 30], with 20 and 30 being Sonos and 30
                // the representative, gives [10, 30].
                selectedDeviceIds = activityStore.SelectedDevicesInActivity.Where(q => !allSpeakerIds.Contains(q)).ToList();
                selectedDeviceIds.Add(speakerDeviceId);

                activityStore.SelectedDevicesInActivity = selectedDeviceIds;
            }

        }

        /// <summary>
        /// Same three-case logic as the Sonos check, keyed by the store's current speaker
        /// capability instead of the Sonos manufacturer. The clearing case is skipped for Speaker
        /// and Power activities.
        /// </summary>
        private void CheckForNonListenToSpeakerSelection()
        {
            var currentSpeakerCapability = activityStore.GetCurrentSpeakerDeviceCapability();
            if (HasListenToNonSpeaker)
            {
                if (activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability] == null ||
                    activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability].Count == 0)
                {
                    //Select all the speakers due to the fact that user doesnt go to the Select Sonos page
                    List<Device> allSpeakers = GlobalState.Devices.Where(q => q.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == currentSpeakerCapability)).ToList();

                    List<Speaker> selectedAllSpeakers = new List<Speaker>();

                    //replace all speakers with one Brand instead
                    Device device = allSpeakers.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.Brand || y.DeviceCapability == DeviceCapabilityType.BrandZone2)).FirstOrDefault();
                    // A Brand or BrandZone2 device with the capability stands in for the group;
                    // without one, every device with the capability is picked at Volume -1.
                    if (device != null)
                    {
                        var speaker = new Speaker { DeviceObj = device, IsSelected = true, IsSliderVisible = false, Volume = -1 };
                        selectedAllSpeakers.Add(speaker);
                    }
                    else
                    {
                        foreach (Device d in allSpeakers)
                        {
                            var speaker = new Speaker { DeviceObj = d, IsSelected = true, IsSliderVisible = false, Volume = -1 };
                            selectedAllSpeakers.Add(speaker);
                        }
                    }

                    activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability] = selectedAllSpeakers;
                    SetSelectedSpeakersAndActions();
                    return;
                }
            }

            if (activityStore.ActivityType != ActivityType.Speaker &&
                activityStore.ActivityType != ActivityType.Power &&
                SelectedDevices.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentSpeakerCapability)).FirstOrDefault() == null)
            {
                List<long> allSpeakerIds = GlobalState.Devices.Where(q => q.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == currentSpeakerCapability)).Select(q => q.DeviceId).ToList();

                if (!(currentActivity.EnterActions == null || currentActivity.EnterActions.Count <= 0))
                {
                    foreach (long speaker in allSpeakerIds)
                    {
                        AbstractActivityAction AbsAction = currentActivity.EnterActions.Where(x => x != null && x.DeviceId != null && x.DeviceId.Value != null && x.DeviceId.Value.ToString().Equals(speaker.ToString())).FirstOrDefault();
                        if (AbsAction != null)
                        {
                            currentActivity.EnterActions.Remove(AbsAction);
                        }
                    }
                }

                activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability] = new List<Speaker>();
                return;
            }

            //there is already at least one speaker selected
            if (HasListenToNonSpeaker)
            {
                if (activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability] != null ||
                    activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability].Count > 0)
                {
                    SetSelectedSpeakersAndActions();
                }
            }
        }

        /// <summary>
        /// Same action building and representative choice as SetSelectedSonosAndActions, using the
        /// current speaker capability's list and the ids of devices with that capability.
        /// </summary>
        public void SetSelectedSpeakersAndActions()
        {
            var currentSpeakerCapability = activityStore.GetCurrentSpeakerDeviceCapability();
            int actionOrder = 1;
            var selectedActions = new ObservableCollection<AbstractActivityAction>();
            foreach (var selectedDevice in activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability])
            {
                var enterCommandAction = new CommandActivityAction();
                enterCommandAction.DeviceId = selectedDevice.DeviceObj.Id;
                enterCommandAction.TargetLevel = Convert.ToInt32(selectedDevice.Volume) < 0 ? -1 : Convert.ToInt32(selectedDevice.Volume);
                enterCommandAction.CommandName = "VolumeUp";
                enterCommandAction.ActionOrder = actionOrder;
                actionOrder++;
                selectedActions.Add(enterCommandAction);
            }

            currentActivity.EnterActions = selectedActions;
            currentActivity.DefaultChannel = string.Empty;
            currentActivity.DefaultStation = string.Empty;
            currentActivity.DefaultStationName = string.Empty;
            if (activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability] != null &&
                activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability].Count > 0)
            {
                var selectedDeviceIds = new List<long>();
                var allSpeakerIds = GlobalState.Devices.Where(q => q.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == currentSpeakerCapability)).Select(q => q.DeviceId).ToList();

                long speakerDeviceId = 0;
                if (activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability].Count > 0)
                {
                    var prioritizedDevice = activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability].Where(x => x.DeviceObj.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.Brand || y.DeviceCapability == DeviceCapabilityType.BrandZone2)).FirstOrDefault();
                    if (prioritizedDevice != null)
                    {
                        speakerDeviceId = prioritizedDevice.DeviceObj.DeviceId;
                    }
                    else
                    {
                        var sonosDevice = activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability].SelectMany(q => q.DeviceObj.DeviceCapabilitiesWithPriority, (q, x) => new { q, x }).Where(a => a.x.DeviceCapability == DeviceCapabilityType.Volume).OrderByDescending(a => a.x.Priority).Select(a => a.q).FirstOrDefault();
                        if (sonosDevice != null)
                        {
                            speakerDeviceId = sonosDevice.DeviceObj.DeviceId;
                        }
                    }
                    if (speakerDeviceId == 0)
                    {
                        speakerDeviceId = activityStore.SelectedAllSpeakersInActivity[currentSpeakerCapability][0].DeviceObj.DeviceId;
                    }
                }

                selectedDeviceIds = activityStore.SelectedDevicesInActivity.Where(q => !allSpeakerIds.Contains(q)).ToList();
                selectedDeviceIds.Add(speakerDeviceId);
                activityStore.SelectedDevicesInActivity = selectedDeviceIds;
            }

        }

        /// <summary>
        /// Extra Next-button rules for Nexus and Shield activities. When the matching player
        /// capability is missing from the selection, and either the first unmet role is Display or
        /// Next is enabled, Next is disabled and the NexusPlayer reason is shown.
        /// </summary>
        private void UpdateNextButtonStatusForTweakedActivities(Calbelia.Harmony.Web.Data.Web.Activity activity)
        {
            try
            {
                // Returns early unless the activity passes both activity checks and a selection
                // exists.
                if (activity == null || !ActivityUtilities.IsNexusActivity(activity) || !ActivityUtilities.IsShieldActivity(activity) || SelectedDevices == null)
                {
                    return;
                }

                if (ActivityUtilities.IsNexusActivity(activity))
                {
                    if (!SelectedDevices.Any(d => d.DeviceCapabilitiesWithPriority.Any(dc => dc.DeviceCapability == DeviceCapabilityType.NexusPlayer)))
                    {
                        if (activityStore.GetFirstUnSatisfiedRole() == ActivityRole.Display || NextButtonState == GuidedFlowCommandState.Enabled)
                        {
                            NextButtonState = GuidedFlowCommandState.Disabled;
                            // The key built from the template is
                            // "NextButtonConditionTextForMissingNexusPlayer".
                            NextButtonConditionText =
                                Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(string.Format(m_NextButtonTipFormatTemplate, "NexusPlayer"));
                        }
                    }
                }

                if (ActivityUtilities.IsShieldActivity(activity))
                {
                    if (!SelectedDevices.Any(d => d.DeviceCapabilitiesWithPriority.Any(dc => dc.DeviceCapability == DeviceCapabilityType.ShieldUX)))
                    {
                        if (activityStore.GetFirstUnSatisfiedRole() == ActivityRole.Display || NextButtonState == GuidedFlowCommandState.Enabled)
                        {
                            NextButtonState = GuidedFlowCommandState.Disabled;
                            NextButtonConditionText =
                                Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(string.Format(m_NextButtonTipFormatTemplate, "NexusPlayer"));
                        }
                    }
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Determine the appropriate condition text based on the currently unsatisfied role
        /// </summary>
        /// <returns>Condition text based on current unsatisfied role</returns>
        protected string ResolveNextButtonConditionText(Calbelia.Harmony.Web.Data.Web.Activity activity)
        {
            // Enabled default
            if (NextButtonState == GuidedFlowCommandState.Enabled)
            {
                // An enabled Next needs no reason text.
                return string.Empty;
            }

            // The first role the store reports as unmet picks the text.
            ActivityRole cRole = activityStore.GetFirstUnSatisfiedRole();
            if (cRole == ActivityRole.ControlsSpeaker)
            {
                // ControlsSpeaker formats its message with the resource named by the recommended
                // activity type's SuggestedDisplay.
                return string.Format(Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.NextButtonConditionTextForMissingControlsSpeaker,
                                    Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(activityStore.RecommendedActivityType.SuggestedDisplay));
            }
            else if (cRole != ActivityRole.None)
            {
                // Other roles map to a resource key by role name: ActivityRole.Display gives
                // "NextButtonConditionTextForMissingDisplay".
                return Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager
                    .GetString(string.Format(m_NextButtonTipFormatTemplate, cRole));
            }
            else if (activityStore.IsMultiZoneIncludedInActivity()
                      && !activityStore.DevicesMeetMultiZoneActivityRequirments())
            {
                // All roles are met, but the store reports that the multi-zone rules fail.
                return Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.NextButtonConditionTextForMultipleMultiZone;
            }
            else
            {
                // Fallback when no other rule explains the disabled state.
                return Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.NextButtonConditionTextForMissingAnyDevice;
            }
        }

        public void Next()
        {
            // The speaker checks run first because they read the current speaker capability and
            // speaker lists, which the two store calls below reset before the host moves on.
            CheckForNonListenToSonosSpeakerSelection();
            CheckForNonListenToSpeakerSelection();
            activityStore.UpdateCurrentSpeakerDeviceCapability(null);
            activityStore.UpdateSelectedAllSpeakersInActivity(DeviceCapabilityType.Off);
            RaiseOperationComplete(new EventArgs<string>("Next"));
        }

        public void Previous()
        {
            RaiseOperationComplete(new EventArgs<string>("Previous"));
        }

        public void Cancel()
        {
            RaiseOperationComplete(new EventArgs<string>("Cancel"));
        }

        public GuidedFlowCommandState NextButtonState
        {
            get { return m_NextButtonState; }
            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// Previous is always reported as unavailable, and assignments are ignored.
        /// </summary>
        public GuidedFlowCommandState PreviousButtonState { get { return GuidedFlowCommandState.Unavailable; } set { } }

        /// <summary>
        /// Cancel is always reported as enabled, and assignments are ignored.
        /// </summary>
        public GuidedFlowCommandState CancelButtonState { get { return GuidedFlowCommandState.Enabled; } set { } }

        public event EventHandler<EventArgs<string>> OperationComplete;
        private void RaiseOperationComplete(EventArgs<string> e)
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot leave a null to invoke.
            EventHandler<EventArgs<string>> handler = OperationComplete;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RefreshSelectedDevicesCollection()
        {
            // Raises the change without touching the list; bindings re-read it, and the getter
            // rebuilds it if it is empty.
            RaisePropertyChanged("DevicesInAccount");
        }

        /// <summary>
        /// For home automation to take account of switches with no faqurl
        /// </summary>
        private void GetFaqContentForHomeAutomationDevice()
        {
            // For the first hub-pairing device with no FAQ content, its FAQ text is fetched
            // asynchronously and the FAQ list is refreshed when the download ends; when no such
            // device exists, the list is refreshed at once.
            if (GlobalState.HomeAutomationDevices.Count > 0 && GlobalState.IsHCCapabilitySupported(SupportedCapability.Hc, false))
            {
                Device hubDevice = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev) && string.IsNullOrEmpty(dev.FaqContent));
                if (hubDevice != null && GlobalState.Account != null)
                {
                    faqClient = new WebClient();
                    faqClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(Device_FaqClient_DownloadStringCompleted);
                    // The URL comes from the manufacturer cache, keyed by manufacturer, model
                    // number and the active remote's original product identifier.
                    faqClient.DownloadStringAsync(new Uri(ManufacturerCache.GetFAQUrl(hubDevice.Manufacturer, hubDevice.ModelNumber, GlobalState.Account.ActiveRemote.OriginalProductIdentifier)));
                }
                else
                {
                    UpdateDeviceFaqContents();
                }
            }
        }

        private void Device_FaqClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Unhooks this handler so the client does not call it again.
            faqClient.DownloadStringCompleted -= new DownloadStringCompletedEventHandler(Device_FaqClient_DownloadStringCompleted);

            // The content goes to the first pairing device found, without the empty-content filter
            // used when the download started.
            Device hubDevice = GlobalState.HomeAutomationDevices.FirstOrDefault(dev => GlobalState.IsHCPairingDevice(dev));
            if (hubDevice != null && e.Error == null && !string.IsNullOrEmpty(e.Result))
            {
                // Success Response & valid Content; we can now store this guy in our HUB
                hubDevice.FaqContent = (e.Result).ToString();
            }
            else
            {
                // A success with empty content is logged with its own message; a failure logs the
                // error's message.
                string errorMessage = e.Error == null ? " 200 response code with no content" : e.Error.Message;
                Calbelia.Harmony.Web.Library.Common.ClientSideLogger.Log(TargetOperation.ExceptionType, UserEventType.Tap, TargetType.IoExceptions, SubType.Button,
                    new NameValuePair[] { new NameValuePair { Name = "Device", Value = ("Manufacturer : " + (hubDevice != null ? hubDevice.Manufacturer : string.Empty) + " Model : " + (hubDevice != null ? hubDevice.ModelNumber : string.Empty) + " Product Identifier : " + GlobalState.Account.OriginalProductIdentifier) }, new NameValuePair { Name = "comment", Value = "LoginController : Device_FaqClient_DownloadStringCompleted" + errorMessage } });
            }
            // In all cases, the host should still call this method to update the faqContent
            UpdateDeviceFaqContents();
        }

        /// <summary>
        /// With Hc support and home automation devices present, the hub's FAQ may need fetching
        /// first; otherwise the list is built right away.
        /// </summary>
        private void UpdateDeviceFaqs()
        {
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.Hc, false) && GlobalState.HomeAutomationDevices.Count > 0)
            {
                GetFaqContentForHomeAutomationDevice();
            }
            else
            {
                UpdateDeviceFaqContents();
            }
        }

        /// <summary>
        /// Added for UpdateDeviceFaqs() refactoring
        /// </summary>
        private void UpdateDeviceFaqContents()
        {
            // Nothing changes when the selection is empty or the cache is missing, so the previous
            // links and texts stay.
            if (SelectedDevices != null && SelectedDevices.Count > 0 && ManufacturerCache != null)
            {
                FAQUrls.Clear();

                List<string> faqUrls = new List<string>();

                // Devices are visited by parent manufacturer, then parent model;
                // Bluetooth-supported devices are skipped when the product has the BluetoothProxy
                // capability.
                foreach (Device d in SelectedDevices.OrderBy(d => d.ParentDeviceManufacturer).ThenBy(d => d.ParentDeviceModel))
                {
                    if (GlobalState.Product.HasCapability(SupportedCapability.BluetoothProxy, false) && GlobalState.IsBluetoothSupportedDevice(d))
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(d.FaqContent))
                        faqUrls.Add(d.FaqContent);
                }

                if (faqUrls != null && faqUrls.Count > 0)
                {
                    // FAQUrls gets a new sorted, de-duplicated collection, and its setter raises
                    // the change.
                    FAQUrls = RemoveDuplicateUrls(faqUrls);

                    // The count is taken before duplicates are removed, so two devices sharing one
                    // link choose the plural text while FAQUrls holds one entry.
                    if (faqUrls.Count == 1)
                    {
                        MoreInfoText = Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.MoreInfoTextSingular;
                        FaqActivityTitle = string.Format(Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.FaqActivityTitleSingular, currentActivity.Name);
                    }
                    else
                    {
                        MoreInfoText = Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.MoreInfoTextPlural;
                        FaqActivityTitle = string.Format(Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.FaqActivityTitlePlural, currentActivity.Name);
                    }
                }

                // HasDevicesWithFaq is computed, so its change is raised by hand, even when no
                // links were found.
                RaisePropertyChanged("HasDevicesWithFaq");
            }
        }

        /// <summary>
        /// Filters a device list: hub automation types are dropped when Hc is supported, and
        /// devices whose State is 0 or 3 are dropped. Example: devices with States 1, 0, 3 and 2
        /// leave the first and the last.
        /// </summary>
        private ObservableCollection<Device> GetValidDevices(ObservableCollection<Device> devices)
        {
            ObservableCollection<Device> validDevices = new ObservableCollection<Device>();
            foreach (var dev in devices)
            {
                bool hcTextSupported = GlobalState.IsHCCapabilitySupported(SupportedCapability.Hc, false);
                if (hcTextSupported && (dev.DeviceType == DeviceType.HubAutomation || dev.DeviceType == DeviceType.SetupHubAutomation))
                {
                    continue;
                }
                if(dev.State != 3 
                    && dev.State != 0
                        )
                {
                    validDevices.Add(dev);
                }
            }

            return validDevices;
        }

        private ObservableCollection<string> RemoveDuplicateUrls(List<string> faqUrls)
        {
            // Sorts with the default string comparer and then removes exact repeats, so the result
            // is in alphabetical order. Example: ["b", "a", "b"] gives ["a", "b"].
            return new ObservableCollection<string>(faqUrls.OrderBy(item => item).Distinct());
        }

        public void HandleSelectSonosSpeakers()
        {
            ClientSideLogger.Log(TargetOperation.Navigational, UserEventType.Tap, TargetType.Hub, SubType.Button, new NameValuePair[] { new NameValuePair() { Name = "comment", Value = "AddActivityDeviceSelectorUserControlModel: - HandleSelectSonosSpeakers" } });
            // Seeds the ListenTo speaker list with every Sonos device at Volume -1 only when none
            // are chosen yet, so earlier picks survive a return visit.
            if (activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo] == null ||
                   activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo].Count == 0)
            {
                List<Device> allSpeakers = GlobalState.Devices.Where(q => q.Manufacturer.ToLower() == "sonos").ToList();

                List<Speaker> selectedAllSpeakers = new List<Speaker>();
                foreach (Device d in allSpeakers)
                {
                    var speaker = new Speaker { DeviceObj = d, IsSelected = true, IsSliderVisible = false, Volume = -1 };
                    selectedAllSpeakers.Add(speaker);
                }

                activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenTo] = selectedAllSpeakers;

            }

            // The interaction state tells the speaker page it was reached from this selector and
            // which activity type is being set up.
            var state = StateFactory.GetStateInstance(StateType.InteractionState, null);
            state.SetState("isNavigateFromDeviceSelector", true);
            state.SetState("activityType", activityStore.ActivityType);
            Navigate("selectSpecificSpeakers", state);
        }

        public void HandleSelectSpecificSpeakers()
        {
            ClientSideLogger.Log(TargetOperation.Navigational, UserEventType.Tap, TargetType.Hub, SubType.Button, new NameValuePair[] { new NameValuePair() { Name = "comment", Value = "AddActivityDeviceSelectorUserControlModel: - HandleSelectSpecificSpeakers" } });
            var currentSpeakerDeviceCapability = activityStore.GetCurrentSpeakerDeviceCapability();

            // Same seeding as the Sonos handler, but with every device that has the store's
            // current speaker capability.
            if ((activityStore == null || activityStore.SelectedAllSpeakersInActivity[currentSpeakerDeviceCapability] == null ||
                   activityStore.SelectedAllSpeakersInActivity[currentSpeakerDeviceCapability].Count == 0))
            {
                List<Device> allSpeakers = GlobalState.Devices.Where(q => q.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentSpeakerDeviceCapability)).ToList();

                List<Speaker> selectedAllSpeakers = new List<Speaker>();
                foreach (Device d in allSpeakers)
                {
                    var speaker = new Speaker { DeviceObj = d, IsSelected = true, IsSliderVisible = false, Volume = -1 };
                    selectedAllSpeakers.Add(speaker);
                }

                activityStore.SelectedAllSpeakersInActivity[currentSpeakerDeviceCapability] = selectedAllSpeakers;

            }

            var state = StateFactory.GetStateInstance(StateType.InteractionState, null);
            state.SetState("isNavigateFromDeviceSelector", true);
            state.SetState("activityType", activityStore.ActivityType);
            // Both handlers navigate to the same "selectSpecificSpeakers" page, which is told the
            // same two values.
            Navigate("selectSpecificSpeakers", state);
        }
    }
}
