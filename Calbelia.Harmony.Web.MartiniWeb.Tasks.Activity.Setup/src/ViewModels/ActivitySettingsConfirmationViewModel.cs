/*
 * Backs the final confirmation step of activity setup. On activation it takes the in-progress
 * ActivityStore from task state, builds a device-to-roles map for the activity and a list of
 * account devices left out of it, and fills the header, help and instruction texts for the view.
 * Speakers selected for a listening activity are collapsed into one renamed entry in both lists.
 * When NextCommand runs, the activity may be compared against the stored copy and may have its
 * tuning default, image key, default channel and inputs adjusted. Some of these steps wait on
 * asynchronous callbacks before UpdateAcitivityState saves through the store, and the flow ends by
 * dropping the store from task state, flagging account sync and navigating to "finish".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows.Browser;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    /// <summary>
    /// Most setters raise RaisePropertyChanged with the property's own name. The computed
    /// InputTextVisibility and UnUsedDevicesText have no setter, and UnUsedDevicesText is refreshed
    /// through the CurrentActivity setter instead.
    /// </summary>
    public class ActivitySettingsConfirmationViewModel : ViewModel
    {
        /// <summary>
        /// Service key that OnGetDeviceProfileCompleted looks up in a fetched device profile's
        /// services.
        /// </summary>
        private const string ROKUAPPS = "RokuApps";

        /// <summary>
        /// Lower-case text that a dial position's lower-cased name must contain to become the
        /// activity's default channel.
        /// </summary>
        private const string NETFLIX_CHANNEL_NAME = "netflix";

        /// <summary>
        /// Read from the store once per Activating. It is the key used to index
        /// SelectedAllSpeakersInActivity when collapsing speakers, so it must be set before
        /// SetDevicesInActivity and SetUnUsedDevices run.
        /// </summary>
        private DeviceCapabilityType currentSelectedDeviceCapability;

        /// <summary>
        /// Backing field for RestPlatformCommunicator; it stays null until the first read or an
        /// explicit set.
        /// </summary>
        private IRestPlatformCommunicator m_RestPlatformCommunicator;

        /// <summary>
        /// Resolved only on the tuning-default path of
        /// CheckChannelChangingDeviceAndUpdateActivityState. It is then reused by the profile
        /// callback and by HandleUpdateAcitivityStateAndProfileClick, so both need that path to
        /// have run first.
        /// </summary>
        private FavoriteProfileController profileController;

        /// <summary>
        /// Working copy of the activity being set up, taken from task state under
        /// "temp/activityStore" in Activating. Members that read it are only usable after
        /// activation.
        /// </summary>
        protected ActivityStore activityStore;

        /// <summary>
        /// Result of ActivityComparer.Compare in the edit flow; true means the edited activity
        /// differs from the stored one.
        /// </summary>
        private bool HasChanges;

        /// <summary>
        /// Filled by Ninject through the Inject attribute on the property.
        /// </summary>
        [Inject]
        public IWebActivityManager ActivityManager { get; set; }

        /// <summary>
        /// Injected like ActivityManager. CheckChannelChangingDeviceAndUpdateActivityState resolves
        /// it from ServiceLocator itself if it is still null.
        /// </summary>
        [Inject]
        public IWebContentManager ContentManager { get; set; }

        /// <summary>
        /// Raised when the fetched favorites profile points at a different channel-changing device
        /// than the activity. Busy state is hidden and ActivityWarningString is set before it
        /// fires, and the profile event args are passed on as the event args.
        /// </summary>
        public event EventHandler<EventArgs> OnShowActivityUpdateConfimationPopup;

        private string m_ActivityWarningString;

        /// <summary>
        /// Warning text for the confirmation popup, set just before
        /// OnShowActivityUpdateConfimationPopup fires.
        /// </summary>
        public string ActivityWarningString
        {
            get
            {
                return m_ActivityWarningString;
            }
            set
            {
                m_ActivityWarningString = value;
                RaisePropertyChanged("ActivityWarningString");
            }
        }

        private string m_HelpTextSource;

        /// <summary>
        /// Help document resource, chosen by UpdateProperties from the result of
        /// GlobalState.IsActiveRemoteHarmony350.
        /// </summary>
        public string HelpTextSource
        {
            get
            {
                return m_HelpTextSource;
            }
            set
            {
                m_HelpTextSource = value;
                RaisePropertyChanged("HelpTextSource");
            }
        }

        /// <summary>
        /// On the first read with nothing assigned, lazily resolves a RestPlatformCommunicator from
        /// ServiceLocator; assigning a value bypasses that lookup.
        /// </summary>
        public IRestPlatformCommunicator RestPlatformCommunicator
        {
            get
            {
                if (m_RestPlatformCommunicator == null)
                {
                    m_RestPlatformCommunicator = ServiceLocator.GetInstance().Get<RestPlatformCommunicator>();
                }
                return (m_RestPlatformCommunicator);
            }
            set
            {
                m_RestPlatformCommunicator = value;
            }
        }

        private string m_HarmonAppInformation;

        /// <summary>
        /// Explanatory text for the app or soft-keyboard panel. IsIpDeviceAdded and
        /// UpdateProperties overwrite it as they probe roles, so its final value depends on which
        /// probe ran last.
        /// </summary>
        public string HarmonAppInformation
        {
            get
            {
                return m_HarmonAppInformation;
            }
            set
            {
                m_HarmonAppInformation = value;
                RaisePropertyChanged("HarmonAppInformation");
            }
        }

        private bool m_IsHarmonyAppDeviceSelected;

        /// <summary>
        /// Notifies only on an actual change, unlike most setters here.
        /// </summary>
        public bool IsHarmonyAppDeviceSelected
        {
            get
            {
                return m_IsHarmonyAppDeviceSelected;
            }
            set
            {
                if (m_IsHarmonyAppDeviceSelected != value)
                {
                    m_IsHarmonyAppDeviceSelected = value;
                    RaisePropertyChanged("IsHarmonyAppDeviceSelected");
                }
            }
        }

        /// <summary>
        /// The command is created once per instance and bound to NextCommandExecuted; Activating
        /// does not replace it.
        /// </summary>
        public ActivitySettingsConfirmationViewModel()
            : base()
        {
            NextCommand = new RelayCommand(NextCommandExecuted);
        }


        /// <summary>
        /// True only when exactly one device is selected and the activity is of PC type. It reads
        /// activityStore, so it is valid only after Activating.
        /// </summary>
        public bool InputTextVisibility
        {
            get
            {
                return (activityStore.SelectedDevicesInActivity.Count == 1 && CurrentActivity.Type == ActivityType.PC);
            }
        }

        /// <summary>
        /// Order matters here. The speaker capability is read before the device lists are built
        /// because both lists index speaker selections with it. CurrentActivity must be set before
        /// InstructionText, SetDevicesInActivity, SetUnUsedDevices and UpdateProperties, because
        /// all of them read it.
        /// </summary>
        protected override void Activating()
        {
            base.Activating();

            activityStore = State.Task.GetState<ActivityStore>("temp/activityStore");
            currentSelectedDeviceCapability = activityStore.GetCurrentSpeakerDeviceCapability();
            // Both store calls here run before SetDevicesInActivity derives the device map from
            // GetRolesAssignedToDevices.
            activityStore.AssignPassThroughRoleToUnusedDevices();
            CurrentActivity = activityStore.GetActivity();
            activityStore.UpdateActivityWithKeyboardTextEntryActivityRole(CurrentActivity);
            // Fills the localized instruction template with the activity name.
            InstructionText = string.Format(Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.InstructionsText, CurrentActivity.Name);
            SetDevicesInActivity(CurrentActivity, activityStore);
            SetUnUsedDevices();
            ShowResetButtonMappingText = activityStore.ResetButtonMapsOnSave();

            // SetText picks the wording for a new or a saved activity. UpdateProperties runs last
            // because it probes CurrentActivity's roles.
            SetText();
            UpdateProperties();
        }

        /// <summary>
        /// Starts from the store's role assignments and folds multi-zone sub-zones into their main
        /// device. For listening activities it then replaces all selected speakers with one entry
        /// that carries the roles of the speaker holding the control role and bears a group label.
        /// </summary>
        private void SetDevicesInActivity(Data.Web.Activity activity, ActivityStore store)
        {
            Dictionary<Device, List<AbstractActivityRole>> devicesInActivity = store.GetRolesAssignedToDevices();
            // Sub-zones are the keys whose ParentDeviceId equals the main zone id. The list is
            // taken before any change, so later removals do not disturb the enumeration.
            if (store.IsMultiZoneIncludedInActivity())
            {
                var mainZoneId = store.GetMainZoneDeviceId();
                var mainDevice = GlobalState.Account.GetDeviceById(mainZoneId);
                var subZoneKeys = devicesInActivity.Keys.Where(device => device.ParentDeviceId.HasValue && device.ParentDeviceId.Value == mainZoneId).ToList();

                List<AbstractActivityRole> roleList;
                // If the main device has no roles of its own, the roles of the highest-priority
                // sub-zone are moved onto it. That sub-zone is also in subZoneKeys, so the loop
                // below tries to remove it again, and Dictionary.Remove tolerates this by
                // returning false.
                if (!devicesInActivity.TryGetValue(mainDevice, out roleList))
                {
                    var highestPrioritySubZone = store.GetHighestPrioritySubZone();
                    // This indexer requires the highest-priority sub-zone to be a key of the map.
                    var subZoneRoleList = devicesInActivity[highestPrioritySubZone];
                    devicesInActivity.Remove(highestPrioritySubZone);
                    devicesInActivity[mainDevice] = subZoneRoleList;
                }
                foreach (var key in subZoneKeys)
                {
                    devicesInActivity.Remove(key);
                }
            }
            
            // The first device holding a ControlsSonos role is remembered together with its roles.
            // Example: keys {TV, A, B}, with A holding ControlsSonos and A, B selected for
            // currentSelectedDeviceCapability, become {TV, A'}. Here A' is the object returned by
            // converting A; it carries A's roles and the SonosSpeakersText name.
            if (store.IsListenSonosActivity())
            {
                var unusedDevice = new Device();
                var unusedDeviceRoles = new List<AbstractActivityRole>();

                // The loop stops at the first match, so the order of Keys decides which device is
                // picked when several qualify.
                foreach (var device in devicesInActivity.Keys)
                {
                    var devicerole = devicesInActivity[device];
                    if (devicerole.Where(q => q.GetRoleType() == ActivityRole.ControlsSonos).FirstOrDefault() != null)
                    {
                        unusedDevice = device;
                        unusedDeviceRoles = devicerole;
                        break;
                    }
                }

                // Ids of all speakers selected for the current capability. Each such key is
                // dropped from the map, whichever device was picked above.
                List<long> speakerIds = store.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability].Select(x => x.DeviceObj.DeviceId).ToList();
                // The keys to remove are copied to a list first, because removing from a
                // Dictionary while enumerating its Keys throws InvalidOperationException.
                var speakersRemoved = devicesInActivity.Keys.Where(x => speakerIds.Contains(x.DeviceId)).ToList();
                speakersRemoved.ForEach(speaker =>
                {
                    devicesInActivity.Remove(speaker);
                });

                // The display name is set on what ConversionHelper.Convert returns, not on the key
                // that was taken from the map.
                if (unusedDevice != null && unusedDeviceRoles != null)
                {
                    var d = ConversionHelper.Convert<Device, Device>(unusedDevice);
                    d.Name = Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.SonosSpeakersText;
                    devicesInActivity.Add(d, unusedDeviceRoles);
                }
            }

            // Same collapse keyed on the ControlsSpeaker role, run only for speaker activities
            // that are not IsListenSonosActivity; the two else-if branches below run only when
            // this condition fails. The label is the resource named after the capability. With
            // currentSelectedDeviceCapability = HEOS, Enum.GetName gives "HEOS" and
            // ResourceManager.GetString("HEOS") supplies the name.
            if (store.IsListenSpeakerActivity() && !store.IsListenSonosActivity())
            {
                var unusedDevice = new Device();
                var unusedDeviceRoles = new List<AbstractActivityRole>();

                foreach (var device in devicesInActivity.Keys)
                {
                    var devicerole = devicesInActivity[device];
                    if (devicerole.Where(q => q.GetRoleType() == ActivityRole.ControlsSpeaker).FirstOrDefault() != null)
                    {
                        unusedDevice = device;
                        unusedDeviceRoles = devicerole;
                        break;
                    }
                }

                List<long> speakerIds = store.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability].Select(x => x.DeviceObj.DeviceId).ToList();
                var speakersRemoved = devicesInActivity.Keys.Where(x => speakerIds.Contains(x.DeviceId)).ToList();
                speakersRemoved.ForEach(speaker =>
                {
                    devicesInActivity.Remove(speaker);
                });

                if (unusedDevice != null && unusedDeviceRoles != null)
                {
                    var d = ConversionHelper.Convert<Device, Device>(unusedDevice);
                    d.Name = Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(Enum.GetName(typeof(DeviceCapabilityType), currentSelectedDeviceCapability));
                    devicesInActivity.Add(d, unusedDeviceRoles);
                }
            }
            else if (store.isListenToNonSonosActivity() || store.isListenToNonSonosCustomActivity())
            {
                var unusedDevice = new Device();
                var unusedDeviceRoles = new List<AbstractActivityRole>();

                foreach (var device in devicesInActivity.Keys)
                {
                    var devicerole = devicesInActivity[device];
                    // Here the picked device is the first key that is in SelectedDevicesInActivity
                    // and whose lower-cased Manufacturer is "sonos". The role predicate ignores
                    // the role itself, so the device only needs at least one role.
                    if (devicerole.Where(q => store.SelectedDevicesInActivity.Contains(device.DeviceId) && device.Manufacturer.ToLower() == "sonos").FirstOrDefault() != null)
                    {
                        unusedDevice = device;
                        unusedDeviceRoles = devicerole;
                        break;
                    }
                }
                List<long> speakerIds = store.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability].Select(x => x.DeviceObj.DeviceId).ToList();
                var speakersRemoved = devicesInActivity.Keys.Where(x => speakerIds.Contains(x.DeviceId)).ToList();
                speakersRemoved.ForEach(speaker =>
                {
                    devicesInActivity.Remove(speaker);
                });

                if (unusedDevice != null && unusedDeviceRoles != null)
                {
                    var d = ConversionHelper.Convert<Device, Device>(unusedDevice);
                    d.Name = Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.SonosSpeakersText;
                    devicesInActivity.Add(d, unusedDeviceRoles);
                }
            }
            else if (store.isListenToNonSpeakerActivity(currentSelectedDeviceCapability, null) || store.isListenToNonSpeakerCustomActivity(currentSelectedDeviceCapability, null))
            {
                var unusedDevice = new Device();
                var unusedDeviceRoles = new List<AbstractActivityRole>();

                foreach (var device in devicesInActivity.Keys)
                {
                    var devicerole = devicesInActivity[device];
                    // Like the previous branch, but the selected device must list
                    // currentSelectedDeviceCapability among DeviceCapabilitiesWithPriority. The
                    // group label again comes from the resource named after that capability.
                    if (devicerole.Where(q => store.SelectedDevicesInActivity.Contains(device.DeviceId) && device.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == currentSelectedDeviceCapability)).FirstOrDefault() != null)
                    {
                        unusedDevice = device;
                        unusedDeviceRoles = devicerole;
                        break;
                    }
                }

                List<long> speakerIds = store.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability].Select(x => x.DeviceObj.DeviceId).ToList();
                var speakersRemoved = devicesInActivity.Keys.Where(x => speakerIds.Contains(x.DeviceId)).ToList();
                speakersRemoved.ForEach(speaker =>
                {
                    devicesInActivity.Remove(speaker);
                });

                if (unusedDevice != null && unusedDeviceRoles != null)
                {
                    var d = ConversionHelper.Convert<Device, Device>(unusedDevice);
                    d.Name = Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(Enum.GetName(typeof(DeviceCapabilityType), currentSelectedDeviceCapability));
                    devicesInActivity.Add(d, unusedDeviceRoles);
                }
            }

            // Assigning raises the DevicesInActivity notification once, after all rewriting is
            // done.
            DevicesInActivity = devicesInActivity;
        }

        /// <summary>
        /// Picks the help document and decides whether to show the app or keyboard panel.
        /// IsIpDeviceAdded is tried first; if it fails, the keyboard check may replace
        /// HarmonAppInformation. When both fail, the panel is hidden but HarmonAppInformation keeps
        /// the last text IsIpDeviceAdded wrote.
        /// </summary>
        private void UpdateProperties()
        {
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                HelpTextSource = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.HelpDocumentForTempleton;
            }
            else
            {
                HelpTextSource = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.HelpDocument;
            }

            if (IsIpDeviceAdded())
            {
                IsHarmonyAppDeviceSelected = true;
            }
            else if (IsKeyboardTextEntryDeviceAdded())
            {
                // For a PC activity, the PC text formatted with the activity name is joined to the
                // soft-keyboard text by one space.
                if (CurrentActivity.Type == ActivityType.PC)
                {
                    HarmonAppInformation = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.PCActivityInfoText.StringFormat(CurrentActivity.Name) + " " + Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.SoftKeyboardText;
                }
                else
                {
                    HarmonAppInformation = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.SoftKeyboardText;
                }

                IsHarmonyAppDeviceSelected = true;
            }
            else
            {
                IsHarmonyAppDeviceSelected = false;
            }
        }

        private string m_HeaderText;

        public string HeaderText
        {
            get
            {
                return m_HeaderText;
            }
            set
            {
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        private string m_CancelConfirmationSubTitle1;

        public string CancelConfirmationSubTitle1
        {
            get
            {
                return m_CancelConfirmationSubTitle1;
            }
            set
            {
                m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }

        /// <summary>
        /// A saved activity gets the change-activity header and only the first cancel subtitle. A
        /// new one gets the plain header and both subtitles joined by a space.
        /// </summary>
        private void SetText()
        {
            if (activityStore.IsSavedActivity)
            {
                HeaderText = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.HeaderTextChangeActivity;
                CancelConfirmationSubTitle1 = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.CancelConfirmationSubTitle1;
            }
            else
            {
                HeaderText = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.HeaderText;
                CancelConfirmationSubTitle1 = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.CancelConfirmationSubTitle1 + " " + Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.CancelConfirmationSubTitle2;
            }
        }

        private bool m_ShowResetButtonMappingText;

        public bool ShowResetButtonMappingText
        {
            get
            {
                return m_ShowResetButtonMappingText;
            }
            set
            {
                m_ShowResetButtonMappingText = value;
                RaisePropertyChanged("ShowResetButtonMappingText");
            }
        }

        /// <summary>
        /// Builds the list of account devices that no role of CurrentActivity references, then
        /// filters and groups it. A device is left out as soon as any role's DeviceId equals its
        /// id. Example: with roles on devices 1 and 2 and account devices 1, 2, 3 and 4, devices 3
        /// and 4 remain before the filters below.
        /// </summary>
        private void SetUnUsedDevices()
        {
            var devices = new ObservableCollection<Device>();

            // Without home-automation support, the whole device list is scanned with the two
            // home-automation types excluded; with it, only EntertainmentDevices are scanned.
            if (!GlobalState.ProductSupportsHomeAutomation)
            {
                GlobalState.Account.Devices.ToList().ForEach(dev =>
                {
                    if (CurrentActivity.Roles.Where(d => (long)d.DeviceId.Value == dev.DeviceId).Select(d => dev).FirstOrDefault() == null
                    && dev.DeviceType != DeviceType.Home_Automation_Device /* Home Automation */
                    && dev.DeviceType != DeviceType.Home_Automation_Hub /* Home Automation */)
                    {
                        devices.Add(dev);
                    }
                });
            }
            else
            {
                GlobalState.Account.EntertainmentDevices.ToList().ForEach(dev =>
                {
                    if (CurrentActivity.Roles.Where(d => (long)d.DeviceId.Value == dev.DeviceId).Select(d => dev).FirstOrDefault() == null)
                    {
                        devices.Add(dev);
                    }
                });
            }

            // On multi-zone products, when the activity includes a multi-zone, child devices and
            // the main zone itself are dropped. Otherwise only devices with no parent or a parent
            // id of 0 are kept.
            if (GlobalState.Product.HasCapability(SupportedCapability.MultiZone))
            {
                if (activityStore.IsMultiZoneIncludedInActivity())
                {
                    var mainZoneId = activityStore.GetMainZoneDeviceId();
                    devices = new ObservableCollection<Device>(devices
                        .Where(device => !device.ParentDeviceId.HasValue && device.DeviceId != mainZoneId));
                }
                else
                {
                    devices = new ObservableCollection<Device>(devices
                        .Where(device => device.ParentDeviceId == null || device.ParentDeviceId == 0));
                }
            }

            // For the grouping kinds of listening activity, selected speakers and every device
            // whose lower-cased Manufacturer is "sonos" are dropped. For other activities, if no
            // speakers are selected for ListenToSonosWireless, the remaining wireless speakers are
            // collapsed into one entry by GroupSonosSpeakers.
            if (GlobalState.ProductSupportsSonosGrouping)
            {
                if (activityStore.IsListenSonosActivity() || activityStore.isListenToNonSonosActivity() || activityStore.isListenToNonSonosCustomActivity())
                {
                    // These removals use the ListenToSonosWireless selection, whatever
                    // currentSelectedDeviceCapability is.
                    List<long> speakerIds = activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenToSonosWireless].Select(q => q.DeviceObj.DeviceId).ToList();
                    var speakersRemoved = devices.Where(q => (!speakerIds.Contains(q.DeviceId)) && q.Manufacturer.ToLower() != "sonos").ToObservableCollection();
                    devices = speakersRemoved;
                }
                else if (activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenToSonosWireless] == null || activityStore.SelectedAllSpeakersInActivity[DeviceCapabilityType.ListenToSonosWireless].Count == 0)
                {
                    devices = GroupSonosSpeakers(devices);
                }
            }

            // Same idea for the current speaker capability: selected speakers and every device
            // advertising currentSelectedDeviceCapability are dropped.
            if (GlobalState.ProductSupportsHEOS)
            {
                if (activityStore.IsListenSpeakerActivity() || activityStore.isListenToNonSpeakerActivity(currentSelectedDeviceCapability, null) || activityStore.isListenToNonSpeakerCustomActivity(currentSelectedDeviceCapability, null))
                {
                    List<long> speakerIds = activityStore.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability].Select(q => q.DeviceObj.DeviceId).ToList();
                    var speakersRemoved = devices.Where(q => (!speakerIds.Contains(q.DeviceId)) && !q.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == currentSelectedDeviceCapability)).ToObservableCollection();
                    devices = speakersRemoved;
                }
            }

            // For every other capability with no selected speakers, its unused speakers are merged
            // into one entry. ListenToSonosWireless is skipped because the block above handles it.
            // Whether grouping happens also depends on ProductSupportsCurrentActivityType for that
            // capability.
            foreach (var selectedspeakerkeypair in activityStore.SelectedAllSpeakersInActivity)
            {
                if (selectedspeakerkeypair.Key == DeviceCapabilityType.ListenToSonosWireless)
                {
                    continue;
                }
                if (activityStore.SelectedAllSpeakersInActivity[selectedspeakerkeypair.Key] == null || activityStore.SelectedAllSpeakersInActivity[selectedspeakerkeypair.Key].Count == 0)
                {
                    devices = GroupUnUsedSpeakers(devices, activityStore.ProductSupportsCurrentActivityType(selectedspeakerkeypair.Key), selectedspeakerkeypair.Key, activityStore.GetRecommendedDeviceTypeValue(selectedspeakerkeypair.Key));
                }
            }

            // The final list is ordered by DeviceTypeDisplayOrder, and HasUnUsedDevices follows
            // its count.
            UnUsedDevices = DeviceTypeDisplayOrder.Order(devices).ToList();
            HasUnUsedDevices = UnUsedDevices.Count > 0;
        }

        /// <summary>
        /// Collapses devices with the HEOS capability through GroupSpeakers, using the product's
        /// HEOS support as the switch.
        /// </summary>
        private ObservableCollection<Device> GroupAllSpeakers(ObservableCollection<Device> devices)
        {
            return GroupSpeakers(devices, GlobalState.ProductSupportsHEOS, DeviceCapabilityType.HEOS, "ListenToHeos");
        }

        /// <summary>
        /// Replaces every device with the ListenToSonosWireless capability by one entry converted
        /// from the first of them and named with SonosSpeakersText. It acts only when the product
        /// supports grouping and at least one device's lower-cased Manufacturer is "sonos". The
        /// collection is changed in place and also returned. Example: {TV, S1, S2}, with S1 and S2
        /// having the capability, becomes {TV, S1'}.
        /// </summary>
        private ObservableCollection<Device> GroupSonosSpeakers(ObservableCollection<Device> devices)
        {
            if (GlobalState.ProductSupportsSonosGrouping && devices != null && devices.Count > 0)
            {
                if (devices.Where(x => x.Manufacturer.ToLower().Equals("sonos")).Count() > 0)
                {
                    // Speakers are gathered into a separate list before removal, so the collection
                    // is not changed while it is being queried.
                    var sonosSpeakers = devices.Where(x => x.DeviceCapabilitiesWithPriority.Where(y => y.DeviceCapability == DeviceCapabilityType.ListenToSonosWireless).ToList().Count > 0).ToList();
                    if (sonosSpeakers.Count > 0)
                    {
                        foreach (var speaker in sonosSpeakers)
                        {
                            devices.Remove(speaker);
                        }

                        var d = ConversionHelper.Convert<Device, Device>(sonosSpeakers[0]);
                        d.Name = Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.SonosSpeakersText;
                        devices.Add(d);
                    }
                }
            }

            return devices;
        }

        /// <summary>
        /// Same collapse for any capability, but the kept entry is built from the first grouped
        /// speaker that is also in SelectedDevicesInActivity. The label is the resource named after
        /// the capability, and the collection is changed in place and returned.
        /// </summary>
        private ObservableCollection<Device> GroupSpeakers(ObservableCollection<Device> devices, bool productSupportsSpeaker, DeviceCapabilityType deviceCapabilityType, string suggestedDisplay)
        {
            if (productSupportsSpeaker && devices != null && devices.Count > 0 && devices.Any(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == deviceCapabilityType)))
            {
                var speakers = devices.Where(x => x.DeviceCapabilitiesWithPriority.Where(y => y.DeviceCapability == deviceCapabilityType).ToList().Count > 0).ToList();
                if (speakers.Count > 0)
                {
                    foreach (var speaker in speakers)
                    {
                        devices.Remove(speaker);
                    }

                    var d = ConversionHelper.Convert<Device, Device>(speakers.Where(x => activityStore.SelectedDevicesInActivity.Contains(x.DeviceId)).FirstOrDefault());
                    d.Name = Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(Enum.GetName(typeof(DeviceCapabilityType), deviceCapabilityType));
                    devices.Add(d);
                }
            }

            return devices;
        }

        /// <summary>
        /// Like GroupSpeakers, except the representative is simply the first matching speaker, so
        /// no speaker needs to be selected. SetUnUsedDevices calls it only for capabilities whose
        /// selection is null or empty.
        /// </summary>
        private ObservableCollection<Device> GroupUnUsedSpeakers(ObservableCollection<Device> devices, bool productSupportsSpeaker, DeviceCapabilityType deviceCapabilityType, string suggestedDisplay)
        {
            if (productSupportsSpeaker && devices != null && devices.Count > 0 && devices.Any(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == deviceCapabilityType)))
            {
                var speakers = devices.Where(x => x.DeviceCapabilitiesWithPriority.Where(y => y.DeviceCapability == deviceCapabilityType).ToList().Count > 0).ToList();
                if (speakers.Count > 0)
                {
                    foreach (var speaker in speakers)
                    {
                        devices.Remove(speaker);
                    }

                    var d = ConversionHelper.Convert<Device, Device>(speakers.FirstOrDefault());
                    d.Name = Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(Enum.GetName(typeof(DeviceCapabilityType), deviceCapabilityType));
                    devices.Add(d);
                }
            }

            return devices;
        }


        private string m_InstructionText;

        /// <summary>
        /// Notifies only when the text changes.
        /// </summary>
        public string InstructionText
        {
            get
            {
                return m_InstructionText;
            }
            set
            {
                if (m_InstructionText != value)
                {
                    m_InstructionText = value;
                    RaisePropertyChanged("InstructionText");
                }
            }
        }

        /// <summary>
        /// Formats the unused-devices caption with the activity name.
        /// </summary>
        public string UnUsedDevicesText
        {
            get
            {
                return Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.UnUsedDevices.StringFormat(CurrentActivity.Name);
            }
        }

        private bool m_HasUnUsedDevices;

        public bool HasUnUsedDevices
        {
            get
            {
                return m_HasUnUsedDevices;
            }
            set
            {
                m_HasUnUsedDevices = value;
                RaisePropertyChanged("HasUnUsedDevices");
            }
        }

        private Data.Web.Activity m_CurrentActivity;

        /// <summary>
        /// Setting also raises UnUsedDevicesText, because that caption is derived from
        /// CurrentActivity.Name.
        /// </summary>
        public Data.Web.Activity CurrentActivity
        {
            get
            {
                return m_CurrentActivity;
            }
            set
            {
                m_CurrentActivity = value;
                RaisePropertyChanged("CurrentActivity");
                RaisePropertyChanged("UnUsedDevicesText");
            }
        }


        private Dictionary<Data.Web.Device, List<Data.Web.AbstractActivityRole>> m_DevicesInActivity;

        /// <summary>
        /// Replaced as a whole by SetDevicesInActivity. Its keys may be converted group entries
        /// rather than account devices.
        /// </summary>
        public Dictionary<Data.Web.Device, List<Data.Web.AbstractActivityRole>> DevicesInActivity
        {
            get
            {
                return m_DevicesInActivity;
            }
            set
            {
                m_DevicesInActivity = value;
                RaisePropertyChanged("DevicesInActivity");
            }
        }

        private List<Data.Web.Device> m_UnUsedDevices;

        /// <summary>
        /// Set by SetUnUsedDevices; it may contain converted entries that represent several grouped
        /// speakers.
        /// </summary>
        public List<Data.Web.Device> UnUsedDevices
        {
            get
            {
                return m_UnUsedDevices;
            }
            set
            {
                m_UnUsedDevices = value;
                RaisePropertyChanged("UnUsedDevices");
            }
        }

        private RelayCommand m_NextCommand;

        public RelayCommand NextCommand
        {
            get
            {
                return m_NextCommand;
            }
            set
            {
                if (m_NextCommand != value)
                {
                    m_NextCommand = value;
                    RaisePropertyChanged("NextCommand");
                }
            }
        }

        /// <summary>
        /// Starts the save. Busy state is shown here and hidden only by SetSyncRequiredAndNavigate
        /// or by the favorites-warning branch of the profile callback. New activities always go on
        /// to CheckChannelChangingDeviceAndUpdateActivityState; edited ones do so only when a
        /// change is found, and otherwise the method navigates without saving.
        /// </summary>
        protected void NextCommandExecuted()
        {
            UIStateHelper.ShowBusy();

            // The global "CancelledActivity" flag is set to true before any branch runs.
            GlobalState.SetValue("CancelledActivity", true);

            // With an image to upload, the upload comes first and UploadCompleted resumes at
            // CheckChannelChangingDeviceAndUpdateActivityState. On this path,
            // SetTuningDefaultForActivity and the change comparison do not run.
            if (GlobalState.Product.HasCapability(SupportedCapability.ActivityImages)
                && CurrentActivity.ImageKey != null && CurrentActivity.ImageData != null)
            {
                ObservableCollection<Data.Web.Activity> activitiesToUpload = new ObservableCollection<Data.Web.Activity>();
                activitiesToUpload.Add(CurrentActivity);
                activityStore.UploadActivityImages(activitiesToUpload, UploadCompleted);
                return;
            }

            if (GlobalState.GetValue<ActivitySetupFlow>("temp/ActivitySetupFlow") == ActivitySetupFlow.New)
            {
                // The tuning default is recomputed only for WatchRoku, ListenToSonos, and
                // ListenToSpeaker whose recommended type's SuggestedDisplay is "ListenToHeos".
                // Other types keep their current IsTuningDefault.
                if (CurrentActivity.Type == ActivityType.WatchRoku
                    || CurrentActivity.Type == ActivityType.ListenToSonos
                    || (CurrentActivity.Type == ActivityType.ListenToSpeaker && CurrentActivity.RecommendedActivityType.SuggestedDisplay == "ListenToHeos"))
                {
                    SetTuningDefaultForActivity(CurrentActivity.Type);
                }
                CheckChannelChangingDeviceAndUpdateActivityState();
            }
            else
            {
                // The copy kept under "martiniWeb/TempActivity" is compared with the store's
                // current activity; Compare returns true when something differs.
                var currentActivity = GlobalState.GetValue<Data.Web.Activity>("martiniWeb/TempActivity");
                var modifiedActivity = activityStore.GetActivity();
                HasChanges = ActivityComparer.Compare(currentActivity, modifiedActivity);

                // HasDevicesWithUpdatedInputFeatures can trigger a save even when Compare finds no
                // difference.
                if (HasChanges || activityStore.HasDevicesWithUpdatedInputFeatures())
                {
                    if (CurrentActivity.Type == ActivityType.WatchRoku
                        || CurrentActivity.Type == ActivityType.ListenToSonos
                        || (CurrentActivity.Type == ActivityType.ListenToSpeaker && CurrentActivity.RecommendedActivityType.SuggestedDisplay == "ListenToHeos"))
                    {
                        SetTuningDefaultForActivity(CurrentActivity.Type);
                    }
                    CheckChannelChangingDeviceAndUpdateActivityState();
                }
                else
                {
                    // Nothing changed: saving is skipped, and the flow navigates with account sync
                    // not requested.
                    SetSyncRequiredAndNavigate(false);
                }
            }
        }

        /// <summary>
        /// Sets CurrentActivity.IsTuningDefault from the device assigned to a role chosen by
        /// activity type.
        /// </summary>
        private void SetTuningDefaultForActivity(ActivityType currentActivityType)
        {
            // ListenToSpeaker checks the ControlsSpeaker role and WatchRoku
            // checks ControlsRoku. Every other type, which from the callers is only ListenToSonos,
            // checks ControlsSonos.
            ActivityRole role;
            if (currentActivityType == ActivityType.ListenToSpeaker)
            {
                role = ActivityRole.ControlsSpeaker;
            }
            else if(currentActivityType == ActivityType.WatchRoku)
            {
                role = ActivityRole.ControlsRoku;
            }
            else
            {
                role = ActivityRole.ControlsSonos;
            }
            Device deviceRole = ActivityRolesHelper.GetDeviceAssignedToRole(role, CurrentActivity);
            // True only if the product exists and supports ControlsIRQueryActions, a device holds
            // the role, that device has an AutoDetectedDevice with an Id, and its Transport is one
            // of the four listed values. In every other case the flag is cleared.
            bool currentTuningDefault = GlobalState.Product != null &&
                                 GlobalState.Product.HasCapability(
                                     SupportedCapability.ControlsIRQueryActions) &&
                                 deviceRole != null &&
                                 deviceRole.AutoDetectedDevice != null
                                 && deviceRole.AutoDetectedDevice.Id != null &&
                                 (deviceRole.Transport == 0x41 || deviceRole.Transport == 0x40 ||
                                  deviceRole.Transport == 0x81 || deviceRole.Transport == 0x80);
            CurrentActivity.IsTuningDefault = currentTuningDefault;
        }

        /// <summary>
        /// Callback for the image upload. The response data is not inspected, and the flow
        /// continues in either case.
        /// </summary>
        public void UploadCompleted(ResponseData data)
        {
            CheckChannelChangingDeviceAndUpdateActivityState();
        }

        /// <summary>
        /// Chooses what must happen before UpdateAcitivityState. With a tuning default on a
        /// channel-changing product, it fetches the favorites profile and lets the profile callback
        /// continue. For an activity that IsNetflixActivity accepts, it fetches the profile of the
        /// ControlsApp device to fill the default channel. Every other outcome, including an
        /// exception in that lookup, calls UpdateAcitivityState directly.
        /// </summary>
        private void CheckChannelChangingDeviceAndUpdateActivityState()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.ChannelChangingDevice)
            && CurrentActivity.IsTuningDefault)
            {
                //activity has tuning default, lets try and get the station from profile
                profileController = (FavoriteProfileController)ServiceLocator.GetInstance().Get(typeof(FavoriteProfileController));
                // The handler is added for each request and removed in the callback, so the shared
                // controller calls it once per request.
                profileController.OnUserProfileGetCompleted += profileController_OnUserProfileGetCompleted;
                profileController.GetUserProfile();
            }
            else
            {
                if (ActivityUtilities.IsNetflixActivity(CurrentActivity))
                {
                    try
                    {
                        var primaryRole = CurrentActivity.Roles.FirstOrDefault(ca => ca is ControlsAppActivityRole) as ControlsAppActivityRole;
                        if (primaryRole != null)
                        {
                            // The device must both match the ControlsApp role's DeviceId and
                            // advertise DisplaysDeviceCapabilities; otherwise the profile lookup
                            // is skipped.
                            var role = GlobalState.Devices.FirstOrDefault(d => d.DeviceId == Convert.ToInt64(primaryRole.DeviceId.Value)
                                && d.DeviceCapabilitiesWithPriority.Any(dc => dc.DeviceCapability == DeviceCapabilityType.DisplaysDeviceCapabilities));
                            if (role != null)
                            {
                                // The profile URI is URL-encoded before it goes to
                                // GetDeviceProfile. The callback of that request, not this method,
                                // continues to UpdateAcitivityState.
                                string deviceProfileUri = HttpUtility.UrlEncode(role.DeviceProfileUri.OriginalString);
                                if (ContentManager == null)
                                {
                                    ContentManager = (IWebContentManager)ServiceLocator.GetInstance().Get(typeof(IWebContentManager));
                                }
                                ContentManager.GetDeviceProfile(deviceProfileUri, OnGetDeviceProfileCompleted, null);
                            }
                            else
                            {
                                UpdateAcitivityState();
                            }
                        }
                        else
                        {
                            UpdateAcitivityState();
                        }
                    }
                    catch
                    {
                        UpdateAcitivityState();
                    }
                }
                else
                {
                    UpdateAcitivityState();
                }
            }
        }

        /// <summary>
        /// Looks under the ROKUAPPS service for the first dial position whose name contains
        /// NETFLIX_CHANNEL_NAME, and copies its number, station and name into the activity's
        /// default channel fields. A null profile, a missing service, no match or any exception
        /// leaves those defaults unchanged, and UpdateAcitivityState runs in all cases.
        /// </summary>
        private void OnGetDeviceProfileCompleted(Data.Web.DeviceProfile existingDeviceProfile, HttpStatusCode httpStatusCode, HarmonyWebUserState userState)
        {
            try
            {
                if (existingDeviceProfile != null && existingDeviceProfile.services.Keys.Contains(ROKUAPPS))
                {
                    // The dial name is lower-cased before the check, so the match ignores the case
                    // of the name.
                    var dialPosition = existingDeviceProfile.services[ROKUAPPS].dialPositions.FirstOrDefault(dp => dp.name.ToLower().Contains(NETFLIX_CHANNEL_NAME));
                    if (dialPosition != null)
                    {
                        activityStore.GetActivity().DefaultChannel = dialPosition.number;
                        activityStore.GetActivity().DefaultStation = dialPosition.station;
                        activityStore.GetActivity().DefaultStationName = dialPosition.name;
                    }
                }
            }
            catch { }

            UpdateAcitivityState();
        }

        /// <summary>
        /// Final preparation and save. State, actions, inputs and the multi-zone flag are all
        /// applied to the activity before SaveActivityAndFeatures sends it, and its callback
        /// SaveActivityCompleted finishes the flow.
        /// </summary>
        private void UpdateAcitivityState()
        {
            // If the activity has no ImageKey but its recommended type has one, that key with
            // ".png" appended is used; for example, "abc" becomes "abc.png".
            if (activityStore.GetActivity() != null && activityStore.GetActivity().RecommendedActivityType != null && !string.IsNullOrEmpty(activityStore.GetActivity().RecommendedActivityType.ImageKey) && string.IsNullOrEmpty(activityStore.GetActivity().ImageKey))
            {
                activityStore.GetActivity().ImageKey = activityStore.GetActivity().RecommendedActivityType.ImageKey + ".png";
            }
            // AccountAppDevicesWithFeatures is replaced with an empty dictionary before saving.
            GlobalState.AccountAppDevicesWithFeatures = new Dictionary<DeviceId, ObservableCollection<DeviceFeature>>();
            // UpdateActivityState is a different method from this one despite the similar name; it
            // sets the state and the order.
            UpdateActivityState();
            activityStore.GetSilentRolesAssignedToDevices();
            activityStore.UpdateActivityActions();
            UpdateMissedSelectedInputForRoles();
            SetMultiZoneActivity();
            activityStore.SaveActivityAndFeatures(SaveActivityCompleted);
        }

        /// <summary>
        /// Sets IsMultiZone on the store's activity. Without a multi-zone the flag is false. With
        /// one, it is true only when the volume role's device is the highest-priority sub-zone; any
        /// other volume device gives false, and with no volume role the flag is left as it was.
        /// </summary>
        private void SetMultiZoneActivity()
        {
            if (!activityStore.IsMultiZoneIncludedInActivity())
            {
                var activity = activityStore.GetActivity();
                if (activity != null)
                {
                    activity.IsMultiZone = false;
                }
                return;
            }
            else
            {
                var activity = activityStore.GetActivity();
                if (activity != null)
                {
                    var volumeRole = activity.Roles.FirstOrDefault(r => r is VolumeActivityRole);
                    if (volumeRole != null)
                    {
                        // The volume role's device id is cast to long to compare with the
                        // sub-zone's DeviceId.
                        if ((long)volumeRole.DeviceId.Value == activityStore.GetHighestPrioritySubZone().DeviceId)
                        {
                            activity.IsMultiZone = true;
                            return;
                        }
                        activity.IsMultiZone = false;
                    }
                }
            }
        }

        /// <summary>
        /// For an activity that IsNetflixActivity accepts, copies the ControlsApp role's
        /// SelectedInput to every other role on the same device that has no input yet. Example:
        /// device 7 has a ControlsApp role with input X and a display role with none, so the
        /// display role gets X, while a role on device 8 is untouched. Exceptions are swallowed so
        /// the save goes on.
        /// </summary>
        private void UpdateMissedSelectedInputForRoles()
        {
            try
            {
                if (activityStore.GetActivity() != null && ActivityUtilities.IsNetflixActivity(activityStore.GetActivity()))
                {
                    Data.Web.Activity currentUpdatedActivity = activityStore.GetActivity();
                    var primaryRole = currentUpdatedActivity.Roles.FirstOrDefault(r => r is ControlsAppActivityRole);
                    if (primaryRole != null && primaryRole.SelectedInput != null)
                    {
                        foreach (var role in currentUpdatedActivity.Roles)
                        {
                            if (role != null && !(role is ControlsAppActivityRole) && role.SelectedInput == null && role.DeviceId != null && primaryRole.DeviceId != null && (long)role.DeviceId.Value == (long)primaryRole.DeviceId.Value)
                            {
                                role.SelectedInput = primaryRole.SelectedInput;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The handler removes itself first. If the ChangeChannel device differs from the profile's
        /// m_SelectedDevice, the flow pauses: busy state is hidden, the warning is set and the
        /// popup event fires. Saving then resumes only through
        /// HandleUpdateAcitivityStateAndProfileClick. If either device is missing or the two match,
        /// saving continues at once.
        /// </summary>
        private void profileController_OnUserProfileGetCompleted(object sender, ProfileEventArgs e)
        {
            profileController.OnUserProfileGetCompleted -= profileController_OnUserProfileGetCompleted;
            var favoriteProfileRole = ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.ChangeChannel, CurrentActivity);
            if (favoriteProfileRole != null && profileController.m_SelectedDevice != null
                && favoriteProfileRole.DeviceId != profileController.m_SelectedDevice.DeviceId)
            {
                UIStateHelper.HideBusy();
                ActivityWarningString = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.ActivitiesWarningWithFavoritesWarning;
                if (OnShowActivityUpdateConfimationPopup != null)
                {
                    OnShowActivityUpdateConfimationPopup(this, e);
                }
            }
            else
            {
                UpdateAcitivityState();
            }
        }

        /// <summary>
        /// Continuation after the favorites warning: clears IsTuningDefault, asks profileController
        /// to update the user profile, then saves right after that call returns. profileController
        /// must have been set by the tuning-default path, otherwise the call throws
        /// NullReferenceException.
        /// </summary>
        public void HandleUpdateAcitivityStateAndProfileClick()
        {
            UIStateHelper.ShowBusy();
            CurrentActivity.IsTuningDefault = false;
            profileController.UpdateUserProfile();
            UpdateAcitivityState();
        }

        /// <summary>
        /// Goes to the "finish" navigation target without saving, syncing or clearing any state.
        /// </summary>
        public void HandleRokuDeviceConfirmationPopUp()
        {
            Navigate(NavigationController.ResolveNavigation(this, "finish"));
        }

        /// <summary>
        /// Marks the activity as Setup and, for a new activity, sets its display order.
        /// </summary>
        private void UpdateActivityState()
        {
            CurrentActivity.State = ActivityState.Setup;
            if (GlobalState.Account.Activities != null && CurrentActivity.Id == null)
            {
                // A new activity (Id null) gets an ActivityOrder equal to the number of account
                // activities already in Setup; with 4 such activities it gets 4. Convert.ToInt16
                // throws OverflowException above 32767.
                CurrentActivity.ActivityOrder = Convert.ToInt16(GlobalState.Account.Activities.Where(a => a.State.Equals(ActivityState.Setup)).Count());
            }
        }

        /// <summary>
        /// Save callback: removes "temp/activityStore" from task state before syncing and
        /// navigating.
        /// </summary>
        public void SaveActivityCompleted()
        {
            this.State.Task.RemoveState("temp/activityStore");
            SetSyncRequiredAndNavigate();
        }

        /// <summary>
        /// Hides busy state. Inside the integration flow that
        /// DeviceOperationHelper.IsFlaskIntegrationFlow reports, it only ends that operation, with
        /// no sync flag and no navigation. Otherwise it flags the account for sync, clears
        /// "martiniWeb/TempActivity" and navigates to "finish". The unchanged-edit path passes
        /// false, so no sync is requested.
        /// </summary>
        private void SetSyncRequiredAndNavigate(bool isSyncRequired = true)
        {
            UIStateHelper.HideBusy();

            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                Data.Web.Account.SetAccountSyncRequired(isSyncRequired);
                GlobalState.SetValue<Data.Web.Activity>("martiniWeb/TempActivity", null);
                Navigate(NavigationController.ResolveNavigation(this, "finish"));
            }
        }

        /// <summary>
        /// Probes ControlsRoku, then ControlsSonos, then ControlsSpeaker, stopping at the first
        /// role with a device, and writes the matching HarmonAppInformation text at each probe. It
        /// returns true only if a device was found, the product supports ControlsIRQueryActions and
        /// the device's Transport is one of four listed values. Example: no ControlsRoku device but
        /// a ControlsSonos one leaves SonosAppText set, whatever the result.
        /// </summary>
        public bool IsIpDeviceAdded()
        {
            var device = ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.ControlsRoku, this.CurrentActivity);
            HarmonAppInformation = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.RokuInstructionText;

            if (device == null)
            {
                device = ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.ControlsSonos, this.CurrentActivity);
                HarmonAppInformation = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.SonosAppText;
            }

            if (device == null)
            {
                device = ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.ControlsSpeaker, this.CurrentActivity);
                HarmonAppInformation = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.SpeakerAppText;
            }

            return (device != null && GlobalState.Product.HasCapability(SupportedCapability.ControlsIRQueryActions)
                 && (device.Transport == 0x41 || device.Transport == 0x40 || device.Transport == 0x81 || device.Transport == 0x80));
        }

        /// <summary>
        /// True only for non-headless activity types that have a KeyboardTextEntry device on a
        /// product supporting TextEntryDevice. Outside the guided flow it also needs an active
        /// remote in Bluetooth mode; in the guided flow it returns the "martiniWeb/WifiConnected"
        /// flag instead.
        /// </summary>
        public bool IsKeyboardTextEntryDeviceAdded()
        {
            if (this.CurrentActivity.Type == ActivityType.HeadlessHarmonyDefined || this.CurrentActivity.Type == ActivityType.HeadlessDeviceDefined || this.CurrentActivity.Type == ActivityType.HeadlessCustom)
            {
                return false;
            }

            var device = ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.KeyboardTextEntry, this.CurrentActivity);

            if (device != null && GlobalState.Product.HasCapability(SupportedCapability.TextEntryDevice))
            {
                if (!GlobalState.GetValue<bool>("/martiniWeb/isGuided"))
                {
                    return GlobalState.ActiveRemote != null && GlobalState.ActiveRemote.Mode == (int)RemoteMode.Bluetooth;
                }

                return GlobalState.GetValue<bool>("martiniWeb/WifiConnected");
            }

            return false;
        }

        /// <summary>
        /// NextCommandExecuted uses this class in the edit flow to decide whether a save is needed.
        /// </summary>
        public static class ActivityComparer
        {
            /// <summary>
            /// Compares the two activities and returns true if the customized activity has any changes to the original activity
            /// </summary>
            /// <param name="originalActivity">Factory activity or an existing Activity</param>
            /// <param name="customizedActivity">Modified activity</param>
            /// <returns>whether customized activity has any changes to the original activity</returns>
            public static bool Compare(Data.Web.Activity originalActivity, Data.Web.Activity customizedActivity)
            {
                // The matcher table is rebuilt on every call, and each original role's type
                // selects its matcher.
                Dictionary<ActivityRole, Func<AbstractActivityRole, AbstractActivityRole, bool>> ActivityRolesMatcher =
                CreateNewActivityRolesMatcherCollection();

                // Two null activities count as unchanged. If only one is null, the name check is
                // skipped and the role check's else branch reports a change.
                if (originalActivity == null && customizedActivity == null)
                {
                    return false;
                }

                // Names that differ only in letter case count as equal.
                if (originalActivity != null && customizedActivity != null && !string.Equals(originalActivity.Name, customizedActivity.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                if (originalActivity != null && originalActivity.Roles != null && customizedActivity != null && customizedActivity.Roles != null)
                {
                    // Role lists must have the same length, and each original role then needs at
                    // least one customized role of the matching class on the same device with the
                    // same input. Matching is not one-to-one, so one customized role can satisfy
                    // two equal original roles.
                    if (originalActivity.Roles.Count != customizedActivity.Roles.Count)
                    {
                        return true;
                    }
                    foreach (var originalActivityRole in originalActivity.Roles)
                    {
                        ActivityRole originalActivityRoleType = originalActivityRole.GetRoleType();
                        var role = customizedActivity.Roles.Any(customizedActivityRole => ActivityRolesMatcher[originalActivityRoleType](originalActivityRole, customizedActivityRole));
                        if (!role)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // Reached when either activity or either Roles list is null.
                    return true;
                }

                // Only ListenToSonos activities also compare DefaultStation and enter actions.
                // Both activities are non-null whenever this point is reached.
                if (originalActivity != null && originalActivity.Type == ActivityType.ListenToSonos)
                {
                    if (originalActivity.DefaultStation != customizedActivity.DefaultStation)
                    {
                        return true;
                    }

                    // When both EnterActions lists exist they must have equal counts. Each
                    // customized action, cast to CommandActivityAction, must then have an original
                    // command action on the same device with the same TargetLevel value; device
                    // ids are compared as strings. If either list is null, this check is skipped.
                    if (customizedActivity.EnterActions != null && originalActivity.EnterActions != null)
                    {
                        if (customizedActivity.EnterActions.Count != originalActivity.EnterActions.Count)
                        {
                            return true;
                        }
                        foreach (var action in customizedActivity.EnterActions)
                        {
                            var activityAction = (CommandActivityAction)action;
                            var commandActivityAction = originalActivity.EnterActions.Where(x => x != null && x is CommandActivityAction && ((x as CommandActivityAction).DeviceId != null && ((x as CommandActivityAction).DeviceId.Value).ToString().Equals(activityAction.DeviceId.Value.ToString()))).FirstOrDefault();
                            if (commandActivityAction != null)
                            {
                                if ((commandActivityAction as CommandActivityAction).TargetLevel.Value == activityAction.TargetLevel.Value)
                                {
                                    continue;
                                }
                            }
                            return true;
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// Maps each listed ActivityRole value to a test that the device id and selected input
            /// match and that the second role is an instance of the class for that role type. For
            /// example, a ControlVolume original matches only a VolumeActivityRole.
            /// </summary>
            private static Dictionary<ActivityRole, Func<AbstractActivityRole, AbstractActivityRole, bool>> CreateNewActivityRolesMatcherCollection()
            {
                var activityRolesMatcher = new Dictionary<ActivityRole, Func<AbstractActivityRole, AbstractActivityRole, bool>>();
                activityRolesMatcher.Add(ActivityRole.AccessInternet, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is AccessInternetActivityRole);
                activityRolesMatcher.Add(ActivityRole.ChangeChannel, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is ChannelChangingActivityRole);
                activityRolesMatcher.Add(ActivityRole.ControlsAppleTV, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is ControlsAppleTVActivityRole);
                activityRolesMatcher.Add(ActivityRole.ControlsApp, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is ControlsAppActivityRole);
                activityRolesMatcher.Add(ActivityRole.ControlsComputer, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is ControlsComputerActivityRole);
                activityRolesMatcher.Add(ActivityRole.ControlsNetflix, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is ControlsNetflixActivityRole);
                activityRolesMatcher.Add(ActivityRole.ControlsRoku, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is ControlsRokuActivityRole);
                activityRolesMatcher.Add(ActivityRole.ControlsVideoCall, (role1, role2) =>
                {
                    return DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && (role2 is ControlsVideoCallActivityRole);
                });
                activityRolesMatcher.Add(ActivityRole.ControlVolume, (role1, role2) =>
                {
                    return DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && (role2 is VolumeActivityRole);
                });
                activityRolesMatcher.Add(ActivityRole.DisplayPicture, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is DisplayActivityRole);
                activityRolesMatcher.Add(ActivityRole.PassThrough, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is PassThroughActivityRole);
                activityRolesMatcher.Add(ActivityRole.PlayGame, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is PlayGameActivityRole);
                activityRolesMatcher.Add(ActivityRole.PlayMedia, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is PlayMediaActivityRole);
                activityRolesMatcher.Add(ActivityRole.PlayMovie, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is PlayMovieActivityRole);
                activityRolesMatcher.Add(ActivityRole.RunCalbeliaGoogleTV, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is RunCalbeliaGoogleTVActivityRole);
                activityRolesMatcher.Add(ActivityRole.KeyboardTextEntry, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is KeyboardTextEntryActivityRole);
                activityRolesMatcher.Add(ActivityRole.ControlsMediaPlayer, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is ControlsMediaPlayerActivityRole);
                activityRolesMatcher.Add(ActivityRole.SmartTV, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is SmartTVActivityRole);
                activityRolesMatcher.Add(ActivityRole.ControlsSonos, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is ControlsSonosActivityRole);
                activityRolesMatcher.Add(ActivityRole.ControlsSpeaker, (role1, role2) => DoesRolesMatchInSelectedInputAndDeviceId(role1, role2) && role2 is ControlsSpeakerActivityRole);
                return activityRolesMatcher;
            }

            /// <summary>
            /// Roles match when their DeviceId values are equal and either neither has a
            /// SelectedInput, or both have one with an equal Name (case-sensitive) and an equal
            /// ChannelNumber. One input present and the other missing is a mismatch.
            /// </summary>
            private static bool DoesRolesMatchInSelectedInputAndDeviceId(AbstractActivityRole role1, AbstractActivityRole role2)
            {
                if (role1.DeviceId.Value.Equals(role2.DeviceId.Value))
                {
                    if (role1.SelectedInput != null && role2.SelectedInput != null)
                    {
                        return (role1.SelectedInput.Name.Equals(role2.SelectedInput.Name)) && (role1.SelectedInput.ChannelNumber == role2.SelectedInput.ChannelNumber);
                    }

                    if (role1.SelectedInput == null && role2.SelectedInput == null)
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
        }
    }
}
