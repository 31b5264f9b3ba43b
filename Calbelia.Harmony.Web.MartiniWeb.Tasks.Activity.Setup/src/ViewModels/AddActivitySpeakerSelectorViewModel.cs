/*
 * Drives one guided-flow step where the user picks speakers for an activity and then moves on,
 * goes back or cancels. When the state list changes, the view model loads the shared ActivityStore
 * from interaction state, or from task state if interaction state has none. It then sets the
 * header, help and cancel texts from that store. Property changes from the speaker selector
 * control models are relayed as this view model's own notifications, so the button bindings
 * refresh. GuidedControl_OperationComplete maps "Cancel", "Previous" and "Next" to navigation
 * targets by activity type, and "Next" first calls SetActions to write volume enter actions and a
 * main speaker into the store. StateListChanged must have run before the text and navigation code,
 * and AddActivitySpeakerSelectorUserControlModel must be assigned before its button pass-throughs
 * or SetActions are used.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Models.Activity;
    using Calbelia.Harmony.Web.Library.Models.Device;
    using Calbelia.Harmony.Web.Library.WFM.Core.Views;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Exposes the bindable texts, dialog flags and button states for the speaker selection view,
    /// and turns guided-control results into navigation.
    /// </summary>
    public class AddActivitySpeakerSelectorViewModel : ViewModel
    {
        /// <summary>
        /// Holds the activity being built or edited. It is null until
        /// ReplaceActivityStoreFromInteractionState runs, and every later step reads and writes it.
        /// </summary>
        private ActivityStore m_ActivityStore;
        /// <summary>
        /// Backing field for the child control model whose button state changes are relayed and
        /// whose AvailableSpeakers feed SetActions.
        /// </summary>
        private AddActivitySpeakerSelectorUserControlModel addActivitySpeakerSelectorUserControlModel;
        private Calbelia.Harmony.Web.Data.Web.Activity m_SelectedActivity;
        public Calbelia.Harmony.Web.Data.Web.Activity SelectedActivity
        {
            get
            {
                return m_SelectedActivity;
            }
            set
            {
                m_SelectedActivity = value;
                this.RaisePropertyChanged("SelectedActivity");
            }
        }
        private List<Data.Web.Device> speakers = new List<Data.Web.Device>();
        private string m_HeaderText;
        private string m_HelpTextSource;
        /// <summary>
        /// BackButtonState is set to Enabled on each state change, then follows the child model's
        /// PreviousButtonState.
        /// </summary>
        private GuidedFlowCommandState m_BackButtonState;
        private string m_CancelConfirmationSubTitle1;
        /// <summary>
        /// Backing field for a second child control; only its NextButtonState changes are relayed.
        /// </summary>
        private IGuidableViewModel m_AddActivitySpeakerSelectorControl;
        private string devicePartiallySetupWarningControlSubTitle1;
        private bool isOpenCancelConfirmControlConfirmationDialog;
        private bool isOpenDevicePartiallySetupWarningControlConfirmationDialog;
        /// <summary>
        /// View size is kept as strings and fixed in Activated.
        /// </summary>
        private string m_ViewHeight;
        private string m_ViewWidth;

        #region INTERACTION INVOCATIONS

        public AddActivitySpeakerSelectorViewModel()
        {
        }

        #endregion

        #region STATE HANDLING OVERRIDES

        /// <summary>
        /// The store and texts are replaced before the base handler runs, so they are already
        /// current when base.StateListChanged executes.
        /// </summary>
        protected override void StateListChanged()
        {
            ReplaceActivityStoreFromInteractionState();

            base.StateListChanged();
        }

        protected override void Activated()
        {
            base.Activated();
            // This global key has a leading slash, unlike the "temp/activityStore" key used for
            // the store.
            this.SelectedActivity = GlobalState.GetValue<Calbelia.Harmony.Web.Data.Web.Activity>("/temp/selectedActivity");
            // Fixed size of 600 by 860. The setters raise change only when the value differs, so
            // later activations with the same size send no notification.
            this.ViewHeight = "600";
            this.ViewWidth = "860";
        }

        #endregion

        #region UI AND PERSISTENCE BINDINGS

        public AddActivitySpeakerSelectorUserControlModel AddActivitySpeakerSelectorUserControlModel
        {
            get
            {
                return addActivitySpeakerSelectorUserControlModel;
            }
            set
            {
                // The equality check keeps a repeated assignment from subscribing the handler
                // twice. Unsubscribing the old model stops it from driving this view model's
                // button states.
                if (addActivitySpeakerSelectorUserControlModel != value)
                {
                    if (addActivitySpeakerSelectorUserControlModel != null)
                    {
                        addActivitySpeakerSelectorUserControlModel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(AddActivitySpeakerSelectorUserControlModel_PropertyChanged);
                    }

                    addActivitySpeakerSelectorUserControlModel = value;
                    addActivitySpeakerSelectorUserControlModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(AddActivitySpeakerSelectorUserControlModel_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// Interaction state takes precedence over task state. When interaction state has a store,
        /// it is copied into task state so later reads from task state see the same instance. When
        /// it has none, the store from task state is used instead. The method also resets the
        /// global CancelledActivity flag to false; only CancelConfirmControl_CancelConfirmed sets
        /// it to true.
        /// </summary>
        private void ReplaceActivityStoreFromInteractionState()
        {
            m_ActivityStore = State.Interaction.GetState<ActivityStore>("temp/activityStore");
            if (m_ActivityStore != null)
            {
                State.Task.SetState("temp/activityStore", m_ActivityStore);
            }
            else
            {
                m_ActivityStore = State.Task.GetState<ActivityStore>("temp/activityStore");
            }

            SetText();
            BackButtonState = GuidedFlowCommandState.Enabled;

            GlobalState.SetValue("CancelledActivity", false);
        }

        /// <summary>
        /// Requires m_ActivityStore to be non-null. An activity that is already saved gets the
        /// change-activity header and only the first cancel subtitle. A new activity gets the
        /// default header and both subtitles joined with one space.
        /// </summary>
        private void SetText()
        {
            if (m_ActivityStore.IsSavedActivity)
            {
                HeaderText = Tasks_Activity_Setup_AddActivitySpeakerSelectorView.HeaderTextChangeActivity;
                CancelConfirmationSubTitle1 = Tasks_Activity_Setup_AddActivitySpeakerSelectorView.CancelConfirmationSubTitle1;
            }
            else
            {
                HeaderText = Tasks_Activity_Setup_AddActivitySpeakerSelectorView.HeaderText;
                CancelConfirmationSubTitle1 = Tasks_Activity_Setup_AddActivitySpeakerSelectorView.CancelConfirmationSubTitle1 + " " + Tasks_Activity_Setup_AddActivitySpeakerSelectorView.CancelConfirmationSubTitle2;
            }

            // The help document depends on the active remote type, not on the activity.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                HelpTextSource = Tasks_Activity_Setup_AddActivitySpeakerSelectorView.HelpDocumentForTempleton;
            }
            else
            {
                HelpTextSource = Tasks_Activity_Setup_AddActivitySpeakerSelectorView.HelpDocument;
            }
        }

        public string HeaderText
        {
            get { return m_HeaderText; }
            set
            {
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        public string HelpTextSource
        {
            get { return m_HelpTextSource; }
            set
            {
                m_HelpTextSource = value;
                RaisePropertyChanged("HelpTextSource");
            }
        }

        public GuidedFlowCommandState BackButtonState
        {
            get { return m_BackButtonState; }
            set
            {
                m_BackButtonState = value;
                RaisePropertyChanged("BackButtonState");
            }
        }

        public string CancelConfirmationSubTitle1
        {
            get { return m_CancelConfirmationSubTitle1; }
            set
            {
                m_CancelConfirmationSubTitle1 = value;
                RaisePropertyChanged("CancelConfirmationSubTitle1");
            }
        }

        /// <summary>
        /// The same subscribe and unsubscribe pattern as the user control model, but bound to a
        /// different handler that relays only NextButtonState.
        /// </summary>
        public IGuidableViewModel AddActivitySpeakerSelectorControl
        {
            get { return m_AddActivitySpeakerSelectorControl; }
            set
            {
                if (m_AddActivitySpeakerSelectorControl != value)
                {
                    if (m_AddActivitySpeakerSelectorControl != null)
                    {
                        m_AddActivitySpeakerSelectorControl.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(AddActivitySpeakerSelectorControl_PropertyChanged);
                    }

                    m_AddActivitySpeakerSelectorControl = value;
                    m_AddActivitySpeakerSelectorControl.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(AddActivitySpeakerSelectorControl_PropertyChanged);
                }
            }
        }

        public string DevicePartiallySetupWarningControlSubTitle1
        {
            get
            {
                return devicePartiallySetupWarningControlSubTitle1;
            }
            set
            {
                devicePartiallySetupWarningControlSubTitle1 = value;
                RaisePropertyChanged("DevicePartiallySetupWarningControlSubTitle1");
            }
        }

        /// <summary>
        /// Opened when the user cancels a ListenToSonos or ListenToMusic activity. The confirm and
        /// abort handlers close it.
        /// </summary>
        public bool IsOpenCancelConfirmControlConfirmationDialog
        {
            get
            {
                return this.isOpenCancelConfirmControlConfirmationDialog;
            }

            set
            {
                this.isOpenCancelConfirmControlConfirmationDialog = value;
                RaisePropertyChanged("IsOpenCancelConfirmControlConfirmationDialog");
            }
        }

        public bool IsOpenDevicePartiallySetupWarningControlConfirmationDialog
        {
            get
            {
                return this.isOpenDevicePartiallySetupWarningControlConfirmationDialog;
            }

            set
            {
                this.isOpenDevicePartiallySetupWarningControlConfirmationDialog = value;
                RaisePropertyChanged("IsOpenDevicePartiallySetupWarningControlConfirmationDialog");
            }
        }

        /// <summary>
        /// These three properties have no backing field and read straight through the child model,
        /// which must be assigned first. Bindings refresh only when the relay handlers raise the
        /// matching change notification.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return AddActivitySpeakerSelectorUserControlModel.NextButtonState;
            }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get
            {
                return AddActivitySpeakerSelectorUserControlModel.CancelButtonState;
            }
        }

        public string NextButtonText
        {
            get
            {
                return AddActivitySpeakerSelectorUserControlModel.NextButtonText;
            }
        }

        /// <summary>
        /// Raises change only when the value differs.
        /// </summary>
        public string ViewHeight
        {
            get
            {
                return this.m_ViewHeight;
            }

            set
            {
                if (this.m_ViewHeight != value)
                {
                    this.m_ViewHeight = value;
                    RaisePropertyChanged("ViewHeight");
                }
            }
        }

        public string ViewWidth
        {
            get
            {
                return this.m_ViewWidth;
            }

            set
            {
                if (this.m_ViewWidth != value)
                {
                    this.m_ViewWidth = value;
                    RaisePropertyChanged("ViewWidth");
                }
            }
        }
        #endregion

        #region UI COMMAND HANDLING

        /// <summary>
        /// Both this handler and AddActivitySpeakerSelectorUserControlModel_PropertyChanged relay
        /// NextButtonState, so either child can refresh the Next button binding.
        /// </summary>
        private void AddActivitySpeakerSelectorControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NextButtonState")
            {
                RaisePropertyChanged("NextButtonState");
            }
        }

        #endregion
        /// <summary>
        /// Closes the dialog and marks the activity as cancelled in global state before leaving the
        /// step. A Flask integration flow ends its external operation; any other flow navigates to
        /// "cancel".
        /// </summary>
        public void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            IsOpenCancelConfirmControlConfirmationDialog = false;
            GlobalState.SetValue("CancelledActivity", true);

            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
            }
            else
            {
                Navigate("cancel");
            }
        }

        /// <summary>
        /// e.Value is compared to exact strings, and any value other than "Cancel", "Previous" or
        /// "Next" does nothing. The speaker capability is read once and passed to each predicate
        /// that needs it.
        /// </summary>
        public void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
        {
            DeviceCapabilityType speakerDeviceCapability = m_ActivityStore.GetCurrentSpeakerDeviceCapability();

            switch (e.Value)
            {
                case "Cancel":
                    // Listen to Sonos or music asks for confirmation first. Other activity types
                    // go straight back to speaker selection, and any remaining case does nothing.
                    if (m_ActivityStore.ActivityType == ActivityType.ListenToSonos || m_ActivityStore.ActivityType == ActivityType.ListenToMusic)
                    {
                        IsOpenCancelConfirmControlConfirmationDialog = true;
                    }
                    else
                    {
                        // Both branches lead to the same target. The non-Sonos check runs first
                        // and ends the switch when it matches.
                        if (m_ActivityStore.isListenToNonSonosActivity())
                        {
                            Navigate("selectSpeakersForNonSpeakerActivity");
                            break;
                        }
                        else if (m_ActivityStore.isListenToNonSpeakerActivity(speakerDeviceCapability, null))
                        {
                            Navigate("selectSpeakersForNonSpeakerActivity");
                            break;
                        }
                    }

                    break;

                case "Previous":
                    // ListenToSonos and ListenToMusic go back to "previous". For other types, a
                    // non-Sonos activity stays on this step, while the custom non-Sonos or
                    // non-speaker variants go to "previousCustomActivity".
                    if (m_ActivityStore.ActivityType == ActivityType.ListenToSonos || m_ActivityStore.ActivityType == ActivityType.ListenToMusic)
                    {
                        Navigate("previous");
                    }
                    else if (!m_ActivityStore.isListenToNonSonosActivity())
                    {
                        if (m_ActivityStore.isListenToNonSonosCustomActivity())
                        {
                            Navigate("previousCustomActivity");
                        }
                        else if (m_ActivityStore.isListenToNonSpeakerCustomActivity(speakerDeviceCapability, null))
                        {
                            Navigate("previousCustomActivity");
                        }
                    }
                    break;

                case "Next":
                    // SetActions runs before any branch is checked, so enter actions and selected
                    // devices are rewritten even when no branch navigates.
                    SetActions();

                    if (m_ActivityStore.ActivityType == ActivityType.ListenToSonos || m_ActivityStore.ActivityType == ActivityType.ListenToMusic)
                    {
                        // ResolveNavigation picks the concrete target for "next". The non-Sonos
                        // and non-speaker activities below skip it and use a fixed target.
                        Navigate(NavigationController.ResolveNavigation(this, "next"));
                    }
                    else if (m_ActivityStore.isListenToNonSonosActivity() ||
                        m_ActivityStore.isListenToNonSpeakerActivity(speakerDeviceCapability, null))
                    {
                        Navigate("selectSpeakersForNonSpeakerActivity");
                    }
                    else if (m_ActivityStore.isListenToNonSonosCustomActivity() || m_ActivityStore.isListenToNonSpeakerCustomActivity(speakerDeviceCapability, null))
                    {
                        Navigate(NavigationController.ResolveNavigation(this, "next"));
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds one CommandActivityAction per selected speaker of the current capability, with
        /// ActionOrder numbered 1, 2, 3 in list order. Each action has the command "VolumeUp" and a
        /// target volume. The method then picks one main speaker and writes it into the store's
        /// selected devices.
        /// </summary>
        public void SetActions()
        {
            int actionOrder = 1;
            var enterActions = new ObservableCollection<Data.Web.ActivityManager.AbstractActivityAction>();
            DeviceCapabilityType speakerDeviceCapability = m_ActivityStore.GetCurrentSpeakerDeviceCapability();

            foreach (var speaker in m_ActivityStore.SelectedAllSpeakersInActivity[speakerDeviceCapability])
            {
                var command = new Data.Web.ActivityManager.CommandActivityAction();
                command.DeviceId = speaker.DeviceObj.Id;
                // Any negative volume becomes -1, and other volumes pass through. For example, 25
                // gives 25 and -3 gives -1.
                command.TargetLevel = Convert.ToInt32(speaker.Volume) < 0 ? -1 : Convert.ToInt32(speaker.Volume);
                command.CommandName = "VolumeUp";
                command.ActionOrder = actionOrder;

                actionOrder++;
                enterActions.Add(command);
            }

            // Assigns a new collection, so the enter actions from an earlier Next are replaced,
            // not appended to.
            m_ActivityStore.GetActivity().EnterActions = enterActions;

            if (m_ActivityStore.SelectedAllSpeakersInActivity[speakerDeviceCapability] != null && m_ActivityStore.SelectedAllSpeakersInActivity[speakerDeviceCapability].Count > 0)
            {
                // Starts empty, so the store's selection is rebuilt on every call.
                List<long> selectedDevices = new List<long>();
                //get all speakers from PUC
                List<long> allSpeakerIds = AddActivitySpeakerSelectorUserControlModel.AvailableSpeakers.Select(x => x.DeviceObj.DeviceId).ToList();

                // 0 means no main speaker has been chosen yet; the checks below treat it that way.
                long mainSpeaker = 0;
                if (m_ActivityStore.SelectedAllSpeakersInActivity[speakerDeviceCapability].Count > 0)
                {
                    // The default is the first selected speaker whose Transport is not 1. If every
                    // speaker has Transport 1, FirstOrDefault returns 0.
                    mainSpeaker = m_ActivityStore.SelectedAllSpeakersInActivity[speakerDeviceCapability].Where(q => q.DeviceObj.Transport != 1).Select(q => q.DeviceObj.DeviceId).FirstOrDefault();

                    // For a non-Sonos activity, the first selected speaker with a TV or ACSwitch
                    // capability overrides the default. Otherwise the AudioOut1 rule below
                    // applies.
                    if (m_ActivityStore.isListenToNonSonosActivity())
                    {
                        var tvSpeakers = m_ActivityStore.SelectedAllSpeakersInActivity[speakerDeviceCapability].Where(x => x.DeviceObj.DeviceCapabilitiesWithPriority.Any(y => y.DeviceCapability == DeviceCapabilityType.TV || y.DeviceCapability == DeviceCapabilityType.ACSwitch)).FirstOrDefault();

                        if (tvSpeakers != null)
                        {
                            mainSpeaker = tvSpeakers.DeviceObj.DeviceId;
                        }
                    }
                    else
                    {
                        // Pairs each speaker with each of its capabilities, keeps the AudioOut1
                        // pairs and takes the speaker with the highest priority. For example, if A
                        // has AudioOut1 at priority 2 and B has it at priority 5, B becomes the
                        // main speaker.
                        var audioOutput1Speakers = m_ActivityStore.SelectedAllSpeakersInActivity[speakerDeviceCapability].SelectMany(q => q.DeviceObj.DeviceCapabilitiesWithPriority, (q, x) => new { q = q, x = x }).Where(a => a.x.DeviceCapability == DeviceCapabilityType.AudioOut1).OrderByDescending(a => a.x.Priority).Select(a => a.q).FirstOrDefault();

                        if (audioOutput1Speakers != null)
                        {
                            mainSpeaker = audioOutput1Speakers.DeviceObj.DeviceId;
                        }
                    }
                    //if no device has Audio Output 1 also then take first was selected
                    if (mainSpeaker == 0)
                    {
                        // Index 0 is in range because the enclosing conditions require a non-empty
                        // list. This applies when every speaker has Transport 1 and no capability
                        // rule matched.
                        mainSpeaker = m_ActivityStore.SelectedAllSpeakersInActivity[speakerDeviceCapability][0].DeviceObj.DeviceId;
                    }
                }

                //PUC has all the speakers(selected and not selected), so do a Union
                foreach (var allSpeaker in allSpeakerIds)
                {
                    // Union (both list contains the desired speakers) : unselect all speaker from PUC
                    selectedDevices = m_ActivityStore.SelectedDevicesInActivity.Where(q => !allSpeakerIds.Contains(q)).ToList();
                    // after unselecting the selected speakers, it is time select only main speaker from available speakers
                    selectedDevices.Add(mainSpeaker);
                }

                // finally this will select only the required speakers and update PUC
                m_ActivityStore.SelectedDevicesInActivity = selectedDevices;
            }
        }

        /// <summary>
        /// Only closes the dialog; the CancelledActivity flag keeps its current value.
        /// </summary>
        public void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
            IsOpenCancelConfirmControlConfirmationDialog = false;
        }

        /// <summary>
        /// PreviousButtonState is copied into BackButtonState, whose setter raises its own change.
        /// The other states are pass-through getters and only need the notification re-raised.
        /// </summary>
        private void AddActivitySpeakerSelectorUserControlModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NextButtonState")
            {
                RaisePropertyChanged("NextButtonState");
            }
            else if (e.PropertyName == "PreviousButtonState")
            {
                BackButtonState = AddActivitySpeakerSelectorUserControlModel.PreviousButtonState;
            }
            else if (e.PropertyName == "CancelButtonState")
            {
                RaisePropertyChanged("CancelButtonState");
            }
            else if (e.PropertyName == "NextButtonText")
            {
                RaisePropertyChanged("NextButtonText");
            }
        }
    }
}
