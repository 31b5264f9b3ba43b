/*
 * Drives the zone-selection step of an activity setup flow. It reads the shared ActivityStore from
 * task state, offers the main-zone device and its child devices as zones, and writes the chosen
 * zone ids back into that store. StateListChanged is the entry point: it rebuilds the zone list
 * through PopulateZones, fills the display texts and then assigns SelectedZones, whose setter
 * stores the ids and recomputes whether Next is enabled. Each new NextButtonState re-resolves the
 * hint text, and a non-blank hint turns on its visibility flag. Next, Previous and Cancel only
 * report the chosen command through OperationComplete.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Calbelia.Harmony.Web.Library.Models;
    public class AddActivityZoneSelectorUserControlModel : ViewModel, IGuidableViewModel
    {
        /// <summary>
        /// The constructor fills this from the task service locator. When Ninject builds the
        /// object, property injection runs after construction and can replace that value.
        /// </summary>
        [Ninject.Core.Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        /// <summary>
        /// Starts with an empty handler, so it can be invoked without a null check.
        /// </summary>
        public event EventHandler<EventArgs<ObservableCollection<Device>>> RecommendedDevicesChanged = (e, s) => { };

        private WebClient faqClient;

        /// <summary>
        /// These three are set from StateListChanged and PopulateZones. OnSelectedZonesChanged and
        /// the Next-state checks dereference activityStore, so StateListChanged must run before
        /// SelectedZones is assigned.
        /// </summary>
        private Library.Models.Activity.ActivityStore activityStore;
        private Calbelia.Harmony.Web.Data.Web.Activity currentActivity;
        private Calbelia.Harmony.Web.Data.Web.Device mainZoneDevice;

        public AddActivityZoneSelectorUserControlModel()
        {
            this.ManufacturerCache = TaskServiceLocator.Get<WebManufacturerCache>();
        }

        private ObservableCollection<Zone> m_AvailableZones = new ObservableCollection<Zone>();
        /// <summary>
        /// PopulateZones clears and refills this same collection instead of replacing it, so that
        /// path raises collection notifications, not this property's change notification.
        /// </summary>
        public ObservableCollection<Zone> AvailableZones
        {
            get { return m_AvailableZones; }
            private set
            {
                this.m_AvailableZones = value;
                RaisePropertyChanged("AvailableZones");
            }
        }

        private ObservableCollection<Zone> GetAvailableZones()
        {
            return new ObservableCollection<Zone>();
        }

        private List<Zone> m_SelectedZones = new List<Zone>();
        /// <summary>
        /// The setter compares references, so assigning the same list object does nothing. A new
        /// list, even one with equal contents, writes the store and recomputes the Next state
        /// through OnSelectedZonesChanged before notifying.
        /// </summary>
        public List<Zone> SelectedZones
        {
            get
            {
                return this.m_SelectedZones;
            }
            set
            {
                if (this.m_SelectedZones != value)
                {
                    this.m_SelectedZones = value;
                    this.OnSelectedZonesChanged();
                    RaisePropertyChanged("SelectedZones");
                }
            }
        }

        private ObservableCollection<string> m_FAQUrls = new ObservableCollection<string>();

        public ObservableCollection<string> FAQUrls
        {
            get { return m_FAQUrls; }
            set { m_FAQUrls = value; RaisePropertyChanged("FAQUrls"); }
        }

        /// <summary>
        /// Computed on every read from the current FAQUrls count.
        /// </summary>
        public bool HasDevicesWithFaq
        {
            get
            {
                return FAQUrls.Count > 0 ? true : false;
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
                    // A null or whitespace hint hides the hint text, as with the empty string
                    // returned while Next is enabled.
                    ShowNextButtonConditionText = !String.IsNullOrWhiteSpace(m_NextButtonConditionText) ? true : false;
                }
            }
        }

        private string m_IconImagePath;
        public string IconImagePath
        {
            get
            {
                return m_IconImagePath;
            }
            set
            {
                m_IconImagePath = value;
            }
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
        /// The {0} slot receives the unsatisfied ActivityRole, formatted by its enum name, to build
        /// a resource key in ResolveNextButtonConditionText.
        /// </summary>
        protected string m_NextButtonTipFormatTemplate = "NextButtonConditionTextForMissing{0}";

        protected override void StateListChanged()
        {
            // Re-read on each state change, so the view model follows whichever store object the
            // task currently holds under this key.
            this.activityStore = this.State.Task.GetState<ActivityStore>("temp/activityStore");

            this.currentActivity = this.activityStore.GetActivity();

            // Clearing in place before PopulateZones matters. PopulateZones skips its rebuild
            // while SelectedZones still holds a zone from the main zone's group, so stale
            // selections from an earlier pass would otherwise keep the old list.
            if (!this.activityStore.SelectedZonesInActivity.Any())
            {
                this.SelectedZones.Clear();
            }

            this.PopulateZones();
            this.IconImagePath = string.Format(Tasks_Activity_Setup_AddActivityZoneSelectorUserControl.ImagePath, GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            this.InstructionText = string.Format(Tasks_Activity_Setup_AddActivityZoneSelectorUserControl.InstructionText, this.currentActivity.Name);
            // Derives the selection from each zone's IsIncluded flag, which PopulateZones set from
            // the store. ToList always yields a new list, so the setter always fires here. The
            // select-all entry with DeviceId 0 may be included, and OnSelectedZonesChanged drops
            // it before writing back.
            this.SelectedZones = this.AvailableZones.Where(zone => zone.IsIncluded).ToList();
            this.NoteText = String.Format(Tasks_Activity_Setup_AddActivityZoneSelectorUserControl.NoteText, this.currentActivity.Name);
            // The note is shown only for an activity that is not yet saved and is non-custom.
            this.ShowNoteText = (!this.activityStore.IsSavedActivity && this.currentActivity.IsNonCustomActivity) ? true : false;
            // This repeats the state set by OnSelectedZonesChanged: Next needs an included zone and
            // the activity's roles covered.
            this.NextButtonState = this.DoesSelectedZonesMeetActivityRequirments() ? GuidedFlowCommandState.Enabled : GuidedFlowCommandState.Disabled;
            this.NextButtonConditionText = this.ResolveNextButtonConditionText();
        }

        /// <summary>
        /// The main-zone device is the last selected device that has a MainZone capability and no
        /// parent (ParentDeviceId null or 0). The rebuilt list holds a select-all entry with
        /// DeviceId 0, then the main device, then every device whose ParentDeviceId is the main
        /// device's id. With no main-zone device the list ends empty.
        /// </summary>
        private void PopulateZones()
        {
            ObservableCollection<Zone> m_AvailableZones = new ObservableCollection<Zone>();
            activityStore = this.State.Task.GetState<ActivityStore>("temp/activityStore");
            // Reset so a main zone found in an earlier call does not survive when the current
            // selection has none.
            mainZoneDevice = null;

            foreach (long selectedDevice in activityStore.SelectedDevicesInActivity)
            {
                Device device = GlobalState.Account.GetDeviceById(selectedDevice);

                if (device.DeviceCapabilitiesWithPriority.Any(priority => priority.DeviceCapability == DeviceCapabilityType.MainZone))
                {
                    if (device.ParentDeviceId != null && device.ParentDeviceId != 0)
                    {
                        continue;
                    }

                    mainZoneDevice = device;
                }
            }

            // If the main device or any of its children is already in SelectedZones, the existing
            // list and its Zone objects are kept as they are.
            if (mainZoneDevice != null && GlobalState.Devices.ToList().Where(device => (device.ParentDeviceId == mainZoneDevice.DeviceId || device.DeviceId == mainZoneDevice.DeviceId))
                .Any(device => SelectedZones.Any(zone => zone.DeviceId == device.DeviceId)))
            {
                return;
            }

            this.m_AvailableZones.Clear();

            if (mainZoneDevice != null)
            {
                // Select-all is included only when the stored zone ids, sorted, equal exactly the
                // sorted ids of the main device and its children. For main 10 with children 11 and
                // 12, stored [12,10,11] gives true, while [10,11] or [10,11,12,20] gives false.
                this.m_AvailableZones.Add(new Zone { Name = Tasks_Activity_Setup_AddActivityZoneSelectorUserControl.SelectAllZones, DeviceId = 0, IsIncluded = activityStore.SelectedZonesInActivity.OrderBy(t => t).SequenceEqual(GlobalState.Devices.ToList().Where(device => device.DeviceId == mainZoneDevice.DeviceId || device.ParentDeviceId == mainZoneDevice.DeviceId).Select(d => d.DeviceId).OrderBy(t => t)) });
                this.m_AvailableZones.Add(new Zone { Name = mainZoneDevice.Name, DeviceId = mainZoneDevice.DeviceId, IsIncluded = this.activityStore.SelectedZonesInActivity.Contains(mainZoneDevice.DeviceId) });

                GlobalState.Devices.ToList().ForEach(device =>
                {
                    if (device.ParentDeviceId == mainZoneDevice.DeviceId)
                    {
                        this.m_AvailableZones.Add(new Zone { Name = device.Name, DeviceId = device.DeviceId, IsIncluded = this.activityStore.SelectedZonesInActivity.Contains(device.DeviceId) });
                    }
                });
            }
        }

        private string m_FaqActivityTitle;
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

        /// <summary>
        /// The store receives only real device ids: the select-all entry's DeviceId 0 is filtered
        /// out. The store is written before the requirement check, which asks the store about its
        /// devices.
        /// </summary>
        private void OnSelectedZonesChanged()
        {
            this.activityStore.SelectedZonesInActivity = this.SelectedZones.Where(zone => zone.DeviceId != 0).Select(zone => zone.DeviceId).ToList();
            NextButtonState = this.DoesSelectedZonesMeetActivityRequirments() ? GuidedFlowCommandState.Enabled : GuidedFlowCommandState.Disabled;
            this.NextButtonConditionText = this.ResolveNextButtonConditionText();
        }

        /// <summary>
        /// Requires at least one zone in SelectedZones with IsIncluded set; an empty selection
        /// fails here. Otherwise the result is whatever the store reports for its device
        /// requirements.
        /// </summary>
        public bool DoesSelectedZonesMeetActivityRequirments()   
        {
            if (!this.SelectedZones.Any(zone => zone.IsIncluded))
            {
                return false;
            }

            if (!this.activityStore.DevicesMeetActivityRequirements())
            {
                return false;
            }

            return true;
        }  

        /// <summary>
        /// Reads NextButtonState, so it gives a correct hint only after that state is set. When
        /// Next is disabled, a missing zone takes precedence over any missing role. Otherwise the
        /// first unsatisfied role is turned into a key, NextButtonConditionTextForMissing followed
        /// by the role name, and looked up in the control's resources.
        /// </summary>
        protected string ResolveNextButtonConditionText()
        {
            if (this.NextButtonState == GuidedFlowCommandState.Enabled)
            {
                return string.Empty;
            }

            if (!this.SelectedZones.Any(zone => zone.IsIncluded))
            {
                return Tasks_Activity_Setup_AddActivityZoneSelectorUserControl.NextButtonConditionTextForMissingAnyZone;
            }

            ActivityRole firstUnSatisfiedRole = this.activityStore.GetFirstUnSatisfiedRole();

            if (firstUnSatisfiedRole != ActivityRole.None)
            {
                string key = string.Format(m_NextButtonTipFormatTemplate, firstUnSatisfiedRole);

                // ResourceManager.GetString returns null for a key it does not hold; the
                // NextButtonConditionText setter treats null like blank and hides the hint.
                return Tasks_Activity_Setup_AddActivityZoneSelectorUserControl.ResourceManager.GetString(key);
            }

            // Reached when Next is disabled but the store reports no unsatisfied role, which
            // leaves the hint hidden.
            return string.Empty;
        }

        public void Next()
        {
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

        /// <summary>
        /// Next starts disabled until a state change or a selection computes otherwise.
        /// </summary>
        private GuidedFlowCommandState m_NextButtonState = GuidedFlowCommandState.Disabled;
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return this.m_NextButtonState;
            }
            set
            {
                // The field is assigned before the hint is resolved because
                // ResolveNextButtonConditionText reads this state.
                this.m_NextButtonState = value;
                this.NextButtonConditionText = this.ResolveNextButtonConditionText();
                RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// Previous and Cancel are always enabled; their setters discard any assigned value.
        /// </summary>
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

        private void RaiseOperationComplete(EventArgs<string> e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler<EventArgs<string>> tempHandler = OperationComplete;

            if (tempHandler != null)
            {
                tempHandler(this, e);
            }
        }
    }
}
