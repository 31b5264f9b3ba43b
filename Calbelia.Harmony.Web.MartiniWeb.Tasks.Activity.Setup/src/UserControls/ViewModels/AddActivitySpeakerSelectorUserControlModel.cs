/*
 * Drives a guided-flow page where the user picks which speakers with the activity's chosen device
 * capability take part, and at what volume, then hands that choice back to the shared activity
 * store. StateListChanged loads the ActivityStore from task state and fills the page texts.
 * Activated then builds the speaker list from account devices, marks speakers already stored for
 * the capability, sets the button states and subscribes to remote plug events. PopulateSpeakers
 * ends in GetAllMetaData, which may run a hub sync and then a metadata request through
 * HBusCommunicator; the completion handler copies each device's volume level onto matching
 * speakers as their default volume. Selection changes recompute the Next button state and its hint
 * and may open a one-time grouping notice, and Next writes the selection back to the store before
 * raising OperationComplete.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

using Ninject.Core;

using C1.Silverlight.Imaging;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;
using Calbelia.Harmony.Web.Library.WFM.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;

using System.Net;
using System.Linq;
using Calbelia.Harmony.Web.Library.Models;
using Newtonsoft.Json.Linq;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.Providers;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Remote = Calbelia.Harmony.Web.Data.Web.Remote;
    /// <summary>
    /// Implements both guided-flow interfaces, reporting the user's choice through
    /// OperationComplete as the strings Next, Previous or Cancel. Most properties raise a change
    /// notification on set, so assigning them from code updates bound views.
    /// </summary>
    public class AddActivitySpeakerSelectorUserControlModel : ViewModel, IGuidableViewModel, IGuidableOperation
    {
        private WebClient faqClient;
        public event EventHandler<EventArgs<ObservableCollection<Device>>> RecommendedDevicesChanged = delegate { };
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        /// <summary>
        /// Shared activity state read from task state under temp/activityStore. StateListChanged
        /// must set it before Activated runs, because Activated dereferences it before
        /// PopulateSpeakers reloads it.
        /// </summary>
        private ActivityStore activityStore;
        /// <summary>
        /// Format for resource keys naming the hint for a missing role;
        /// ResolveNextButtonConditionText fills in the role's enum name.
        /// </summary>
        protected string m_NextButtonTipFormatTemplate = "NextButtonConditionTextForMissing{0}";
        private Web.Data.Web.Activity currentActivity;
        /// <summary>
        /// The last selected activity device whose lower-cased manufacturer appears in
        /// supportedSpeakers. GetAllMetaData and the hub-sync handler fall back to it when no
        /// non-IR device has the current capability.
        /// </summary>
        private Device mainSpeakerDevice;
        private const string GroupingInfo = "GroupingInfo";
        private const string GroupingInfoNav = "GroupingInfoNav";

        private bool isNavigatedFromChangeActivity;
        /// <summary>
        /// Compared against the device manufacturer after ToLower, so entries here must be written
        /// in lower case to match.
        /// </summary>
        private List<string> supportedSpeakers = new List<string>() { "sonos" };
        /// <summary>
        /// Records, per capability, whether the grouping notice has already been opened. Only HEOS
        /// has an entry, and DisplayEnableGroupingPopup reads the dictionary only after confirming
        /// the capability is HEOS, so no other key is ever looked up.
        /// </summary>
        private Dictionary<DeviceCapabilityType, bool> DisplaySpeakerGroupingPopup = new Dictionary<DeviceCapabilityType, bool>()
                                                                                     {
                                                                                         { DeviceCapabilityType.HEOS, false }
                                                                                     };
        /// <summary>
        /// Key into the store's per-capability speaker selections; it stays None until
        /// StateListChanged or Activated reads it from the store.
        /// </summary>
        private DeviceCapabilityType currentSelectedDeviceCapability = DeviceCapabilityType.None;
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        private bool m_IsNonSpeakerActivity;
        public bool IsNonSpeakerActivity
        {
            get
            {
                return m_IsNonSpeakerActivity;
            }
            set
            {
                m_IsNonSpeakerActivity = value;
                RaisePropertyChanged("IsNonSpeakerActivity");
            }
        }

        private HBusCommunicator m_HBusCommunicator;
        /// <summary>
        /// Created lazily on first read from RemoteCommunicator, so the injected communicator must
        /// already be set by then. The same instance then carries the event subscriptions that the
        /// metadata methods add and remove.
        /// </summary>
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }

        private ObservableCollection<Speaker> m_AvailableSpeakers = new ObservableCollection<Speaker>();
        /// <summary>
        /// Only PopulateSpeakers replaces this collection; others read it or change items in place.
        /// </summary>
        public ObservableCollection<Speaker> AvailableSpeakers
        {
            get
            {
                return m_AvailableSpeakers;
            }
            private set
            {
                m_AvailableSpeakers = value;
                RaisePropertyChanged("AvailableSpeakers");
            }
        }
        private ObservableCollection<Speaker> GetAvailableSpeakers()
        {
            return new ObservableCollection<Speaker>();
        }

        private List<Speaker> m_SelectedSpeakers = new List<Speaker>();
        /// <summary>
        /// The setter acts only when given a different list instance. It then recomputes the Next
        /// state, the hint and the grouping notice before notifying. Changing the current list in
        /// place, as Activated does with Clear, triggers none of this.
        /// </summary>
        public List<Speaker> SelectedSpeakers
        {
            get
            {
                return m_SelectedSpeakers;
            }
            set
            {
                if (m_SelectedSpeakers != value)
                {
                    m_SelectedSpeakers = value;
                    OnSelectedSpeakersChanged();
                    RaisePropertyChanged("SelectedSpeakers");
                }
            }
        }

        private ObservableCollection<string> m_FAQUrls = new ObservableCollection<string>();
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
        /// <summary>
        /// True once at least one FAQ link is present; an empty collection gives false.
        /// </summary>
        public bool HasDevicesWithFaq
        {
            get
            {
                return FAQUrls.Count > 0;
            }
        }

        private string m_MoreInfoText;

        public string MoreInfoText
        {
            get
            {
                return m_MoreInfoText;
            }
            set
            {
                if (m_MoreInfoText != value)
                {
                    m_MoreInfoText = value;
                    RaisePropertyChanged("MoreInfoText");
                }
            }
        }

        private string m_InstructionText;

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

        private string m_NoteText;

        public string NoteText
        {
            get
            {
                return m_NoteText;
            }
            set
            {
                if (m_NoteText != value)
                {
                    m_NoteText = value;
                    RaisePropertyChanged("NoteText");
                }
            }
        }

        private bool m_IsNoteSectionVisible = true;

        public bool IsNoteSectionVisible
        {
            get
            {
                return m_IsNoteSectionVisible;
            }
            set
            {
                m_IsNoteSectionVisible = value;
                RaisePropertyChanged("IsNoteSectionVisible");
            }
        }

        private bool m_ShowNoteText;

        public bool ShowNoteText
        {
            get
            {
                return m_ShowNoteText;
            }
            set
            {
                m_ShowNoteText = value;
                RaisePropertyChanged("ShowNoteText");
            }
        }
        private bool m_ShowNextButtonConditionText;
        public bool ShowNextButtonConditionText
        {
            get
            {
                return m_ShowNextButtonConditionText;
            }
            set
            {
                m_ShowNextButtonConditionText = value;
                RaisePropertyChanged("ShowNextButtonConditionText");
            }
        }

        private string m_NextButtonConditionText;

        /// <summary>
        /// A change here also shows or hides the hint: null, empty or whitespace text hides it,
        /// anything else shows it.
        /// </summary>
        public string NextButtonConditionText
        {
            get
            {
                return m_NextButtonConditionText;
            }
            set
            {
                if (m_NextButtonConditionText != value)
                {
                    m_NextButtonConditionText = value;
                    RaisePropertyChanged("NextButtonConditionText");
                    ShowNextButtonConditionText = !string.IsNullOrWhiteSpace(m_NextButtonConditionText);
                }
            }
        }

        private string m_NextButtonText;

        public string NextButtonText
        {
            get
            {
                return m_NextButtonText;
            }
            set
            {
                m_NextButtonText = value;
                RaisePropertyChanged("NextButtonText");
            }
        }

        /// <summary>
        /// Raises no change notification, unlike its neighbours; Activated formats it from the
        /// /martiniWeb/assetPath state value.
        /// </summary>
        private string m_IconImagePath;
        public string IconImagePath
        {
            get { return m_IconImagePath; }
            set { m_IconImagePath = value; }
        }

        private bool m_ShowHomeControlInstructionText;
        public bool ShowHomeControlInstructionText
        {
            get
            {
                return m_ShowHomeControlInstructionText;
            }
            set
            {
                m_ShowHomeControlInstructionText = value;
                RaisePropertyChanged("ShowHomeControlInstructionText");
            }
        }
        private string m_HADevicesInfoText;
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

        /// <summary>
        /// Chooses a remote image resource. When GlobalState.IsHarmonyTouchPlus is true, skin ids
        /// 111 and 112 get one image, and any other skin or a missing surface gets a second. All
        /// other products get the mobile image. String.Format with no arguments returns the
        /// resource text with only its brace escapes resolved.
        /// </summary>
        public string RemoteImagePath
        {
            get
            {
                if (GlobalState.IsHarmonyTouchPlus())
                {
                    Remote remote = GlobalState.GetSurfaceInHarmonyUltimateConfiguration(GlobalState.Account);
                    if (remote != null)
                    {
                        if (remote.SkinId.ToString() == "111" || remote.SkinId.ToString() == "112")
                        {
                            return String.Format(Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.ImageRemoteSonos);
                        }
                    }
                    return String.Format(Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.ImageRemoteJuniperSonos);
                }
                else
                {
                     return String.Format(Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.ImageMobileSonos);
                }
            }
        }

        private bool m_IsEnableGroupingNotificationPopupOpen;
        public bool IsEnableGroupingNotificationPopupOpen
        {
            get
            {
                return m_IsEnableGroupingNotificationPopupOpen;
            }
            set
            {
                m_IsEnableGroupingNotificationPopupOpen = value;
                RaisePropertyChanged("IsEnableGroupingNotificationPopupOpen");
            }
        }


        private string m_EnableGroupingNotificationPopupHeader;
        public string EnableGroupingNotificationPopupHeader
        {
            get
            {
                return m_EnableGroupingNotificationPopupHeader;
            }
            set
            {
                m_EnableGroupingNotificationPopupHeader = value;
                RaisePropertyChanged("EnableGroupingNotificationPopupHeader");
            }
        }


        private string m_EnableGroupingNotificationContentText;
        public string EnableGroupingNotificationContentText
        {
            get
            {
                return m_EnableGroupingNotificationContentText;
            }
            set
            {
                m_EnableGroupingNotificationContentText = value;
                RaisePropertyChanged("EnableGroupingNotificationContentText");
            }
        }


        private string m_EnableGroupingNotificationLinkText;
        public string EnableGroupingNotificationLinkText
        {
            get
            {
                return m_EnableGroupingNotificationLinkText;
            }
            set
            {
                m_EnableGroupingNotificationLinkText = value;
                RaisePropertyChanged("EnableGroupingNotificationLinkText");
            }
        }

        /// <summary>
        /// Fills ManufacturerCache from the task service locator at construction.
        /// </summary>
        public AddActivitySpeakerSelectorUserControlModel()
        {
            ManufacturerCache = TaskServiceLocator.Get<WebManufacturerCache>();
        }

        /// <summary>
        /// Runs each time the page is shown. It rereads the capability, rebuilds the speaker list,
        /// and then derives SelectedSpeakers from the speakers that PopulateSpeakers marked as
        /// selected.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            currentSelectedDeviceCapability = activityStore.GetCurrentSpeakerDeviceCapability();
            // If the store holds no speakers for this capability, the existing list is emptied in
            // place so no earlier selection survives; Clear does not go through the setter.
            if (!activityStore.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability].Any())
            {
                SelectedSpeakers.Clear();
            }
            PopulateSpeakers();
            
            IconImagePath = String.Format(Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.ImagePath,
                GlobalState.GetValue<string>("/martiniWeb/assetPath"));

            // Assigns a new list, so the setter always fires here and recomputes the Next state,
            // hint and grouping notice. Only speakers flagged by PopulateSpeakers end up in it.
            SelectedSpeakers = AvailableSpeakers.Where(Speaker => Speaker.IsSelected).ToList();
            NoteText = String.Format(Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.NoteText, currentActivity.Name);

            // The note is shown only for activities not yet saved that are also non-custom.
            ShowNoteText = !activityStore.IsSavedActivity && currentActivity.IsNonCustomActivity;
            // Set again from the plain count. Every item in SelectedSpeakers is flagged selected,
            // so this matches what the setter computed. Setting NextButtonState already refreshes
            // the hint, so the next line produces the same text.
            NextButtonState = SelectedSpeakers.Count > 0 ? GuidedFlowCommandState.Enabled : GuidedFlowCommandState.Disabled;
            NextButtonConditionText = ResolveNextButtonConditionText();
           // Outside the two audio categories the page acts as a non-speaker step and hides the
           // note section. Depending on which listen-to check the store reports, Previous or
           // Cancel becomes unavailable. The second pair of checks runs independently of the
           // first, so it can disable the other button as well.
           if ((activityStore.ActivityType != ActivityType.AudioCategory)&&(activityStore.ActivityType!= ActivityType.AudioAndVideoCategory))
            {
                IsNonSpeakerActivity = true;
                IsNoteSectionVisible = false;
                if (activityStore.isListenToNonSonosActivity())
                {
                    PreviousButtonState = GuidedFlowCommandState.Unavailable;
                }
                else if (activityStore.isListenToNonSonosCustomActivity())
                {
                    CancelButtonState = GuidedFlowCommandState.Unavailable;
                }

                if (activityStore.isListenToNonSpeakerActivity(currentSelectedDeviceCapability))
                {
                    PreviousButtonState = GuidedFlowCommandState.Unavailable;
                }
                else if (activityStore.isListenToNonSpeakerCustomActivity(currentSelectedDeviceCapability))
                {
                    CancelButtonState = GuidedFlowCommandState.Unavailable;
                }
            }
            else
            {
                IsNoteSectionVisible = true;
            }
            // Subscribed on every activation; Deactivated removes both handlers on either of its
            // branches.
            HookRemoteEvents();
        }

        /// <summary>
        /// Audio categories go through UnHookRemoteEvents, which also cancels all deferred actions;
        /// other activities only remove the two handlers.
        /// </summary>
        protected override void Deactivated()
        {
           if (activityStore.ActivityType == ActivityType.AudioCategory || activityStore.ActivityType == ActivityType.AudioAndVideoCategory)
            {
                UnHookRemoteEvents();
            }
            else
            {
                RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
                RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
            }
            base.Deactivated();
        }

        /// <summary>
        /// Runs when task state changes. It caches the store, the activity and the capability that
        /// the rest of the class reads, then fills the texts, which depend on all three.
        /// </summary>
        protected override void StateListChanged()
        {
            activityStore = State.Task.GetState<ActivityStore>("temp/activityStore");
            currentActivity = activityStore.GetActivity();
            isNavigatedFromChangeActivity = activityStore.IsSavedActivity;
            currentSelectedDeviceCapability = activityStore.GetCurrentSpeakerDeviceCapability();
            SetText();
        }

        /// <summary>
        /// Chooses the instruction and Next button texts by activity category. For non-audio
        /// activities the non-speaker checks run after the isListenToNonSonos ones, so when both
        /// match the later assignment wins. When none match, NextButtonText keeps whatever value it
        /// held before.
        /// </summary>
        private void SetText()
        {
            if ((activityStore.ActivityType != ActivityType.AudioCategory)&&(activityStore.ActivityType !=ActivityType.AudioAndVideoCategory))
            {
                InstructionText = Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.InstructionTextNonSpeaker;

                if (activityStore.isListenToNonSonosActivity())
                {
                    NextButtonText = Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.OKText;
                }
                else if (activityStore.isListenToNonSonosCustomActivity())
                {
                    NextButtonText = Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.NextText;
                }

                if (activityStore.isListenToNonSpeakerActivity(currentSelectedDeviceCapability))
                {
                    NextButtonText = Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.OKText;
                }
                else if (activityStore.isListenToNonSpeakerCustomActivity(currentSelectedDeviceCapability))
                {
                    NextButtonText = Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.NextText;
                }


                if (currentSelectedDeviceCapability == DeviceCapabilityType.HEOS)
                {
                    // The resource keys are the enum name plus a suffix, so HEOS reads
                    // "HEOSGroupingInfoNav" and "HEOSGroupingInfo". Other
                    // capabilities leave the popup texts unset.
                    String enumValue = Enum.GetName(typeof(DeviceCapabilityType), currentSelectedDeviceCapability);
                    EnableGroupingNotificationPopupHeader = Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.EnableGroupingNotification;
                    EnableGroupingNotificationLinkText = Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.ResourceManager.GetString(enumValue + GroupingInfoNav);
                    EnableGroupingNotificationContentText = Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.ResourceManager.GetString(enumValue + GroupingInfo);
                }
            }
            else
            {
                // Audio categories put the activity name into the instruction text and always use
                // the Next text.
                InstructionText = String.Format(Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.InstructionText, currentActivity.Name);
                NextButtonText = Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.NextText;
            }
        }

        /// <summary>
        /// Only ever shows the slider; nothing in this class hides it again once shown.
        /// </summary>
        public void SpeakerSelectionChanged(Speaker speaker)
        {
            speaker.IsSliderVisible = true;
        }

        public void UpdateSliderVisibility()
        {
            // A null or empty selection leaves every slider as it is.
            if (SelectedSpeakers != null && SelectedSpeakers.Count > 0)
            {
                foreach (Speaker SelectSpeaker in SelectedSpeakers)
                {
                    SpeakerSelectionChanged(SelectSpeaker);
                }
            }
        }

        /// <summary>
        /// Finds the first available speaker with the given device id and sets its default volume,
        /// clamping negative levels to 0. A level of -3 becomes 0.0 and 35 becomes 35.0. No match,
        /// or an empty list, changes nothing.
        /// </summary>
        public void UpdateSpeakerDefaultVolume(long deviceId, int volumeLevel)
        {
            if (AvailableSpeakers != null && AvailableSpeakers.Count > 0)
            {
                Speaker speaker = AvailableSpeakers.Where(q => q.DeviceObj.DeviceId == deviceId).FirstOrDefault();
                if (speaker != null)
                {
                    speaker.DefaultVolume = volumeLevel < 0 ? 0 : Convert.ToDouble(volumeLevel);
                    // Only unsaved activities take the device volume as the current volume; a
                    // saved activity keeps the volume restored from the store.
                    if (activityStore != null && !activityStore.IsSavedActivity)
                    {
                        speaker.Volume = speaker.DefaultVolume;
                    }
                }
            }
        }

        public void SpeakerVolumeUpdated(Speaker speaker)
        {
        }

        /// <summary>
        /// Gets the speakers and selects them if they are already in the activity store
        /// </summary>
        private void PopulateSpeakers()
        {
            // Reloads the store, then scans its selected device ids. Each id is expected to
            // resolve to a device, because device.Manufacturer is read without a check.
            activityStore = State.Task.GetState<ActivityStore>("temp/activityStore");
            foreach (long id in activityStore.SelectedDevicesInActivity)
            {
                Device device = GlobalState.Account.GetDeviceById(id);
                if (supportedSpeakers.Contains(device.Manufacturer.ToLower()))
                {
                    mainSpeakerDevice = device;
                }
            }

            AvailableSpeakers.Clear();
            // Empties the old collection for any view still bound to it, then swaps in a fresh one
            // sorted by device name. That sort replaces the display order GetSpeakers applied.
            AvailableSpeakers = GetSpeakers().OrderBy(q => q.DeviceObj.Name).ToObservableCollection();

            if (activityStore.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability] != null ||
                activityStore.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability].Count >= 1)
            {
                // Each available speaker with a stored match by device id is marked selected, gets
                // its stored volume back and shows its slider. Unmatched speakers keep the
                // defaults GetSpeakers gave them.
                var activitySpeaker = activityStore.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability];
                foreach (var speaker in AvailableSpeakers)
                {

                    Speaker matchedSpeaker =
                        activitySpeaker.Where(x => x.DeviceObj.DeviceId == speaker.DeviceObj.DeviceId).FirstOrDefault();
                    if (matchedSpeaker != null)
                    {
                        speaker.IsSelected = true;
                        speaker.Volume = matchedSpeaker.Volume;
                        SpeakerSelectionChanged(speaker); 
                    }
                }
            }
            isNavigatedFromChangeActivity = false;
            // Starts or reuses the metadata fetch that supplies default volumes. The speakers must
            // already exist, since results are matched against AvailableSpeakers.
            GetAllMetaData();
        }
        /// <summary>
        /// Runs once per metadata request. It hides the busy indicator shown before the request and
        /// removes itself so repeated requests do not stack handlers. Only a 200 code with a
        /// non-empty MusicMeta list is stored on the activity store and applied to the speakers;
        /// any other outcome is only logged.
        /// </summary>
        void HBusCommunicator_OnGetAllMetadataCompleted(object sender, JsonPostResponseEventArgs<GetAllMetaDataResult> e)
        {
            // Cleared whatever the outcome, so after a failure RemoteConnectedAction, which checks
            // only this flag, will not request again until the flag is set elsewhere.
            GlobalState.IsGetAllMetaDataRequestRequired = false;
            ClientSideLogger.Log(TargetOperation.View,
                UserEventType.Navigation,
                TargetType.Task,
                SubType.Leave,
                new NameValuePair { Name = "comment", Value = "AddActivitySpeakerSelectorUserControlModel: - HBusCommunicator_OnGetAllMetadataCompleted" });

            UIStateHelper.HideBusy();
            HBusCommunicator.OnGetAllMetadataCompleted -= HBusCommunicator_OnGetAllMetadataCompleted;
            if (e.ErrorCode == 200)
            {
                if (e.Data != null && e.Data.MusicMeta != null && e.Data.MusicMeta.Count > 0)
                {
                    activityStore.MetaDataResult = e.Data;
                    PopulateSpeakersMetaData();
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.View, UserEventType.Navigation, TargetType.Task, SubType.Leave,
                            new NameValuePair { Name = "MetaData : ", Value = e.Data != null && e.Data.MusicMeta != null ? e.Data.MusicMeta.ToString() : string.Empty });
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.View, UserEventType.Navigation, TargetType.Task, SubType.Leave,
                        new NameValuePair { Name = "Error Getting MetaData", Value = e.ErrorCode.ToString() });
            }
        }

        /// <summary>
        /// Applies the stored metadata. Each MusicMeta entry is read as a JSON object, and only
        /// entries holding both deviceId and volumeLevel update a speaker. The id is read as a
        /// string and parsed; text that fails to parse leaves 0. For example deviceId "42" with
        /// volumeLevel 25 sets the default volume of speaker 42 to 25.
        /// </summary>
        private void PopulateSpeakersMetaData()
        {
            var meta = activityStore.MetaDataResult;

            if (meta != null && meta.MusicMeta != null && meta.MusicMeta.Count > 0)
            {
                foreach (var device in meta.MusicMeta)
                {
                    JObject obj = (JObject)device;
                    JToken deviceId, volumeLevel;
                    if (obj.TryGetValue("deviceId", out deviceId) && obj.TryGetValue("volumeLevel", out volumeLevel))
                    {
                        long deviceIdVal = 0;
                        long.TryParse(deviceId.Value<String>(), out deviceIdVal);
                        int volumeLevelVal = volumeLevel.Value<int>();
                        UpdateSpeakerDefaultVolume(deviceIdVal, volumeLevelVal);
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether to fetch fresh metadata. A fetch is attempted only when the store
        /// exists, a unit is active and is not the wrong remote, and either the global flag asks
        /// for one or nothing is cached. In every other case the cached result, if any, is applied
        /// directly at the end.
        /// </summary>
        private void GetAllMetaData()
        {
            if (activityStore != null)
            {
                if (GlobalState.IsGetAllMetaDataRequestRequired || activityStore.MetaDataResult == null)
                {
                    if (RemoteCommunicator.ActiveUnit != null)
                    {
                        if (!GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
                        {
                            UIStateHelper.ShowBusy();
                            // When the account needs syncing or the flow is guided, and the global
                            // flag is also set, a hub sync runs first. Its completion handler then
                            // issues the metadata request, so this method returns without one.
                            if (GlobalState.Account.SyncRequired || GetStateValue<bool>(StateType.TaskState, "/martiniWeb/isGuided"))
                            {
                                if (GlobalState.IsGetAllMetaDataRequestRequired)
                                {
                                    HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.WifiLinked);
                                    HBusCommunicator.OnInitiateHubSyncCompleted += hbusCommunicator_OnInitiateHubSyncCompleted;
                                    HBusCommunicator.InitiateHubSync();
                                    return;
                                }
                            }
                            // Picks the target by starting from the main speaker device and taking
                            // each device in GlobalState.Devices that has the current capability
                            // and a non-IR transport, so the last such device wins. With A on IR
                            // and B and C not on IR, all three having the capability, C is used.
                            Device deviceId = mainSpeakerDevice;
                            foreach (Device device in GlobalState.Devices)
                            {
                                if (device.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == currentSelectedDeviceCapability))
                                {
                                    if (device.Transport != (int)TransportType.IR)
                                    {
                                        deviceId = device;
                                    }
                                }
                            }

                            // No request goes to an IR target; with no non-IR target the busy
                            // indicator shown above is hidden and no request is sent.
                            if (deviceId != null && deviceId.Transport != (int)TransportType.IR)
                            {
                                ClientSideLogger.Log(TargetOperation.View, UserEventType.Navigation, TargetType.Task, SubType.Save,
                                      new NameValuePair { Name = "comment", Value = "AddActivitySpeakerSelectorUserControlModel: - GetAllMetaData" },
                                      new NameValuePair { Name = "log", Value = "DeviceId : " + deviceId.DeviceId + " , isAll:true", IsPiiData = true });
                                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.WifiLinked);
                                // Subscribed just before the request; the handler removes itself
                                // when it runs.
                                HBusCommunicator.OnGetAllMetadataCompleted += new EventHandler<JsonPostResponseEventArgs<GetAllMetaDataResult>>(HBusCommunicator_OnGetAllMetadataCompleted);
                                HBusCommunicator.GetAllMetadata(deviceId.DeviceId, true);
                            }
                            else
                            {
                                UIStateHelper.HideBusy();
                            }
                            return;
                        }
                    }
                }
            }
            PopulateSpeakersMetaData();
        }
        /// <summary>
        /// Continues GetAllMetaData after the hub sync. It repeats the same target selection,
        /// removes itself and hides the busy indicator. A non-200 result is logged and ends the
        /// chain without fetching metadata. Otherwise a non-IR target gets a new busy indicator and
        /// a metadata request.
        /// </summary>
        private void hbusCommunicator_OnInitiateHubSyncCompleted(object sender, JsonAbstractPostResponseEventArgs e)
        {
            Device deviceId = mainSpeakerDevice; foreach (Device device in GlobalState.Devices)
            {
                if (device.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == currentSelectedDeviceCapability))
                {
                    if (device.Transport != (int)TransportType.IR)
                    {
                        deviceId = device;
                    }
                }
            }
            ClientSideLogger.Log(TargetOperation.Sync,
                 UserEventType.Navigation,
                 TargetType.Device,
                 SubType.Leave,
                 new NameValuePair { Name = "comment", Value = "AddActivitySpeakerSelectorUserControlModel:OnInitiateHubSyncCompleted" });

            HBusCommunicator.OnInitiateHubSyncCompleted -= hbusCommunicator_OnInitiateHubSyncCompleted;
            UIStateHelper.HideBusy();
            if (e.ErrorCode != 200)
            {
                ClientSideLogger.Log(TargetOperation.SyncFailure,
                     UserEventType.Navigation,
                     TargetType.Device,
                     SubType.Leave,
                     new NameValuePair { Name = "comment", Value = "AddActivitySpeakerSelectorUserControlModel:OnHubSyncFailed" },
                     new NameValuePair { Name = "Error", Value = e.ErrorCode.ToString() });
                UIStateHelper.HideBusy();
                return;
            }
            if (deviceId != null && deviceId.Transport != (int)TransportType.IR)
            {
                ClientSideLogger.Log(TargetOperation.View, UserEventType.Navigation, TargetType.Task, SubType.Save,
                           new NameValuePair { Name = "comment", Value = "AddActivitySpeakerSelectorUserControlModel: - hbusCommunicator_OnInitiateHubSyncCompleted" },
                           new NameValuePair { Name = "log", Value = "DeviceId : " + deviceId.DeviceId + " , isAll:true", IsPiiData = true });
                UIStateHelper.ShowBusy();
                HBusCommunicator.IsRFHotMode = !GlobalState.Product.HasCapability(SupportedCapability.WifiLinked);
                HBusCommunicator.OnGetAllMetadataCompleted += new EventHandler<JsonPostResponseEventArgs<GetAllMetaDataResult>>(HBusCommunicator_OnGetAllMetadataCompleted);
                HBusCommunicator.GetAllMetadata(deviceId.DeviceId, true);
            }
        }

        /// <summary>
        /// Converts the valid devices to Speakers
        /// </summary>
        private ObservableCollection<Speaker> GetSpeakers()
        {
            // Builds one unselected speaker, slider hidden, per valid device with the current
            // capability, in the order DeviceTypeDisplayOrder returns. Products with home
            // automation draw only from entertainment devices; others draw from all account
            // devices.
            var speakers = new ObservableCollection<Speaker>();
            var devices =
                Web.Library.Providers.DeviceTypeDisplayOrder.Order(
                GlobalState.ProductSupportsHomeAutomation ? GetValidDevices(GlobalState.EntertainmentDevices) : GetValidDevices(GlobalState.Account.Devices)).ToList();

            // Yields an empty collection when the store reports the product does not support this
            // capability, or when no valid device has it.
            if (activityStore.ProductSupportsCurrentActivityType(currentSelectedDeviceCapability) && devices != null && devices.Count > 0 && devices.Any(x =>
                    x.DeviceCapabilitiesWithPriority.Any(
                        y => y.DeviceCapability == currentSelectedDeviceCapability)))
            {
                foreach (var device in devices.Where(x => x.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == currentSelectedDeviceCapability)).ToList())
                {
                    var speaker = new Speaker();
                    speaker.DeviceObj = device;
                    speaker.IsSelected = false;
                    speaker.IsSliderVisible = false;
                    // Audio categories start each speaker at volume 40; other activities use -1.
                    speaker.Volume = activityStore.ActivityType == ActivityType.AudioCategory || activityStore.ActivityType == ActivityType.AudioAndVideoCategory ? 40 : -1;
                    speakers.Add(speaker);
                }
            }
            return speakers;
        }

        /// <summary>
        /// Returns a new collection holding devices whose state is neither Unknown nor Archived.
        /// When content sharing is supported, devices of type Tablet or TabletOrSlate are also left
        /// out.
        /// </summary>
        private ObservableCollection<Device> GetValidDevices(ObservableCollection<Device> devices)
        {
            ObservableCollection<Device> validDevices = new ObservableCollection<Device>();

            foreach (Device device in devices)
            {
                if (!GlobalState.IsHCCapabilitySupported(SupportedCapability.ContentSharing) || (device.DeviceType != DeviceType.Tablet &&
                    device.DeviceType != DeviceType.TabletOrSlate))
                {
                    if (device.State != (int)Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceState.Unknown &&
                    device.State != (int)Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceState.Archived)
                    {
                        validDevices.Add(device);
                    }
                }
            }

            return validDevices;
        }

        private string m_FaqActivityTitle;
        public string FaqActivityTitle
        {
            get { return m_FaqActivityTitle; }
            set
            {
                m_FaqActivityTitle = value;
                RaisePropertyChanged("FaqActivityTitle");
            }
        }

        /// <summary>
        /// Runs from the SelectedSpeakers setter. Setting NextButtonState already recomputes the
        /// hint, so the next line yields the same text. The grouping notice check comes last, after
        /// the button state is current.
        /// </summary>
        private void OnSelectedSpeakersChanged()
        {
            NextButtonState = DoesSelectedSpeakersMeetActivityRequirments() ? GuidedFlowCommandState.Enabled : GuidedFlowCommandState.Disabled;
            NextButtonConditionText = ResolveNextButtonConditionText();
            DisplayEnableGroupingPopup();
        }

        /// <summary>
        /// Opens the grouping notice at most once per instance for HEOS, because the flag
        /// set below is never reset here. All of these must hold: the activity has a display role
        /// or a selected device with DisplayControl, the activity is not an audio category, and the
        /// selection mixes speakers that have GroupCoordinator or MediaTransport with at least one
        /// that has neither.
        /// </summary>
        public void DisplayEnableGroupingPopup()
        {
            // Checks the activity's role types only, not its devices.
            bool isWIFIDevicePresent = currentActivity.Roles.Any(x => x is DisplayActivityRole);

            // Looks up the store's selected device ids among GlobalState.Devices and is true when
            // any of them has DisplayControl; ids with no matching device are skipped.
            bool isTVDeviceAgregatePresent = GlobalState.Devices.Where(x => activityStore.SelectedDevicesInActivity.Contains(x.DeviceId)).Any(y => y.DeviceCapabilitiesWithPriority.Any(cap => cap.DeviceCapability == DeviceCapabilityType.DisplayControl));

            if (((isWIFIDevicePresent || isTVDeviceAgregatePresent) && activityStore != null)
                && activityStore.ActivityType != ActivityType.AudioCategory && activityStore.ActivityType !=ActivityType.AudioAndVideoCategory)
            {
                if (currentSelectedDeviceCapability == DeviceCapabilityType.HEOS
                    && !DisplaySpeakerGroupingPopup[DeviceCapabilityType.HEOS]
                    && SelectedSpeakers != null)
                {
                    //IR Speaker does not have GroupCoordinator/MediaControl Capability. Show the popup only if IR speaker is not selected.
                    if (SelectedSpeakers.Any(y => y.DeviceObj.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.GroupCoordinator ||
                                                        x.DeviceCapability == DeviceCapabilityType.MediaTransport)) && (isWIFIDevicePresent || isTVDeviceAgregatePresent))
                    {
                        if (SelectedSpeakers.Where(y => !y.DeviceObj.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == DeviceCapabilityType.GroupCoordinator ||
                                                        x.DeviceCapability == DeviceCapabilityType.MediaTransport)).FirstOrDefault() != null)
                        {
                            DisplaySpeakerGroupingPopup[DeviceCapabilityType.HEOS] = true;
                            IsEnableGroupingNotificationPopupOpen = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when at least one entry in SelectedSpeakers is flagged selected; an empty list
        /// gives false. The list must not be null, because LINQ Any throws on a null source.
        /// </summary>
        public bool DoesSelectedSpeakersMeetActivityRequirments()
        {
            if (!SelectedSpeakers.Any(Speaker => Speaker.IsSelected))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns no hint while Next is enabled. Otherwise a selection with no flagged speaker
        /// gives the any-speaker hint. Failing that, the store's first unsatisfied role is
        /// formatted into the key template, so a role named R reads key
        /// NextButtonConditionTextForMissingR. ResourceManager.GetString returns null for an absent
        /// key, which hides the hint.
        /// </summary>
        protected string ResolveNextButtonConditionText()
        {
            if (NextButtonState == GuidedFlowCommandState.Enabled)
            {
                return string.Empty;
            }

            if (!SelectedSpeakers.Any(Speaker => Speaker.IsSelected))
            {
                return Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.NextButtonConditionTextForMissingAnySpeaker;
            }

            ActivityRole firstUnSatisfiedRole = activityStore.GetFirstUnSatisfiedRole();

            if (firstUnSatisfiedRole != ActivityRole.None)
            {
                return Tasks_Activity_Setup_AddActivitySpeakerSelectorUserControl.ResourceManager.GetString
                    (string.Format(m_NextButtonTipFormatTemplate, firstUnSatisfiedRole));
            }

            return string.Empty;
        }

        private void setShowHomeControlInstructionText()
        {
            if (activityStore != null)
            {
                if (activityStore.ActivityType == ActivityType.AudioCategory || activityStore.ActivityType == ActivityType.AudioAndVideoCategory)
                {
                    ShowHomeControlInstructionText = false;
                }
                else
                {
                    ShowHomeControlInstructionText = false;
                }
            }
            else
            {
                ShowHomeControlInstructionText = false;
            }
        }

        /// <summary>
        /// Replaces the store's list for the current capability with only the speakers still
        /// flagged selected, then signals Next. Previous and Cancel leave the store untouched.
        /// </summary>
        public void Next()
        {
            activityStore.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability] = SelectedSpeakers.Where(Speaker => Speaker.IsSelected).ToList();
            RaiseOperationComplete(new Library.Common.EventArgs<string>("Next"));
        }

        public void Previous()
        {
            RaiseOperationComplete(new Library.Common.EventArgs<string>("Previous"));
        }

        public void Cancel()
        {
            RaiseOperationComplete(new Library.Common.EventArgs<string>("Cancel"));
        }

        private GuidedFlowCommandState m_NextButtonState = GuidedFlowCommandState.Disabled;
        /// <summary>
        /// The field is assigned before the hint is recomputed because
        /// ResolveNextButtonConditionText reads NextButtonState; in the other order the hint would
        /// reflect the old state.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return m_NextButtonState;
            }
            set
            {
                m_NextButtonState = value;
                NextButtonConditionText = ResolveNextButtonConditionText();
                RaisePropertyChanged("NextButtonState");
            }
        }

        public GuidedFlowCommandState m_PreviousButtonState;
        public GuidedFlowCommandState PreviousButtonState
        {
            get
            {
                return m_PreviousButtonState;
            }
            set
            {
                m_PreviousButtonState = value;
                RaisePropertyChanged("PreviousButtonState");
            }
        }

        public GuidedFlowCommandState m_CancelButtonState;
        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return m_CancelButtonState;
            }
            set
            {
                m_CancelButtonState = value;
                RaisePropertyChanged("CancelButtonState");
            }
        }

        /// <summary>
        /// Raised through RaiseOperationComplete with Next, Previous or Cancel.
        /// </summary>
        public event EventHandler<Library.Common.EventArgs<string>> OperationComplete;

        private void HookRemoteEvents()
        {
            RemoteCommunicator.UnitInitialized += RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged += RemoteCommunicator_UnitUnPlugged;
        }
        /// <summary>
        /// Cancels all deferred actions before removing the two remote handlers; Deactivated calls
        /// this only for audio categories.
        /// </summary>
        private void UnHookRemoteEvents()
        {
            DeferredExecutionManager.CancelAllDeferredActions();
            RemoteCommunicator.UnitInitialized -= RemoteCommunicator_UnitInitialized;
            RemoteCommunicator.UnitUnPlugged -= RemoteCommunicator_UnitUnPlugged;
        }
        private void RemoteCommunicator_UnitUnPlugged(object sender, EventArgs e)
        {
            NoRemoteConnectedAction();
        }
        private void NoRemoteConnectedAction()
        {
            setShowHomeControlInstructionText();
        }
        /// <summary>
        /// On a newly connected unit, metadata is fetched again only when the global flag asks for
        /// it, the store is loaded and there are speakers to apply it to.
        /// </summary>
        private void RemoteConnectedAction()
        {
            if (activityStore != null && GlobalState.IsGetAllMetaDataRequestRequired &&
                AvailableSpeakers != null &&
                AvailableSpeakers.Count > 0)
            {
                GetAllMetaData();
            }
            setShowHomeControlInstructionText();
        }
        /// <summary>
        /// Only closes the notice; the HEOS flag stays set, so this instance will not open it
        /// again.
        /// </summary>
        public void HandleEnableGroupingNotificationClick()
        {
            IsEnableGroupingNotificationPopupOpen = false;
        }
        /// <summary>
        /// A unit reported as the wrong remote takes the same path as no remote at all; any other
        /// unit takes the connected path.
        /// </summary>
        private void RemoteCommunicator_UnitInitialized(object sender, RemotePluggedEventArgs e)
        {
            if (GlobalState.IsWrongRemotePlugged(RemoteCommunicator.ActiveUnit))
            {
                NoRemoteConnectedAction();
                return;
            }
            RemoteConnectedAction();
        }
        /// <summary>
        /// Copies the event to a local first, so a handler removed between the null check and the
        /// call cannot cause a null invocation.
        /// </summary>
        private void RaiseOperationComplete(Library.Common.EventArgs<string> e)
        {
            EventHandler<Library.Common.EventArgs<string>> handler = OperationComplete;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
