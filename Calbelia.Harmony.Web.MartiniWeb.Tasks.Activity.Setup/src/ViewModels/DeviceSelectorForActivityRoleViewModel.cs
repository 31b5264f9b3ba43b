/*
 * Drives the activity-setup step where the user picks which device fills the current role of an
 * activity, keeping its working state in an ActivityStore taken from task state. Each activation
 * runs Initialize, which loads the store, picks role-specific texts and builds the device list. In
 * that list Sonos controllers and HEOS players are folded into single entries, and for multi-zone
 * activities zone devices are hidden behind their main-zone device. Initialize then preselects a
 * device and sets the view flags. HandleNext and HandlePrevious write the selection back to the
 * store for the role under the store's cursor and then navigate, so they need Initialize to have
 * loaded the store first. Setting SelectedDevice also rebuilds GTVHelpText from the device name.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Calbelia.Harmony.Web.Data.Web;
using GetSmartTVMenuNamesCompletedEventArgs = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetSmartTVMenuNamesCompletedEventArgs;
using System.Diagnostics;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    
    public class DeviceSelectorForActivityRoleViewModel : ViewModel
    {
        private Calbelia.Harmony.Web.Data.Web.DeviceCapabilityType currentSelectedDeviceCapability;

        /// <summary>
        /// Null until Initialize loads it from task state; HandleNext, HandlePrevious and both
        /// grouping helpers read it, so they depend on an activation having run first.
        /// </summary>
        protected Calbelia.Harmony.Web.Library.Models.Activity.ActivityStore m_ActivityStore;
        private string m_ActivityTitle;
        private string m_QuickTipsHelpDocumenId;
        private ObservableCollection<Calbelia.Harmony.Web.Data.Web.Device> m_Devices;
        private Calbelia.Harmony.Web.Data.Web.Device m_SelectedDevice;
        private ResourceObject m_RoleBasedResourceObject;

        private Calbelia.Harmony.Web.Data.Web.Activity m_CurrentActivity;
        private ActivityRole m_CurrentActivityRole;
        private ActivityType m_CurrentActivityType;
        private string m_GTVHelpText;
        private bool m_IsChannelChangeRole = false;
        /// <summary>
        /// Starts true; Initialize only ever sets it to false, for a Chromecast activity whose
        /// current role is ControlsApp.
        /// </summary>
        private bool m_IsWatchNetFlixActivity = true;
        private string m_CancelConfirmationSubTitle1;
        private string m_HeaderText;
        private bool m_IsSavedActivity;

        public DeviceSelectorForActivityRoleViewModel()
        {
        }

        public string ActivityTitle
        {
            get
            {
                return this.m_ActivityTitle;
            }
            set
            {
                this.m_ActivityTitle = value;
                RaisePropertyChanged("ActivityTitle");
            }
        }
        public string QuickTipsHelpDocumenId
        {
            get
            {
                return this.m_QuickTipsHelpDocumenId;
            }
            set
            {
                this.m_QuickTipsHelpDocumenId = value;
                RaisePropertyChanged("QuickTipsHelpDocumenId");
            }
        }
        public ObservableCollection<Device> Devices
        {
            get
            {
                return this.m_Devices;
            }
            set
            {
                this.m_Devices = value;
                RaisePropertyChanged("Devices");
            }
        }
        public Device SelectedDevice
        {
            get
            {
                return this.m_SelectedDevice;
            }
            set
            {
                this.m_SelectedDevice = value;
                // The help text is rebuilt only for a non-null device because updateGTVHelpText
                // reads SelectedDevice.Name; clearing the selection leaves the previous
                // GTVHelpText in place. The help text changes before the SelectedDevice
                // notification is raised.
                if(SelectedDevice != null)
                {
                    updateGTVHelpText();
                }
                RaisePropertyChanged("SelectedDevice");
            }
        }
        
        /// <summary>
        /// Holds the role-specific texts chosen by GetResoucrceObjectBasedOnCurrentRole; it is null
        /// for any role that method does not map.
        /// </summary>
        public ResourceObject RoleBasedResourceObject
        {
            get
            {
                return this.m_RoleBasedResourceObject;
            }
            set
            {
                this.m_RoleBasedResourceObject = value;
                RaisePropertyChanged("RoleBasedResourceObject");
            }
        }

        public bool IsWatchNetFlixActivity
        {
            get
            {
                return this.m_IsWatchNetFlixActivity;
            }
            set
            {
                this.m_IsWatchNetFlixActivity = value;
                RaisePropertyChanged("IsWatchNetFlixActivity");
            }
        }

        /// <summary>
        /// Initialize runs on every activation, so returning to this step rebuilds the list and the
        /// selection from the store's current contents.
        /// </summary>
        protected override void Activating()
        {
            base.Activating();
            Initialize();
        }

        /// <summary>
        /// All steps sit in one try with an empty catch, so an exception at any point (for example
        /// First finding no main-zone device, or a null activity) stops the remaining steps
        /// silently and leaves later properties holding whatever they held before.
        /// </summary>
        public void Initialize()
        {
            try
            {
                // Every later read and write of the activity in this class goes through this store
                // reference.
                m_ActivityStore = State.Task.GetState<ActivityStore>("temp/activityStore");

                currentSelectedDeviceCapability = m_ActivityStore.GetCurrentSpeakerDeviceCapability();
                // Reads the store's role cursor, so it must follow the load above.
                RoleBasedResourceObject = GetResoucrceObjectBasedOnCurrentRole();

                ActivityTitle = m_ActivityStore.ActivityTitle;


                ObservableCollection<Calbelia.Harmony.Web.Data.Web.Device> tempDevices = m_ActivityStore.GetDevicesForCurrentActivityRole();
                // The store's list is replaced by GroupAllSpeakers' result, so Devices holds
                // entries from GlobalState.Devices with speaker controllers folded together.
                Devices = GroupAllSpeakers(tempDevices);

                if (m_ActivityStore.GetActivity() != null && m_ActivityStore.IsMultiZoneIncludedInActivity())
                {
                    // In a multi-zone activity only top-level devices stay, those with
                    // ParentDeviceId null or 0; zone devices, which carry a nonzero parent id, are
                    // dropped here.
                    List<Calbelia.Harmony.Web.Data.Web.Device> dl = Devices.Where(device => device.ParentDeviceId == null || (device.ParentDeviceId.HasValue && device.ParentDeviceId.Value == 0)).ToList();
                    // If zones were present but their main-zone device is not in the list, that
                    // device is fetched from GlobalState.Devices and appended, so the user picks
                    // the main device in place of its zone. Example: Devices {TV, Zone2 with
                    // parent 42} and main-zone id 42 give dl {TV}; 42 is missing and Zone2 has a
                    // parent, so device 42 is added, giving {TV, device 42}.
                    if(!dl.Any(device => device.DeviceId == m_ActivityStore.GetMainZoneDeviceId())&& Devices.Any(device => device.ParentDeviceId.HasValue && device.ParentDeviceId.Value != 0))
                    {
                        var item = GlobalState.Devices.First(device => device.DeviceId == m_ActivityStore.GetMainZoneDeviceId());
                        dl.Add(item);
                    }
                    Devices = new ObservableCollection<Device>(dl);
                }

                // Taken from the store first; the channel-change case further down may override
                // it.
                IsSavedActivity = m_ActivityStore.IsSavedActivity;

                // SetText reads the store's IsSavedActivity, not this property, so the later
                // override does not change the header or cancel texts.
                SetText();
                CurrentActivity = m_ActivityStore.GetActivity();
                // Preselection starts from the store's recommended or previously chosen device for
                // the current role.
                Calbelia.Harmony.Web.Data.Web.Device commandDevice = m_ActivityStore.GetRecommendedOrSelectedDeviceForCurrentRole();
                // When that device was dropped as a zone above, its parent (the main-zone entry)
                // is selected instead, the reverse of the mapping HandleNext applies. Example: the
                // store holds Zone2 with parent 42, so device 42 is selected; FirstOrDefault
                // yields null if 42 is not in the list.
                if (!Devices.Any(x => x.DeviceId == commandDevice.DeviceId) && m_ActivityStore.IsMultiZoneIncludedInActivity())
                {
                    SelectedDevice = Devices.FirstOrDefault(device => device.DeviceId == commandDevice.ParentDeviceId);
                }
                else
                {
                    if (Devices.Any(x => x.DeviceId == commandDevice.DeviceId))
                    {
                        // For the listen activities the entry from Devices with the same id is
                        // selected rather than the store's object, which matters where that entry
                        // is the renamed result of the speaker grouping.
                        if (m_ActivityStore.IsListenSonosActivity() || m_ActivityStore.isListenToNonSonosActivity() || m_ActivityStore.isListenToNonSonosCustomActivity())
                        {
                            SelectedDevice = Devices.FirstOrDefault(device => device.DeviceId == commandDevice.DeviceId);
                        }
                        else if (m_ActivityStore.IsListenSpeakerActivity() || m_ActivityStore.isListenToNonSpeakerActivity(m_ActivityStore.GetCurrentSpeakerDeviceCapability()) || m_ActivityStore.isListenToNonSpeakerCustomActivity(m_ActivityStore.GetCurrentSpeakerDeviceCapability()))
                        {
                            SelectedDevice = Devices.FirstOrDefault(device => device.DeviceId == commandDevice.DeviceId);
                        }
                        else
                        {
                            // For other roles the store's own object is selected, even though
                            // Devices holds an entry with the same id.
                            SelectedDevice = commandDevice;
                        }
                    }
                    else
                    {
                        // Outside multi-zone, a device missing from Devices is still selected
                        // exactly as the store gave it.
                        SelectedDevice = commandDevice;
                    }
                }
               
                CurrentActivityRole = m_ActivityStore.CurrentActivityRoleCursor;
                // CurrentActivity must be non-null here, otherwise the catch ends Initialize
                // before the flags below are set.
                if (CurrentActivity.Type.Equals(ActivityType.Chromecast))
                {
                    if (CurrentActivityRole.Equals(ActivityRole.ControlsApp))
                    {
                        IsWatchNetFlixActivity = false;
                    }
                }
                // The GlobalState flag is written on every activation, true for KeyboardTextEntry
                // and false otherwise, so a value set for an earlier role does not carry over.
                if (CurrentActivityRole.Equals(ActivityRole.KeyboardTextEntry))
                {
                    GlobalState.SetValue("/martiniWeb/isKeyboardTextEntryDevices", true);
                }
                else
                {
                    GlobalState.SetValue("/martiniWeb/isKeyboardTextEntryDevices", false);
                }
                CurrentActivityType = CurrentActivity.Type;
                // Only channel change in a custom activity that also has a RunCalbeliaGoogleTV role
                // counts here. For that case IsSavedActivity is forced true for the view only; the
                // store keeps its own value.
                if (CurrentActivityRole == ActivityRole.ChangeChannel && CurrentActivityType == ActivityType.Custom && HasRunCalbeliaGoogleTVActivityRole(CurrentActivity.Roles))
                {
                    IsChannelChangeRole = true;
                    IsSavedActivity = true;
                }
                else
                {
                    IsChannelChangeRole = false;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Both texts depend only on the store's saved state. A new activity gets a subtitle made
        /// of two resource strings joined by one space, and a saved one uses the single subtitle
        /// from the settings-confirmation resources.
        /// </summary>
        private void SetText()
        {
            if (m_ActivityStore.IsSavedActivity)
            {
                HeaderText = Resources.Tasks_Activity_Setup_DeviceSelectorForActivityRoleView.HeaderTextChangeActivity;
                CancelConfirmationSubTitle1 = Resources.Tasks_Activity_Setup_ActivitySettingsConfirmationView.CancelConfirmationSubTitle1;
            }
            else
            {
                HeaderText = Resources.Tasks_Activity_Setup_DeviceSelectorForActivityRoleView.HeaderText;
                CancelConfirmationSubTitle1 = Resources.Tasks_Activity_Setup_DeviceSelectorForActivityRoleView.CancelConfirmationSubTitle1 + " " + Resources.Tasks_Activity_Setup_DeviceSelectorForActivityRoleView.CancelConfirmationSubTitle2;
            }
        }

        /// <summary>
        /// Rebuilds the list from GlobalState.Devices using only the ids of the given devices, so
        /// entries follow GlobalState order and an id with no match there drops out. Sonos
        /// controllers are folded first, then HEOS players, and each pass works on the previous
        /// pass's result.
        /// </summary>
        private ObservableCollection<Device> GroupAllSpeakers(ObservableCollection<Device> devices)
        {
            var selectedDeviceIds = devices.Select(x => x.DeviceId).ToList();
            ObservableCollection<Device> filteredDevices = GlobalState.Devices.Where(x => selectedDeviceIds.Contains(x.DeviceId)).ToObservableCollection();
            ObservableCollection<Device> groupedSonosSpeakers = GroupSonosSpeakers(filteredDevices, selectedDeviceIds);
            groupedSonosSpeakers = GroupSpeakers(groupedSonosSpeakers, GlobalState.ProductSupportsHEOS, DeviceCapabilityType.HeosPlayer, "ListenToHeos", selectedDeviceIds);
            return groupedSonosSpeakers;
        }

        /// <summary>
        /// Runs only when the product flag is on, the list is non-empty and at least one device has
        /// the manufacturer sonos in any letter case. It then removes every MultiZoneController
        /// device and appends one entry: the Convert result of the first controller whose id is
        /// both selected in the store's activity and in selectedIds, renamed to the Sonos speakers
        /// text. Example: {TV, A, B} with controllers A and B and only B selected gives {TV, B
        /// renamed}.
        /// </summary>
        private ObservableCollection<Device> GroupSonosSpeakers(ObservableCollection<Device> devices, List<long> selectedIds)
        {
            if (GlobalState.ProductSupportsSonosGrouping && devices != null && devices.Count > 0)
            {
                if (devices.Where(x => x.Manufacturer.ToLower().Equals("sonos")).Count() > 0)
                {
                    // Controllers are found by capability alone, so a MultiZoneController device
                    // of any manufacturer is folded once a Sonos device is present.
                    List<Device> sonosControllerDevices = devices.Where(x => x.DeviceCapabilitiesWithPriority.Where(y => y.DeviceCapability == DeviceCapabilityType.MultiZoneController).ToList().Count > 0).ToList();

                    if (sonosControllerDevices.Count > 0)
                    {
                        foreach (var device in sonosControllerDevices)
                        {
                            devices.Remove(device);
                        }

                        var sonosSpeakerDevice = sonosControllerDevices.Where(x => m_ActivityStore.SelectedDevicesInActivity.Contains(x.DeviceId) && selectedIds.Contains(x.DeviceId)).FirstOrDefault().Convert<Device, Device>();
                        sonosSpeakerDevice.Name = Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.SonosSpeakersText;

                        devices.Add(sonosSpeakerDevice);
                    }
                }
            }

            return devices;
        }

        /// <summary>
        /// Applies the same fold for any capability. It runs when productSupportsSpeaker is set and
        /// some device has deviceCapabilityType, removes all such devices and appends one renamed
        /// entry for the first of them that is selected both in the store and in selectedIds.
        /// </summary>
        private ObservableCollection<Device> GroupSpeakers(ObservableCollection<Device> devices, bool productSupportsSpeaker, DeviceCapabilityType deviceCapabilityType, string suggestedDisplay, List<long> selectedIds)
        {
            if (productSupportsSpeaker && devices != null && devices.Count > 0 && devices.Any(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == deviceCapabilityType)))
            {
                var heosControllers = devices.Where(x => x.DeviceCapabilitiesWithPriority.Where(y => y.DeviceCapability == deviceCapabilityType).ToList().Count > 0).ToList();

                if (heosControllers.Count > 0)
                {
                    foreach (var device in heosControllers)
                    {
                        devices.Remove(device);
                    }
                    var heosDevice = heosControllers.Where(x => m_ActivityStore.SelectedDevicesInActivity.Contains(x.DeviceId) && selectedIds.Contains(x.DeviceId)).FirstOrDefault().Convert<Device, Device>();
                    // The display name is looked up in the resource manager by the enum member's
                    // name; for HeosPlayer the key is HeosPlayer.
                    heosDevice.Name = Resources.Tasks_Activity_Setup_AddActivtyDeviceSelectorUserControl.ResourceManager.GetString(Enum.GetName(typeof(DeviceCapabilityType), deviceCapabilityType));

                    devices.Add(heosDevice);
                }
            }
            return devices;
        }

        /// <summary>
        /// Returns false for an empty role list and stops at the first RunCalbeliaGoogleTV role.
        /// </summary>
        private bool HasRunCalbeliaGoogleTVActivityRole(ObservableCollection<AbstractActivityRole> roles)
        {
            bool hasRunCalbeliaGoogleTVRole = false;
            foreach (var role in roles)
            {
                if (role.GetRoleType() == ActivityRole.RunCalbeliaGoogleTV)
                {
                    hasRunCalbeliaGoogleTVRole = true;
                    break;
                }
            }
            return hasRunCalbeliaGoogleTVRole;
        }

        public Calbelia.Harmony.Web.Data.Web.Activity CurrentActivity
        {
            get
            {
                return this.m_CurrentActivity;
            }
            set
            {
                this.m_CurrentActivity = value;
                RaisePropertyChanged("CurrentActivity");
                // Changing the activity also raises a notification for UnUsedDevicesText, so
                // anything bound to that name refreshes.
                RaisePropertyChanged("UnUsedDevicesText");
            }
        }

        public ActivityRole CurrentActivityRole
        {
            get
            {
                return this.m_CurrentActivityRole;
            }
            set
            {
                this.m_CurrentActivityRole = value;
                RaisePropertyChanged("CurrentActivityRole");
            }
        }

        public ActivityType CurrentActivityType
        {
            get
            {
                return this.m_CurrentActivityType;
            }
            set
            {
                this.m_CurrentActivityType = value;
                RaisePropertyChanged("CurrentActivityType");
            }
        }
        public string GTVHelpText
        {
            get
            {
                return this.m_GTVHelpText;
            }
            set
            {
                this.m_GTVHelpText = value;
                RaisePropertyChanged("GTVHelpText");
            }
        }
        public bool IsChannelChangeRole
        {
            get
            {
                return this.m_IsChannelChangeRole;
            }
            set
            {
                this.m_IsChannelChangeRole = value;
                RaisePropertyChanged("IsChannelChangeRole");
            }
        }
        public string CancelConfirmationSubTitle1
        {
            get
            {
                return this.m_CancelConfirmationSubTitle1;
            }
            set
            {
                this.m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }
        public string HeaderText
        {
            get
            {
                return this.m_HeaderText;
            }
            set
            {
                this.m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        /// <summary>
        /// Reads SelectedDevice.Name, so it needs a non-null selection; the SelectedDevice setter
        /// only calls it in that case. The text comes from the ChangeChannel resource's format
        /// method applied to the device name.
        /// </summary>
        public void updateGTVHelpText()
        {
            GTVHelpText = Resources.Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ChangeChannel.GTVHelpTestFormat(SelectedDevice.Name);
            return;
        }

        public bool IsSavedActivity
        {
            get
            {
                return m_IsSavedActivity;
            }
            set
            {
                m_IsSavedActivity = value;
                RaisePropertyChanged("IsSavedActivity");
            }
        }

        /// <summary>
        /// Returns the resource object based on the selected role
        /// </summary>
        /// <returns></returns>
        private ResourceObject GetResoucrceObjectBasedOnCurrentRole()
        {
            // Starts null and stays null for any role the switch does not list.
            ResourceObject resoucrceObject = null;

            Calbelia.Harmony.Web.Data.Web.ActivityRole activityRole = m_ActivityStore.CurrentActivityRoleCursor;

            switch (activityRole)
            {
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.DisplayPicture:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_DisplayVideo();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.ChangeChannel:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ChangeChannel();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.PlayMovie:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_PlayMovie();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.PlayMedia:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_PlayMedia();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.PlayGame:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_PlayGame();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.ControlVolume:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlVolume();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.ControlsNetflix:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsNetflix();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.AccessInternet:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_AccessInternet();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.ControlsVideoCall:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsVideoCall();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.ControlsAppleTV:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsAppleTV();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.ControlsApp:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsApp();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.ControlsRoku:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsRoku();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.ControlsComputer:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsComputer();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.SmartTV:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_SmartTV();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.KeyboardTextEntry:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_KeyboardTextEntry();
                    break;
                case Calbelia.Harmony.Web.Data.Web.ActivityRole.ControlsMediaPlayer:
                    resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsMediaPlayer();
                    break;
            }

            // Nexus and Shield activities reuse the media-player texts for PlayMovie; an exception
            // from these checks is ignored and the switch result is kept.
            try
            {
                if (ActivityUtilities.IsNexusActivity(m_ActivityStore.GetActivity())
                    || ActivityUtilities.IsShieldActivity(m_ActivityStore.GetActivity())
                    )
                {
                    if (activityRole == Calbelia.Harmony.Web.Data.Web.ActivityRole.PlayMovie)
                    {
                        resoucrceObject = new Tasks_Activity_Setup_DeviceSelectorForActivityRoleView_ControlsMediaPlayer();
                    }
                }
            }
            catch
            {
            }

            return resoucrceObject;
        }

        private void UserAccountDirectorClient_GetSmartTVMenuNamesCompleted(object sender, GetSmartTVMenuNamesCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Works on the role under the store's cursor, so it needs Initialize to have loaded the
        /// store.
        /// </summary>
        public void HandleNext()
        {
            if (m_ActivityStore.GetActivity() != null && m_ActivityStore.IsMultiZoneIncludedInActivity())
            {
                // The store reads the device of a multi-zone role, so Next waits for a selection.
                if (SelectedDevice == null)
                    return;

                // The role's list is fetched again, without the zone filtering Initialize applied,
                // so the zone device behind a main-zone choice can be found.
                ObservableCollection<Calbelia.Harmony.Web.Data.Web.Device> tempDevices = m_ActivityStore.GetDevicesForCurrentActivityRole();

                // Initialize appends the main-zone device when it is missing from the role's list;
                // choosing it is mapped back here to the first device whose parent is the main
                // zone. Example: role list {TV, Zone2 with parent 42} and device 42 chosen, so
                // Zone2 is stored. First throws if no such zone exists, and the assignment also
                // refreshes GTVHelpText.
                if (!tempDevices.Any(device => device.DeviceId == m_ActivityStore.GetMainZoneDeviceId()) && SelectedDevice.DeviceId == m_ActivityStore.GetMainZoneDeviceId())
                {
                    SelectedDevice = tempDevices.First(device => device.ParentDeviceId.HasValue && device.ParentDeviceId.Value == m_ActivityStore.GetMainZoneDeviceId());
                }
            }
            
            // Outside multi-zone this runs even when SelectedDevice is null, passing null to the
            // store.
            m_ActivityStore.PopulateRoleWithDevice(m_ActivityStore.CurrentActivityRoleCursor, SelectedDevice);
            // The controller resolves the target from this view and the next key.
            Navigate(NavigationController.ResolveNavigation(this, "next"));
            
        }

        public void HandlePrevious()
        {
            // Going back writes to the store only for a non-null selection; with nothing chosen
            // the store is left untouched.
            if (SelectedDevice != null)
            {
                m_ActivityStore.PopulateRoleWithDevice(m_ActivityStore.CurrentActivityRoleCursor, SelectedDevice);
            }
            Navigate(NavigationController.ResolveNavigation(this, "previous"));
        }
    }
}
