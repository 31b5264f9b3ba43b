/*
 * Holds the activity being created or edited, together with the user's choices of devices, zones,
 * speakers and starting channel. Initialize(Activity) clones a saved activity and rebuilds those
 * choices from its device ids and enter actions. Initialize(ActivityType) builds a fresh activity
 * from a type and resets them. Both clear the metadata, set the global metadata-request flag and
 * finish in UpdateDeviceInputsAndRoleToDeviceMapping with the caller's callback. Assigning
 * SelectedDevicesInActivity or SelectedZonesInActivity rebuilds the role-to-device mappings and
 * conflict sets, and clears the activity's roles first when it is a draft. Default roles and smart
 * TV menu names are fetched through UserAccountDirector, and each completion handler invokes the
 * caller's callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.Models.Resources;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.Library.Models.Activity {
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public partial class ActivityStore {
        private const string DEFAULT_START_SCREEN_TRACKPAD = "Trackpad";
        private const string NINTENDO_WII = "Wii";
        #region Properties

        /// <summary>
        /// Properties marked [Inject] are filled by Ninject property injection when the store is
        /// resolved through the kernel; a store created any other way has them null.
        /// </summary>
        [Inject]
        public IWebActivityManager ActivityManager { get; set; }

        [Inject]
        public UserFeatureStore FeatureStore { get; set; }

        [Inject]
        public IWebUserFeatureManager FeatureManager { get; set; }

        [Inject]
        public IWebDeletionManager DeletionManager { get; set; }

        [Inject]
        public IWebUserButtonMappingManager UserButtonMappingManager { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        /// <summary>
        /// Set to true by Initialize(Activity) and to false by Initialize(ActivityType).
        /// </summary>
        public bool IsSavedActivity { get; protected set; }

        /// <summary>
        /// Initialize(ActivityType) resets this to 0; Initialize(Activity) leaves it as it was.
        /// </summary>
        public long SavedActivityId { get; set; }

        /// <summary>
        /// Resolved lazily from the ServiceLocator on the first get. A value assigned through the
        /// setter is returned without a lookup, and assigning null makes the next get resolve it
        /// again.
        /// </summary>
        public IRestPlatformCommunicator RestPlatformCommunicator {
            get {
                if (m_RestPlatformCommunicator == null) {
                    m_RestPlatformCommunicator = ServiceLocator.GetInstance().Get<RestPlatformCommunicator>();
                }

                return m_RestPlatformCommunicator;
            }
            set { m_RestPlatformCommunicator = value; }
        }

        /// <summary>
        /// The working activity; after Initialize(Activity) it is a clone, and m_SavedActivityCopy
        /// keeps the instance that was passed in. m_SavedActivityCopy is null for a new activity.
        /// </summary>
        protected Activity m_CurrentActivity;
        protected Activity m_SavedActivityCopy;
        protected List<long> m_SelectedDevicesInActivity;
        protected List<long> m_SelectedZonesInActivity;
        /// <summary>
        /// Keyed by speaker capability. Both Initialize overloads assign into it through the
        /// indexer without creating it, so the dictionary must already exist before either is
        /// called.
        /// </summary>
        private Dictionary<DeviceCapabilityType, List<Speaker>> m_SelectedAllSpeakersInActivity;

        /// <summary>
        /// The setter reads m_CurrentActivity.State, so the current activity must be set before any
        /// assignment. The role mapping is stored first, then the conflict and input steps run, and
        /// both cursors return to 0.
        /// </summary>
        public List<long> SelectedDevicesInActivity {
            get { return m_SelectedDevicesInActivity; }
            set {
                m_SelectedDevicesInActivity = value;
                m_RolesToSelectedDevicesMapping = CreateRoleMappingsForSelectedDevices();
                SetRolesThatHaveDeviceConflicts();
                SetDevicesThatNeedInputSelection();
                m_RoleCursor = 0;
                m_InputCursor = 0;
                // Only a draft has its roles cleared before the non-conflict roles are created; in
                // any other state the new roles are added to the existing ones.
                if (m_CurrentActivity.State == ActivityState.Draft) {
                    ClearAllActivityRoles();
                }

                CreateRolesForNonConflictDevices();
            }
        }

        private List<KeyValuePair<string, ObservableCollection<string>>> m_SmartMenuNames;

        public List<KeyValuePair<string, ObservableCollection<string>>> SmartMenuNames {
            get { return m_SmartMenuNames; }
            set {
                if (m_SmartMenuNames == null) {
                    m_SmartMenuNames = new List<KeyValuePair<string, ObservableCollection<string>>>();
                }
                m_SmartMenuNames = value;
            }
        }

        /// <summary>
        /// Unlike the device setter, this updates the existing role mappings instead of recreating
        /// them, and it leaves the input-selection set and the cursors untouched.
        /// </summary>
        public List<long> SelectedZonesInActivity {
            get { return m_SelectedZonesInActivity; }
            set {
                m_SelectedZonesInActivity = value;
                //If returning with selected zones
                UpdateRoleMappingsForSelectedZones();
                SetRolesThatHaveDeviceConflicts();
                if (m_CurrentActivity.State == ActivityState.Draft) {
                    ClearAllActivityRoles();
                }
                CreateRolesForNonConflictDevices();
            }
        }

        public Dictionary<DeviceCapabilityType, List<Speaker>> SelectedAllSpeakersInActivity {
            get { return m_SelectedAllSpeakersInActivity; }
            set { m_SelectedAllSpeakersInActivity = value; }
        }

        /// <summary>
        /// Both Initialize overloads set this to null and set
        /// GlobalState.IsGetAllMetaDataRequestRequired, so metadata for the new activity must be
        /// requested again.
        /// </summary>
        private GetAllMetaDataResult m_MetaDataResult;

        public GetAllMetaDataResult MetaDataResult {
            get { return m_MetaDataResult; }
            set { m_MetaDataResult = value; }
        }

        protected DeviceStation m_SelectedStartingChannelInActivity;

        public DeviceStation SelectedStartingChannelInActivity {
            get { return m_SelectedStartingChannelInActivity; }
            set { m_SelectedStartingChannelInActivity = value; }
        }

        /// <summary>
        /// These three getters read m_CurrentActivity directly and throw if neither Initialize
        /// overload has run.
        /// </summary>
        public string ActivityTitle {
            get { return m_CurrentActivity.Name; }
        }

        public ActivityType ActivityType {
            get { return m_CurrentActivity.Type; }
        }

        public RecommendedActivity RecommendedActivityType {
            get { return m_CurrentActivity.RecommendedActivityType; }
        }

        /// <summary>
        /// True for any assigned list, including an empty one; false only while the selection is
        /// null.
        /// </summary>
        public bool HasUserSelectedDevices {
            get { return m_SelectedDevicesInActivity != null; }
        }

        private DeviceCapabilityType m_CurrentSpeakerDeviceCapability;

        public DeviceCapabilityType CurrentSpeakerDeviceCapability {
            get { return m_CurrentSpeakerDeviceCapability; }
            set {
                m_CurrentSpeakerDeviceCapability = value;
            }
        }
        /// <summary>
        /// Role-keyed device collections: the selected-device mapping is rebuilt by the selection
        /// setters and is read by GetMissingRolesInActivity.
        /// </summary>
        protected Dictionary<ActivityRole, ObservableCollection<Device>> m_RolesToSelectedDevicesMapping;
        protected Dictionary<ActivityRole, ObservableCollection<Device>> m_RolesToAccountDevicesMapping;
        protected Dictionary<ActivityRole, ObservableCollection<Device>> m_RolesWithDeviceConflicts;
        protected Dictionary<Device, InputFeature> m_DevicesWithUpdatedInputFeatures;
        protected Dictionary<Device, bool?> m_DevicesWhichSkipsUnusedInputs;
        protected ObservableCollection<Device> m_DevicesWithInputsSelections;
        protected Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>> m_DefaultActivityTypeRoleMapping;
        #endregion

        #region Methods

        /// <summary>
        /// Rejects a null activity with a NullReferenceException. The activity is cloned before any
        /// selection setter runs, because those setters read the current activity's state.
        /// </summary>
        public void Initialize(Activity activity, Action callback) {
            if (activity == null) {
                throw new NullReferenceException("Activity cannot be null");
            }

            SmartMenuNames = new List<KeyValuePair<string, ObservableCollection<string>>>();
            
            m_CurrentActivity = Activity.Clone(activity);
            SelectedAllSpeakersInActivity[DeviceCapabilityType.SonosPlayer] = new List<Speaker>();
            SelectedAllSpeakersInActivity[DeviceCapabilityType.Audio] = new List<Speaker>();

            RecommendedActivity recommendedActivity = new RecommendedActivity() {
                Type = m_CurrentActivity.Type
            };
            // An "Other" activity keeps its own non-blank SuggestedDisplay; every other case uses
            // the enum name, so an Other activity with a blank display gets "Other".
            if (ActivityType == ActivityType.Other && m_CurrentActivity != null &&
                !string.IsNullOrWhiteSpace(m_CurrentActivity.SuggestedDisplay)) {
                recommendedActivity.SuggestedDisplay = m_CurrentActivity.SuggestedDisplay;
            }
            else
            {
                recommendedActivity.SuggestedDisplay = Enum.GetName(typeof(ActivityType), m_CurrentActivity.Type);
            }
            m_CurrentActivity.RecommendedActivityType = recommendedActivity;
            // This is the caller's instance, not the clone made above.
            m_SavedActivityCopy = activity;
            IsSavedActivity = true;
            // ToList gives the store its own id list, so PopulateZones can add and remove ids
            // without touching activity.ParticipatingDeviceIds. Assigning it runs the full role
            // rebuild in the setter.
            SelectedDevicesInActivity = activity.ParticipatingDeviceIds?.ToList();
            UpdateCurrentSpeakerDeviceCapability(SelectedDevicesInActivity);
            // Zones are derived after devices, and PopulateZones edits the device id list in place
            // rather than through the setter. The zone setter that follows then updates the role
            // mappings.
            if (this.IsMultiZoneIncludedInActivity()) {
                SelectedZonesInActivity = PopulateZones();
            }
            ObservableCollection<Device> filterdevices = GlobalState.Devices.Where(x => SelectedDevicesInActivity.Contains(x.DeviceId)).ToObservableCollection();
            // If any of the listening checks matches, the stored default channel and the speaker
            // levels are restored from the activity.
            if (IsListenSonosActivity() || IsListenSpeakerActivity() || isListenToNonSonosActivity() || isListenToNonSonosCustomActivity() || isListenToNonSpeakerActivity(CurrentSpeakerDeviceCapability, filterdevices) || isListenToNonSpeakerCustomActivity(CurrentSpeakerDeviceCapability, filterdevices)) {
                SelectedStartingChannelInActivity = PopulateSelectedChannel();
                // The restored speakers go under the capability key from
                // GetCurrentSpeakerDeviceCapability, replacing the empty list set earlier for that
                // key.
                SelectedAllSpeakersInActivity[GetCurrentSpeakerDeviceCapability()] = PopulateSelectedSpeakers();
            }
            MetaDataResult = null;
            GlobalState.IsGetAllMetaDataRequestRequired = true;
            UpdateDeviceInputsAndRoleToDeviceMapping(callback);
        }

        /// <summary>
        /// Null channel, station and name fields become "". isSelected is true only for a non-blank
        /// DefaultStation, so a station of " " gives isSelected false with station " ".
        /// </summary>
        private DeviceStation PopulateSelectedChannel() {
            return new DeviceStation() {
                number = m_CurrentActivity.DefaultChannel ?? "",
                isSelected = (string.IsNullOrWhiteSpace(m_CurrentActivity.DefaultStation) ? false : true),
                station = m_CurrentActivity.DefaultStation ?? "",
                name = m_CurrentActivity.DefaultStationName ?? ""
            };

        }

        /// <summary>
        /// Adds one Speaker per CommandActivityAction that has a TargetLevel. Its device is matched
        /// by comparing ids as strings among the selected devices, so DeviceObj is null when no
        /// match is found. For example, enter actions with levels 20 and none give one speaker at
        /// volume 20.
        /// </summary>
        private List<Speaker> PopulateSelectedSpeakers() {
            List<Speaker> SelectedSpeakerList = new List<Speaker>();
            ObservableCollection<Device> filterdevices = GetSelectedDevicesInActivity();
            foreach (AbstractActivityAction enterAction in m_CurrentActivity.EnterActions) {
                if (enterAction is CommandActivityAction) {
                    if ((enterAction as CommandActivityAction).TargetLevel != null) {
                        Speaker selectedItem = new Speaker();
                        selectedItem.DeviceObj = filterdevices.Where(q => q.DeviceId.ToString().Equals(((enterAction as CommandActivityAction).DeviceId.Value).ToString())).FirstOrDefault();
                        selectedItem.Volume = Convert.ToDouble((enterAction as CommandActivityAction).TargetLevel != null ? (enterAction as CommandActivityAction).TargetLevel.Value : 0);
                        selectedItem.IsSelected = true;
                        SelectedSpeakerList.Add(selectedItem);
                    }
                }
            }
            // When no enter action carries a level, every selected device whose manufacturer
            // lowercases to "sonos" is added as a selected speaker at volume 0.
            if (SelectedSpeakerList == null || SelectedSpeakerList.Count == 0) {
                if (SelectedDevicesInActivity != null && SelectedDevicesInActivity.Count > 0 && filterdevices.Any(x => SelectedDevicesInActivity.Contains(x.DeviceId) && x.Manufacturer.ToLower().Equals("sonos"))) {
                    foreach (Device value in filterdevices.Where(x => SelectedDevicesInActivity.Contains(x.DeviceId) && x.Manufacturer.ToLower().Equals("sonos")).ToList()) {
                        Speaker selectedItem = new Speaker();
                        selectedItem.DeviceObj = value;
                        selectedItem.Volume = 0;
                        selectedItem.IsSelected = true;
                        SelectedSpeakerList.Add(selectedItem);
                    }
                }
            }

            return SelectedSpeakerList;
        }

        /// <summary>
        /// Splits audio/video switching devices out of the device selection into a zone list. A
        /// main zone has no parent (null or 0). When one exists, its id comes first and each
        /// selected device whose parent is that main zone is moved from the device ids to the zone
        /// list. The main zone itself stays among the devices.
        /// </summary>
        private List<long> PopulateZones() {
            var zonelist = new List<long>();
            var mainZone = GetSelectedDevicesInActivity().FirstOrDefault(device => device.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.AudioVideoSwitching && (device.ParentDeviceId == 0 || (device.ParentDeviceId == null))));
            // For example, if the selected devices are 10 (main zone), 11 (parent 10) and 5, the
            // zones become [10, 11] and the device ids keep 10 and 5.
            if (mainZone != null) {
                zonelist.Add(mainZone.DeviceId);
                GetSelectedDevicesInActivity().ToList().ForEach(device => {
                    if ((device.ParentDeviceId==mainZone.DeviceId)) {
                        zonelist.Add(device.DeviceId);
                        SelectedDevicesInActivity.Remove(device.DeviceId);
                    }
                });
            } else {
                // Without a main zone, First throws InvalidOperationException unless some selected
                // switching device has a parent. That parent's id is added to the device ids, and
                // every switching device with a parent is moved into the zone list.
                var selectedZoneDevice = GetSelectedDevicesInActivity().First(device => device.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.AudioVideoSwitching && device.ParentDeviceId != null));
                SelectedDevicesInActivity.Add(selectedZoneDevice.ParentDeviceId.Value);

                GetSelectedDevicesInActivity().Where(device => device.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.AudioVideoSwitching && device.ParentDeviceId != null)).ToList().ForEach(device => {
                    zonelist.Add(device.DeviceId);
                    SelectedDevicesInActivity.Remove(device.DeviceId);
                });
            }

            return zonelist;
        }

        /// <summary>
        /// The activity stored at "/temp/selectedActivity" is used only to derive the recommended
        /// activity. When none is stored, a bare activity of the requested type with an empty
        /// SuggestedDisplay stands in.
        /// </summary>
        public void Initialize(ActivityType activityType, Action callback) {
            Activity activity = GlobalState.GetValue<Activity>("/temp/selectedActivity");

            if (activity == null) {
                activity = new Activity {
                    Type = activityType,
                    SuggestedDisplay=""
                };
            }

            var recommendedActivity = this.GetRecommendedActivity(activity);
            // The working activity is always new, carrying only the account id, the type and an
            // empty role collection.
            m_CurrentActivity = new Activity()
                                    {
                                        AccountId = GlobalState.Account.Id,
                                        Type = activityType,
                                        Roles = new ObservableCollection<AbstractActivityRole>()
                                    };
            if (recommendedActivity != null) {
                if (!string.IsNullOrEmpty(recommendedActivity.SuggestedDisplay)) {
                    // The display key has its hyphens removed before the resource lookup, so "A-B"
                    // looks up "AB". A key with no resource leaves Name null.
                    this.m_CurrentActivity.Name = ActivityNames.ResourceManager.GetString(recommendedActivity.SuggestedDisplay.Replace("-", ""));
                }

                this.m_CurrentActivity.RecommendedActivityType = recommendedActivity;
                this.m_CurrentActivity.SuggestedDisplay = recommendedActivity.SuggestedDisplay;
            }
            // Goes through the setter, so the zone role update, the conflict check and the draft
            // role clearing all run here. SelectedDevicesInActivity is not reassigned by this
            // overload.
            SelectedZonesInActivity = new List<long>();
            SelectedAllSpeakersInActivity[DeviceCapabilityType.SonosPlayer] = new List<Speaker>();
            SelectedAllSpeakersInActivity[DeviceCapabilityType.Audio] = new List<Speaker>();
            SelectedStartingChannelInActivity = null;
            MetaDataResult = null;
            SavedActivityId = 0;
            GlobalState.IsGetAllMetaDataRequestRequired = true;
            
            SmartMenuNames = new List<KeyValuePair<string, ObservableCollection<string>>>();

            // Runs only for a product with the automatic casing capability while the global flag
            // is unset, and it then sets the flag so later calls skip this block.
            if (GlobalState.Product != null) {
                if (GlobalState.Product.HasCapability(SupportedCapability.AutomaticDefaultButtonCasingAssignment, false)
                    && !GlobalState.GetValue<bool>("/martiniWeb/activityDefaultCasingHandled")) {
                    m_CurrentActivity.Name = m_CurrentActivity.Name;
                    GlobalState.SetValue("/martiniWeb/activityDefaultCasingHandled", true);
                }
            }

            // A new activity has no saved original, which marks the store as holding an unsaved
            // activity.
            m_SavedActivityCopy = null;
            IsSavedActivity = false;
            UpdateDeviceInputsAndRoleToDeviceMapping(callback);

        }

        public void LoadDefaultActivityTypeRolesMapping(Action callback) {
            // Roles are fetched only once, while the mapping is null or empty. When it is already
            // loaded, the callback is invoked at once.
            if (m_DefaultActivityTypeRoleMapping == null || m_DefaultActivityTypeRoleMapping.Keys.Count == 0) {
                // The request uses the current activity's account id, so an Initialize overload
                // must run first. The response is handled by
                // LoadDefaultActivityTypeRolesMappingCompleted.
                this.UserAccountDirector.GetActivityTypesAndRolesAsync(
                    m_CurrentActivity.AccountId,
                    LoadDefaultActivityTypeRolesMappingCompleted,
                    new ResponseData(false, null,
                                     new HarmonyWebUserState(null, callback)));
            }
            else
                callback();
        }

        /// <summary>
        /// When UserAccountDirector is null nothing is requested and the callback is never invoked.
        /// </summary>
        public void GetSmartTVNames(Action callback) {
            if (this.UserAccountDirector != null) {
                this.UserAccountDirector.GetSmartTVMenuNamesAsync(
                    GetSmartTVNamesCompleted,
                    new ResponseData(false, null,
                                     new HarmonyWebUserState(null, callback)));
            }
        }

        /// <summary>
        /// A null result leaves SmartMenuNames unchanged and skips the callback. Otherwise, the
        /// callback is found two levels down: data.UserState as HarmonyWebUserState, its UserState
        /// as ResponseData, and that one's UserState as HarmonyWebUserState.
        /// </summary>
        private void GetSmartTVNamesCompleted(Dictionary<string, ObservableCollection<string>> Result,
            ResponseData data) {
            if (Result != null) {
                SmartMenuNames = Result.ToList();

                HarmonyWebUserState state = data.UserState as HarmonyWebUserState;
                if (state != null && state.UserState != null) {
                    (((state.UserState as ResponseData).UserState as HarmonyWebUserState).Callback as System.Action).Invoke();
                }
            }
        }

        protected void LoadDefaultActivityTypeRolesMappingCompleted(
            Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>> roleCollection, ResponseData data) {
            // The mapping is replaced, and the callback invoked, only for a non-null result that
            // was neither cancelled nor failed; otherwise the caller's callback is not invoked.
            if (roleCollection != null && !data.Cancelled && data.Error == null) {
                Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>> mapping =
                    new Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>();
                foreach (ActivityType type in roleCollection.Keys) {
                    // VideoSwitch roles are dropped from every activity type's default list.
                    ObservableCollection<AbstractActivityRole> roleList = new ObservableCollection<AbstractActivityRole>(roleCollection[type].Where(r => r.GetRoleType() != ActivityRole.VideoSwitch));
                    mapping.Add(type, roleList);
                }

                m_DefaultActivityTypeRoleMapping = mapping;
                // Missing roles are computed against the role mapping as it stands when the
                // response arrives.
                m_MissingRoles = GetMissingRolesInActivity();
                
                HarmonyWebUserState state = data.UserState as HarmonyWebUserState;
                if (state != null && state.UserState != null) {

                    (((state.UserState as ResponseData).UserState as HarmonyWebUserState).Callback as System.Action).Invoke();
                }
            }
        }

        /// <summary>
        /// Default roles of the current activity type that have no selected device, as last
        /// computed by GetMissingRolesInActivity.
        /// </summary>
        protected ObservableCollection<AbstractActivityRole> m_MissingRoles;

        /// <summary>
        /// Returns an empty collection for an Off activity, for a type with no default roles, or
        /// when no role mapping exists yet. Otherwise a default role counts as missing when its
        /// role type has no key, a null collection or an empty one, except for JoystickEmulation
        /// and VideoSwitch. For example, defaults Display and Volume with Display holding one
        /// device and Volume empty give [Volume].
        /// </summary>
        protected ObservableCollection<AbstractActivityRole> GetMissingRolesInActivity() {
            ObservableCollection<AbstractActivityRole> defaultRoles = null;
            if (m_DefaultActivityTypeRoleMapping != null &&
                m_DefaultActivityTypeRoleMapping.ContainsKey(m_CurrentActivity.Type)) {
                defaultRoles = m_DefaultActivityTypeRoleMapping[m_CurrentActivity.Type];
            }

            ObservableCollection<AbstractActivityRole> missingRoles = new ObservableCollection<AbstractActivityRole>();

            if (m_CurrentActivity.Type == ActivityType.Off) {
                // Off Role is not needed.
                return missingRoles;
            }

            if (defaultRoles == null || m_RolesToSelectedDevicesMapping == null) {
                return missingRoles;
            }

            foreach (AbstractActivityRole defaultRole in defaultRoles) {
                ActivityRole actual = defaultRole.GetRoleType();

                // See if the actual role type exists as a role
                if (!(m_RolesToSelectedDevicesMapping.Keys.Contains(actual)
                      &&
                      m_RolesToSelectedDevicesMapping[actual] != null
                      &&
                      m_RolesToSelectedDevicesMapping[actual].Count > 0)
                    && actual != ActivityRole.JoystickEmulation && actual != ActivityRole.VideoSwitch) {
                    // This default role does not have any devices selected assigned to them
                    missingRoles.Add(defaultRole);
                }
            }

            return missingRoles;
        }

        /// <summary>
        /// After Initialize(Activity) this is the clone; the instance passed in is held in
        /// m_SavedActivityCopy.
        /// </summary>
        public Activity GetActivity() {
            return m_CurrentActivity;
        }

        #endregion

        private IRestPlatformCommunicator m_RestPlatformCommunicator;

        /// <summary>
        /// Both cursors return to 0 whenever SelectedDevicesInActivity is assigned.
        /// </summary>
        private int m_RoleCursor;
        private int m_InputCursor;
    }
}
