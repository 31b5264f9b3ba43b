/*
 * Drives the step-editing screen for one activity. On activation it reads the activity store and
 * the selected activity from shared state. It builds power-on, power-off, delay and input steps
 * from the activity's device roles, loads each device's commands through CommandStore, and then
 * wraps the resulting collections in drag-and-drop grid view models. On save it compares the edits
 * with a snapshot to send setup analytics, trims delays, folds power orders and delays back into
 * the roles, and saves through the store; cancel restores the actions from a clone taken on load.
 * Command loading is asynchronous, so the grids exist only after OnGetLanguageCommandsCompleted
 * has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Ninject.Core;
using Newtonsoft.Json.Linq;

using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropActionsDataGrid.ViewModel;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    /// <summary>
    /// View model for the add-steps view: the view calls HandleSaveButtonClick and
    /// HandleCancelButtonClick, and this class navigates with the strings "save" or "cancel".
    /// </summary>
    public class AddStepsToActivityViewModel : ViewModel
    {
        /// <summary>
        /// Property-injected through Ninject's Inject attribute, so it stays null until the kernel
        /// injects the instance; the store this class actually reads and saves through is the
        /// _activityStore field.
        /// </summary>
        [Inject]
        public ActivityStore ActivityStore { get; set; }

        /// <summary>
        /// Command cache shared by the whole screen: GetLanguageCommands fills it through
        /// LoadStore, OnGetLanguageCommandsCompleted reads it per device, and every grid view model
        /// receives this same instance.
        /// </summary>
        [Inject]
        public CommandStore CommandStore { get; set; }

        /// <summary>
        /// Channel that UpdateAnalyticalData and LogSonosVolumeChangeAnalytics use to submit their
        /// setup events.
        /// </summary>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        /// <summary>
        /// Resolved from state under "temp/activityStore", first from the interaction state
        /// (ReplaceActivityStoreFromInteractionState) and otherwise from the task state
        /// (Activated); UpdateActivityDevices reads selections from it and HandleSaveButtonClick
        /// saves through it.
        /// </summary>
        protected ActivityStore _activityStore;

        /// <summary>
        /// Snapshot of SelectedActivity that UpdateProperties takes before any edit;
        /// HandleCancelButtonClick restores the actions from it, and UpdateAnalyticalData diffs the
        /// leave actions against it. It stays null when no activity was selected.
        /// </summary>
        protected Data.Web.Activity clonedActivity;

        private string _titleText = string.Empty;
        /// <summary>
        /// Set in UpdateProperties from the localized title format, filled with the activity name.
        /// </summary>
        public string TitleText
        {
            get { return _titleText; }
            set
            {
                _titleText = value;
                RaisePropertyChanged("TitleText");
            }
        }

        private string _startSequencesDescription = string.Empty;
        /// <summary>
        /// Localized text formatted with the activity name and the comma-separated device list; the
        /// leave description below is built the same way.
        /// </summary>
        public string StartSequencesDescription
        {
            get { return _startSequencesDescription; }
            set
            {
                _startSequencesDescription = value;
                RaisePropertyChanged("StartSequencesDescription");
            }
        }

        private string _leaveSequencesDescription = string.Empty;
        public string LeaveSequencesDescription
        {
            get { return _leaveSequencesDescription; }
            set
            {
                _leaveSequencesDescription = value;
                RaisePropertyChanged("LeaveSequencesDescription");
            }
        }

        private Data.Web.Activity m_SelectedActivity;
        /// <summary>
        /// Activity being edited, re-read from GlobalState on every activation; its EnterActions
        /// and LeaveActions collections are handed to the grids and replaced on save or cancel.
        /// </summary>
        public Data.Web.Activity SelectedActivity
        {
            get { return m_SelectedActivity; }
            set
            {
                m_SelectedActivity = value;
                RaisePropertyChanged("SelectedActivity");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<Data.Web.Device> m_activityDevices = new ObservableCollection<Data.Web.Device>();
        /// <summary>
        /// Devices chosen for the activity, rebuilt by UpdateActivityDevices; every grid uses this
        /// instance as its device source, and its order sets the order of the names in the
        /// descriptions.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Data.Web.Device> ActivityDevices
        {
            get { return m_activityDevices; }
            set
            {
                m_activityDevices = value;
                RaisePropertyChanged("ActivityDevices");
            }
        }

        private System.Collections.Generic.Dictionary<Device, List<AbstractActivityRole>> _DevicesWithInputSetInActivity = new Dictionary<Device, List<AbstractActivityRole>>();
        /// <summary>
        /// Maps each device whose first role has a selected input to its roles;
        /// UpdateDevicesWithInputSetInActivity replaces it on each load.
        /// </summary>
        public System.Collections.Generic.Dictionary<Device, List<AbstractActivityRole>> DevicesWithInputSetInActivity
        {
            get { return _DevicesWithInputSetInActivity; }
            set
            {
                _DevicesWithInputSetInActivity = value;
                RaisePropertyChanged("DevicesWithInputSetInActivity");
            }
        }

        private ObservableCollection<AbstractActivityAction> _startPowerOnActions = new ObservableCollection<AbstractActivityAction>();
        /// <summary>
        /// Power-on steps derived from role PowerOnOrder values; without power-activity support the
        /// start-power grid edits this list, and the save copies its orders back to the roles.
        /// </summary>
        public ObservableCollection<AbstractActivityAction> StartPowerOnActions
        {
            get { return _startPowerOnActions; }
            set
            {
                _startPowerOnActions = value;
                RaisePropertyChanged("StartPowerOnActions");
            }
        }

        private ObservableCollection<AbstractActivityAction> _leavePowerOffActions = new ObservableCollection<AbstractActivityAction>();
        /// <summary>
        /// Power-off steps derived from role PowerOffOrder values; on save each entry's ActionOrder
        /// becomes the matching role's PowerOffOrder in every product mode.
        /// </summary>
        public ObservableCollection<AbstractActivityAction> LeavePowerOffActions
        {
            get { return _leavePowerOffActions; }
            set
            {
                _leavePowerOffActions = value;
                RaisePropertyChanged("LeavePowerOffActions");
            }
        }

        /// <summary>
        /// Serves two purposes: StripPowerAndInputCommands drops commands whose names begin with
        /// this text in any letter case, and analytics events for added input steps use it as the
        /// key for the input name.
        /// </summary>
        private const string InputCommandStartName = "Input";

        private DragDropActionsDataGridViewModel _dragDropStartPowerActionsDataGridViewModel;
        /// <summary>
        /// This grid, the three below and ActivityActionsDataGridViewModel are created only in
        /// UpdateDependentViewModels after commands load, so they are null before that. Replacing
        /// them raises no property change; the UpdateActivityActionMessage published right after
        /// the replacement is what follows it.
        /// </summary>
        public DragDropActionsDataGridViewModel StartPowerActionsDataGridViewModel
        {
            get { return _dragDropStartPowerActionsDataGridViewModel; }
        }

        private DragDropActionsDataGridViewModel _dragDropStartActionsDataGridViewModel;
        public DragDropActionsDataGridViewModel StartActionsDataGridViewModel
        {
            get { return _dragDropStartActionsDataGridViewModel; }
        }

        private DragDropActionsDataGridViewModel _dragDropLeavePowerActionsDataGridViewModel;
        public DragDropActionsDataGridViewModel LeavePowerActionsDataGridViewModel
        {
            get { return _dragDropLeavePowerActionsDataGridViewModel; }
        }

        private DragDropActionsDataGridViewModel _dragDropLeaveActionsDataGridViewModel;
        public DragDropActionsDataGridViewModel LeaveActionsDataGridViewModel
        {
            get { return _dragDropLeaveActionsDataGridViewModel; }
        }

        /// <summary>
        /// Exposes GlobalState.ProductSupportsPowerActivity for binding; the same flag chooses
        /// between the combined sequence grid and the separate start grids throughout this class.
        /// </summary>
        public bool PowerActivityCapability
        {
            get { return GlobalState.ProductSupportsPowerActivity; }
        }

        private DragDropActionsDataGridViewModel _activityActionsDataGridViewModel;
        /// <summary>
        /// Grid over ActivitySequences, built with CheckAllowDrop and DisableDelayOnFirstOrLast;
        /// the save path validates it only when power-activity support is on.
        /// </summary>
        public DragDropActionsDataGridViewModel ActivityActionsDataGridViewModel
        {
            get { return _activityActionsDataGridViewModel; }
        }

        private ObservableCollection<AbstractActivityAction> _activitySequences;
        /// <summary>
        /// Combined editable start sequence: power-on steps with their delays, input steps and
        /// enter actions, sorted by ActionOrder, minus the volume commands held aside in
        /// _activityVolumeSequences.
        /// </summary>
        public ObservableCollection<AbstractActivityAction> ActivitySequences
        {
            get { return _activitySequences; }
            set { _activitySequences = value; RaisePropertyChanged("ActivitySequences"); }
        }

        private ObservableCollection<AbstractActivityAction> _activitySequencesOld;
        /// <summary>
        /// Snapshot of ActivitySequences taken when the grids are built, used only as the before
        /// side of the UpdateAnalyticalData comparison.
        /// </summary>
        public ObservableCollection<AbstractActivityAction> ActivitySequencesOld
        {
            get { return _activitySequencesOld; }
            set { _activitySequencesOld = value; RaisePropertyChanged("ActivitySequencesOld"); }
        }

        /// <summary>
        /// The store is refreshed before base.StateListChanged runs, so anything the base class
        /// triggers already sees the store from the new state.
        /// </summary>
        protected override void StateListChanged()
        {
            ReplaceActivityStoreFromInteractionState();
            base.StateListChanged();
        }

        /// <summary>
        /// Runs each time the view becomes active: it keeps a store that a state change already
        /// supplied, re-reads the selected activity, shows the busy indicator and starts the load
        /// whose completion handler hides it.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            if (_activityStore == null)
            {
                // Only the task state is consulted here; ReplaceActivityStoreFromInteractionState
                // also looks in the interaction state.
                _activityStore = base.State.Task.GetState<ActivityStore>("temp/activityStore");
            }

            // Read on every activation, so returning to this view picks up whichever activity is
            // currently selected.
            SelectedActivity = GlobalState.GetValue<Data.Web.Activity>("/temp/selectedActivity");

            UIStateHelper.ShowBusy();
            UpdateProperties();
        }

        /// <summary>
        /// Commits pending grid edits, reports analytics, normalizes the sequence and saves
        /// SelectedActivity; the busy indicator shown here is hidden in SaveActivitiesCompleted.
        /// </summary>
        public void HandleSaveButtonClick()
        {
            // Only the start grid that the current product mode shows is committed; the leave grid
            // is committed in both modes.
            if (GlobalState.ProductSupportsPowerActivity)
            {
                _activityActionsDataGridViewModel.ValidateAndCommitChanges();
            }
            else
            {
                _dragDropStartActionsDataGridViewModel.ValidateAndCommitChanges();
            }
            _dragDropLeaveActionsDataGridViewModel.ValidateAndCommitChanges();

            if (SelectedActivity != null)
            {
                UIStateHelper.ShowBusy();

                // A copy, so that the loop below can walk it while items are removed from
                // ActivitySequences itself.
                var clonedActivitySequences = ActivitySequences.ToObservableCollection();

                // Runs before the delay trimming below, so the analytics compare the list exactly
                // as the user left it.
                UpdateAnalyticalData(ActivitySequences, ActivitySequencesOld);

                if (GlobalState.ProductSupportsPowerActivity)
                {
                    // Removes leading delays: each delay met before the first non-delay step
                    // removes the head of ActivitySequences, which is always that delay. Example:
                    // [Delay, Delay, Power A, Command, Delay] loses both head delays here and the
                    // last one in the loop below, leaving [Power A, Command].
                    foreach (var seq in clonedActivitySequences)
                    {
                        if (seq is DelayActivityAction)
                        {
                            ActivitySequences.RemoveAt(0);
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Drops delays from the end until the last step is not a delay or the list is
                    // empty.
                    while (ActivitySequences.LastOrDefault() != null &&
                        ActivitySequences.LastOrDefault() is DelayActivityAction)
                    {
                        ActivitySequences.Remove(ActivitySequences.Last());
                    }

                    // Copied again after trimming; this copy, not ActivitySequences, is what
                    // UpdateActivityPowerOnOffOrder consumes and what becomes EnterActions.
                    clonedActivitySequences = ActivitySequences.ToObservableCollection();
                }
                
                // Writes power orders and post-power delays into the roles; in power-activity mode
                // this also removes from the copy each delay that directly follows a power step.
                UpdateActivityPowerOnOffOrder(SelectedActivity, clonedActivitySequences);

                if (GlobalState.ProductSupportsPowerActivity)
                {
                    // Appends the volume commands that UpdateDependentViewModels held aside, so
                    // they are saved after all edited steps even though the grid never showed
                    // them.
                    foreach (var seq in _activityVolumeSequences)
                    {
                        clonedActivitySequences.Add(seq);
                    }

                    // EnterActions becomes the copy, with its power and input steps included, in
                    // place of the collection the grids were editing.
                    SelectedActivity.EnterActions = clonedActivitySequences;
                }

                // Saves only this one activity; the result arrives in SaveActivitiesCompleted.
                _activityStore.SaveActivities(new ObservableCollection<Data.Web.Activity>() { SelectedActivity },
  ((responseData) =>
  {
      SaveActivitiesCompleted(responseData);
  }));
            }
        }

        /// <summary>
        /// Volume commands marked by TargetLevel -1. UpdateDependentViewModels splits them out of
        /// the editable sequence, and HandleSaveButtonClick appends them back when saving.
        /// </summary>
        private ObservableCollection<AbstractActivityAction> _activityVolumeSequences;

        /// <summary>
        /// Sends one "Activity Sequence Changes" setup event per deleted, modified or added step.
        /// Start steps are compared old snapshot against the new list, and leave actions
        /// clonedActivity against SelectedActivity. Activity and device ids are added only when
        /// GlobalState.DataConsent is set. Any exception is logged and swallowed, so analytics
        /// never stop the save.
        /// </summary>
        public void UpdateAnalyticalData(ObservableCollection<AbstractActivityAction> newSequences, ObservableCollection<AbstractActivityAction> OldSequences)
        {
            try
            {
                JObject customSetupEvent;
                // Holds the previous old step so that a changed delay can report whether it
                // followed a power-on or a power-off step.
                AbstractActivityAction previousSequence = new AbstractActivityAction();
                bool isDataConsent = GlobalState.DataConsent;

                // Checks the properties while the loops use the parameters; the save path passes
                // these same two properties.
                if (ActivitySequences != null && ActivitySequencesOld != null)
                {
                    LogSonosVolumeChangeAnalytics(newSequences, OldSequences);
                    foreach (var seq in OldSequences)
                    {
                        customSetupEvent = new JObject();
                        // Steps are matched by both Id and runtime type, because the power, delay
                        // and input steps built during load share the device id as their Id. A
                        // match also ensures the casts in the branches below succeed.
                        var newAction = newSequences.FirstOrDefault(s => s.Id == seq.Id && s.GetType() == seq.GetType());
                        // No step with that Id and type remains, so the old step is reported as
                        // deleted.
                        if (newAction == null)
                        {
                            customSetupEvent.Add(new JProperty("Start Sequence Action", "Deleted"));

                            customSetupEvent.Add(new JProperty("ActionType",
                            (seq.GetType() + string.Empty).Replace("Calbelia.Harmony.Web.Data.Web.ActivityManager.", "")));

                            if (isDataConsent)
                            {
                                customSetupEvent.Add(new JProperty("ActivityId",
                                        SelectedActivity.ActivityId));
                            }
                        }
                        else
                        {
                            // Each difference found adds a property; the event is completed and
                            // sent only if at least one was added.
                            if (seq.ActionOrder != newAction.ActionOrder)
                            {
                                customSetupEvent.Add(new JProperty("OrderChanged", true));
                            }

                            if (newAction is DelayActivityAction)
                            {
                                if ((newAction as DelayActivityAction).Duration != (seq as DelayActivityAction).Duration)
                                {
                                    // Example: old [Power On A, Delay 2] with the delay edited to
                                    // 5 gives Power "On" and DelayChanged true.
                                    if (previousSequence is PowerActivityAction)
                                    {
                                        customSetupEvent.Add(new JProperty("Power",
                                            (previousSequence as PowerActivityAction).PowerType == PowerActionType.On ? "On" : "Off"));
                                    }

                                    customSetupEvent.Add(new JProperty("DelayChanged", true));
                                }
                            }
                            else if (newAction is CommandActivityAction)
                            {
                                if ((newAction as CommandActivityAction).CommandName != (seq as CommandActivityAction).CommandName)
                                {
                                    // A failure while reading the device id only drops the
                                    // DeviceId property; the name change is still reported.
                                    try
                                    {
                                        if (isDataConsent)
                                        {
                                            customSetupEvent.Add(new JProperty("DeviceId", seq.DeviceId == null ? 0 : seq.DeviceId.Value));
                                        }
                                    }
                                    catch { }

                                    // Reported as "old to new", with a null name shown as empty;
                                    // old "Play" and a new null name give "Play to ".
                                    customSetupEvent.Add(new JProperty("CommandNameChanged",
                            ((seq as CommandActivityAction).CommandName ?? string.Empty) + " to " +
                           ((newAction as CommandActivityAction).CommandName ?? string.Empty)));
                                }
                            }
                            else if (seq is InputActivityAction)
                            {
                                if ((newAction as InputActivityAction).InputState.ChannelNumber != (seq as InputActivityAction).InputState.ChannelNumber)
                                {
                                    customSetupEvent.Add(new JProperty("InputChannelChanged",
                                        (seq as InputActivityAction).InputState.ChannelNumber + " to " +
                                        (newAction as InputActivityAction).InputState.ChannelNumber));
                                }
                                if ((newAction as InputActivityAction).InputState.Name != (seq as InputActivityAction).InputState.Name)
                                {
                                    customSetupEvent.Add(new JProperty("InputChanged",
                             (seq as InputActivityAction).InputState.Name + " to " +
                             (newAction as InputActivityAction).InputState.Name));
                                }
                            }

                            // Completes a modification event with its kind, the type name without
                            // its namespace, and the step's old order.
                            if (customSetupEvent.Count > 0)
                            {
                                customSetupEvent.Add(new JProperty("Start Sequence Action", "Modified"));

                                customSetupEvent.Add(new JProperty("ActionType",
                                (seq.GetType() + string.Empty).Replace("Calbelia.Harmony.Web.Data.Web.ActivityManager.", "")));

                                if (isDataConsent)
                                {
                                    customSetupEvent.Add(new JProperty("ActivityId",
                                        SelectedActivity.ActivityId));
                                }

                                customSetupEvent.Add(new JProperty("Order",
                                        seq.ActionOrder));
                            }
                        }

                        if (customSetupEvent.Count > 0)
                        {
                            RestPlatformCommunicator.SubmitSetupEvent("Activity Sequence Changes",
                                                       "setup",
                                                       customSetupEvent);
                        }

                        previousSequence = seq;
                    }

                    // Reports new steps with no old step of the same Id. Unlike the deletion check
                    // this ignores type, so a new delay or input step that shares its device id
                    // with an old power step is not reported as added.
                    foreach (var seq in newSequences)
                    {
                        if (!OldSequences.Any(act => act.Id == seq.Id))
                        {
                            customSetupEvent = new JObject();
                            customSetupEvent.Add(new JProperty("Start Sequence Action", "Added"));
                            if (isDataConsent)
                            {
                                customSetupEvent.Add(new JProperty("ActivityId",
                                        SelectedActivity.ActivityId));
                            }

                            customSetupEvent.Add(new JProperty("ActionType",
                            (seq.GetType() + string.Empty).Replace("Calbelia.Harmony.Web.Data.Web.ActivityManager.", "")));

                            // Added steps carry their main setting: the delay duration, the
                            // command name, or the input name and channel when present.
                            if (seq is DelayActivityAction)
                            {
                                customSetupEvent.Add(new JProperty("Delay", (seq as DelayActivityAction).Duration));
                            }
                            else if (seq is CommandActivityAction)
                            {
                                customSetupEvent.Add(new JProperty("CommandName", (seq as CommandActivityAction).CommandName));
                            }
                            else if (seq is InputActivityAction)
                            {
                                if ((seq as InputActivityAction).InputState.Name != null)
                                {
                                    customSetupEvent.Add(new JProperty(InputCommandStartName, (seq as InputActivityAction).InputState.Name));
                                }
                                if ((seq as InputActivityAction).InputState.ChannelNumber != null)
                                {
                                    customSetupEvent.Add(new JProperty("Channel", (seq as InputActivityAction).InputState.ChannelNumber));
                                }
                            }

                            customSetupEvent.Add(new JProperty("Order", seq.ActionOrder));

                            RestPlatformCommunicator.SubmitSetupEvent("Activity Sequence Changes",
                                                       "setup",
                                                       customSetupEvent);
                        }
                    }
                }

                // Leave-action diff, run when either side has a list: the clone holds the leave
                // actions from load time, and SelectedActivity holds the current ones.
                if (SelectedActivity.LeaveActions != null || clonedActivity.LeaveActions != null)
                {
                    if (clonedActivity.LeaveActions != null)
                    {
                        foreach (var seq in clonedActivity.LeaveActions)
                        {
                            // Same Id-and-type match as for start steps; here a changed delay
                            // reports no Power property.
                            var newAction = SelectedActivity.LeaveActions.FirstOrDefault(s => s.Id == seq.Id && s.GetType() == seq.GetType());
                            customSetupEvent = new JObject();
                            if (newAction == null)
                            {
                                customSetupEvent.Add(new JProperty("End Sequence Action", "Deleted"));

                                customSetupEvent.Add(new JProperty("ActionType",
                                (seq.GetType() + string.Empty).Replace("Calbelia.Harmony.Web.Data.Web.ActivityManager.", "")));

                                if (isDataConsent)
                                {
                                    customSetupEvent.Add(new JProperty("ActivityId",
                                        SelectedActivity.ActivityId));
                                }
                            }
                            else
                            {
                                if (seq.ActionOrder != newAction.ActionOrder)
                                {
                                    customSetupEvent.Add(new JProperty("OrderChanged", true));
                                }

                                if (newAction is DelayActivityAction)
                                {
                                    if ((newAction as DelayActivityAction).Duration != (seq as DelayActivityAction).Duration)
                                    {
                                        customSetupEvent.Add(new JProperty("DelayChanged", true));
                                    }
                                }
                                else if (newAction is CommandActivityAction)
                                {
                                    if ((newAction as CommandActivityAction).CommandName != (seq as CommandActivityAction).CommandName)
                                    {
                                        customSetupEvent.Add(new JProperty("CommandNameChanged",
                                ((seq as CommandActivityAction).CommandName ?? string.Empty) + " to " +
                               ((newAction as CommandActivityAction).CommandName ?? string.Empty)));
                                    }
                                }
                                else if (seq is InputActivityAction)
                                {
                                    if ((newAction as InputActivityAction).InputState.ChannelNumber != (seq as InputActivityAction).InputState.ChannelNumber)
                                    {
                                        customSetupEvent.Add(new JProperty("InputChannelChanged",
                                            (seq as InputActivityAction).InputState.ChannelNumber + " to " +
                                            (newAction as InputActivityAction).InputState.ChannelNumber));
                                    }
                                    if ((newAction as InputActivityAction).InputState.Name != (seq as InputActivityAction).InputState.Name)
                                    {
                                        customSetupEvent.Add(new JProperty("InputChanged",
                                 (seq as InputActivityAction).InputState.Name + " to " +
                                 (newAction as InputActivityAction).InputState.Name));
                                    }
                                }

                                if (customSetupEvent.Count > 0)
                                {
                                    customSetupEvent.Add(new JProperty("End Sequence Action", "Modified"));

                                    customSetupEvent.Add(new JProperty("ActionType",
                                    (seq.GetType() + string.Empty).Replace("Calbelia.Harmony.Web.Data.Web.ActivityManager.", "")));

                                    if (isDataConsent)
                                    {
                                        customSetupEvent.Add(new JProperty("ActivityId",
                                            SelectedActivity.ActivityId));
                                    }

                                    customSetupEvent.Add(new JProperty("Order",
                                            seq.ActionOrder));
                                }
                            }

                            if (customSetupEvent.Count > 0)
                            {
                                RestPlatformCommunicator.SubmitSetupEvent("Activity Sequence Changes",
                                                           "setup",
                                                           customSetupEvent);
                            }
                        }
                    }

                    if (SelectedActivity.LeaveActions != null)
                    {
                        foreach (var seq in SelectedActivity.LeaveActions)
                        {
                            customSetupEvent = new JObject();
                            // Id-only match, as for added start steps.
                            if (!clonedActivity.LeaveActions.Any(act => act.Id == seq.Id))
                            {
                                customSetupEvent.Add(new JProperty("End Sequence Action", "Added"));
                                if (isDataConsent)
                                {
                                    customSetupEvent.Add(new JProperty("ActivityId",
                                        SelectedActivity.ActivityId));
                                }

                                customSetupEvent.Add(new JProperty("ActionType",
                                (seq.GetType() + string.Empty).Replace("Calbelia.Harmony.Web.Data.Web.ActivityManager.", "")));

                                if (seq is DelayActivityAction)
                                {
                                    customSetupEvent.Add(new JProperty("Delay", (seq as DelayActivityAction).Duration));
                                }
                                else if (seq is CommandActivityAction)
                                {
                                    customSetupEvent.Add(new JProperty("CommandName", (seq as CommandActivityAction).CommandName));
                                }
                                else if (seq is InputActivityAction)
                                {
                                    if ((seq as InputActivityAction).InputState.Name != null)
                                    {
                                        customSetupEvent.Add(new JProperty(InputCommandStartName, (seq as InputActivityAction).InputState.Name));
                                    }
                                    if ((seq as InputActivityAction).InputState.ChannelNumber != null)
                                    {
                                        customSetupEvent.Add(new JProperty("Channel", (seq as InputActivityAction).InputState.ChannelNumber));
                                    }
                                }

                                customSetupEvent.Add(new JProperty("Order", seq.ActionOrder));

                                RestPlatformCommunicator.SubmitSetupEvent("Activity Sequence Changes",
                                                           "setup",
                                                           customSetupEvent);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs under AddActivitySteps with the message and the inner exception's message,
                // using empty strings in place of nulls.
                ClientSideLogger.Log(TargetOperation.AddActivitySteps, UserEventType.Exception, TargetType.Web,
                   SubType.Client,
                   new NameValuePair { Name = "Error", Value = e.Message ?? string.Empty },
                   new NameValuePair { Name = "Inner Exception", Value = e.InnerException == null ? string.Empty : e.InnerException.Message ?? string.Empty });
            }
        }

        /// <summary>
        /// Reports volume target changes, for PlayMusic activities only. Each old command named
        /// "VolumeUp" is paired with the first new command whose device id is nonzero and equal to
        /// its own. When the two TargetLevels differ, the new device id and level are collected. A
        /// single "activity enhancement" event carries all pairs; device ids and the activity id
        /// are added only with data consent, while levels are always sent.
        /// </summary>
        private void LogSonosVolumeChangeAnalytics(ObservableCollection<AbstractActivityAction> newSequences, ObservableCollection<AbstractActivityAction> oldSequences)
        {
            try
            {
                if (SelectedActivity.Type != ActivityType.PlayMusic)
                { return; }

                var adjustedSonosVolumeLevel = new JArray();
                var sonosVolumeLevel = new JArray();
                if (oldSequences != null && newSequences != null)
                {
                    foreach (var oldAction in oldSequences)
                    {
                        var oldCommandAction = oldAction as CommandActivityAction;
                        if (oldCommandAction != null && oldCommandAction.CommandName == "VolumeUp")
                        {
                            var newAction = newSequences.FirstOrDefault(n =>
                            {
                                var newCommand = n as CommandActivityAction;
                                if (newCommand == null || newCommand.DeviceId == null)
                                {
                                    return false;
                                }

                                long newDeviceId;
                                // Ids are compared as longs parsed from their string form; an id
                                // that does not parse becomes 0, and 0 never matches.
                                long.TryParse(newCommand.DeviceId.Value + string.Empty, out newDeviceId);
                                long oldDeviceId;
                                long.TryParse(oldCommandAction.DeviceId.Value + string.Empty, out oldDeviceId);
                                return newDeviceId != 0 && newDeviceId == oldDeviceId;
                            });

                            if (newAction != null)
                            {
                                var newCommandAction = newAction as CommandActivityAction;
                                // Example: old level 20 and new level 35 on device 7 add 7 to the
                                // device array and 35 to the volume array at the same index.
                                if (oldCommandAction.TargetLevel != newCommandAction.TargetLevel)
                                {
                                    adjustedSonosVolumeLevel.Add(newCommandAction.DeviceId.Value);
                                    sonosVolumeLevel.Add(newCommandAction.TargetLevel);
                                }
                            }
                        }
                    }

                    if (adjustedSonosVolumeLevel.Count > 0)
                    {
                        JObject customSetupEvent = new JObject();
                        JObject config = new JObject();
                        if (GlobalState.DataConsent)
                        {
                            config.Add(new JProperty("devices", adjustedSonosVolumeLevel));
                            customSetupEvent.Add(new JProperty("activityId", SelectedActivity.ActivityId));
                        }

                        config.Add(new JProperty("volume", sonosVolumeLevel));
                        customSetupEvent.Add(new JProperty("action", "adjustVolume"));
                        customSetupEvent.Add(new JProperty("config", config));
                        RestPlatformCommunicator.SubmitSetupEvent("activity enhancement", "sonos api", customSetupEvent);
                    }
                }
            }
            catch (Exception e)
            {
                ClientSideLogger.Log(TargetOperation.AddActivitySteps, UserEventType.Exception, TargetType.Web,
                   SubType.Client,
                   new NameValuePair { Name = "Error", Value = e.Message ?? string.Empty },
                   new NameValuePair { Name = "Inner Exception", Value = e.InnerException == null ? string.Empty : e.InnerException.Message ?? string.Empty });
            }
        }

        /// <summary>
        /// Copies the user's ordering back into the activity roles; a role is matched when its
        /// DeviceId equals the step's DeviceId. Power-activity mode reads the power steps from the
        /// given sequence and other modes read StartPowerOnActions; power-off orders always come
        /// from LeavePowerOffActions.
        /// </summary>
        private void UpdateActivityPowerOnOffOrder(Data.Web.Activity activity, ObservableCollection<AbstractActivityAction> customActivitySequences)
        {
            PowerActivityAction powerAction = null;
            // A new list over activity.Roles; the changes below are made to the role objects it
            // holds.
            List<AbstractActivityRole> roles = activity.Roles.ToList();

            if (GlobalState.ProductSupportsPowerActivity)
            {
                // Count is re-evaluated on each pass because a consumed delay is removed inside
                // the loop; after RemoveAt(i + 1) the next pass examines the step that followed
                // the delay.
                for (int i = 0; i < customActivitySequences.Count(); i++)
                {
                    if (customActivitySequences[i] is PowerActivityAction)
                    {
                        powerAction = customActivitySequences.ElementAt(i) as PowerActivityAction;
                        roles.ForEach(r =>
                                {
                                    if (r.DeviceId.Equals(powerAction.DeviceId))
                                    {
                                        r.PowerOnOrder = powerAction.ActionOrder;
                                        // Clears the delay first, so a power step that is no
                                        // longer followed by a delay leaves its role with none.
                                        r.NextDevicePowerOnDelay = null;
                                    }
                                });

                        // Extract Delay and store it as NextDevicePowerOnDelay
                        if (customActivitySequences.Count > (i + 1) && customActivitySequences.ElementAt(i + 1) is DelayActivityAction)
                        {
                            // The grid shows delays in seconds and the roles store them multiplied
                            // by 1000; UpdatePowerOnOffActions divides by 1000 on load, so a
                            // Duration of 3 is saved as 3000.
                            roles.ForEach(r =>
                            {
                                if (r.DeviceId.Equals(powerAction.DeviceId))
                                {
                                    r.NextDevicePowerOnDelay = (customActivitySequences.ElementAt(i + 1) as DelayActivityAction).Duration * 1000;
                                }
                            });

                            // The role now carries this delay, so it is removed from the sequence
                            // that becomes EnterActions.
                            customActivitySequences.RemoveAt(i + 1);
                        }
                    }
                }
            }
            else
            {
                // Without power-activity support the start-power grid edited StartPowerOnActions
                // directly, so its orders are copied as they stand and delays are left alone.
                foreach (AbstractActivityAction action in StartPowerOnActions)
                {
                    powerAction = action as PowerActivityAction;
                    roles.ForEach(r =>
                                {
                                    if (r.DeviceId.Equals(powerAction.DeviceId))
                                    {
                                        r.PowerOnOrder = powerAction.ActionOrder;
                                    }
                                });
                }
            }

            // Runs in both modes: each matching role's PowerOffOrder takes the step's order from
            // the leave-power list.
            foreach (AbstractActivityAction action in LeavePowerOffActions)
            {
                powerAction = action as PowerActivityAction;
                roles.ForEach(r =>
                {
                    if (r.DeviceId.Equals(powerAction.DeviceId))
                    {
                        r.PowerOffOrder = powerAction.ActionOrder;
                    }
                });
            }

        }

        /// <summary>
        /// Save callback. On success it stores the account's copy of the activity with the same
        /// ActivityId under "temp/DashboardSelectedActivity" (null if none matches), flags an
        /// account sync and navigates with "save". On error or cancel it logs and throws from the
        /// callback.
        /// </summary>
        public void SaveActivitiesCompleted(ResponseData responseData)
        {
            UIStateHelper.HideBusy();

            if (responseData != null && !responseData.Cancelled && responseData.Error == null)
            {
                if (SelectedActivity != null && GlobalState.Account.Activities != null)
                {
                    Data.Web.Activity currentActivity = GlobalState.Account.Activities.FirstOrDefault(a => a.ActivityId == SelectedActivity.ActivityId);
                    GlobalState.SetValue<Data.Web.Activity>("temp/DashboardSelectedActivity", currentActivity);
                }
                Account.SetAccountSyncRequired(true, false);
                Navigate("save");
                return;
            }

            LogErrorAndThrowException(responseData);
        }

        /// <summary>
        /// Restores the action collections captured in clonedActivity by UpdateProperties,
        /// discarding the grid edits, then navigates with "cancel". This depends on
        /// UpdateProperties having run with a selected activity, because clonedActivity is set only
        /// there.
        /// </summary>
        public void HandleCancelButtonClick()
        {
            SelectedActivity.EnterActions = clonedActivity.EnterActions;
            SelectedActivity.LeaveActions = clonedActivity.LeaveActions;
            Navigate("cancel");
        }

        /// <summary>
        /// Collects device ids for CommandStore.LoadStore. These are activity devices with an id,
        /// minus home-automation devices when that feature is on. Then every home-automation device
        /// not already listed is added, except light bulbs and blinds. The result arrives in
        /// OnGetLanguageCommandsCompleted; if building the list throws, the busy indicator is
        /// hidden and no load starts.
        /// </summary>
        protected void GetLanguageCommands()
        {
            try
            {
                var deviceIds = new ObservableCollection<DeviceId>();
                foreach (var device in ActivityDevices.Where(device => device.Id != null))
                {
                    if (GlobalState.ProductSupportsHomeAutomation)
                    {
                        if (!GlobalState.IsHomeAutomationDevice(device))
                        {
                            deviceIds.Add(device.Id);
                        }
                    }
                    else
                    {
                        deviceIds.Add(device.Id);
                    }
                }

                //reload commands for Home Automation devices that may have been added to ActivityDevices
                foreach (var device in GlobalState.HomeAutomationDevices)
                {
                    if (!deviceIds.Contains(device.Id) && (device.DeviceType != DeviceType.LightBulb && device.DeviceType != DeviceType.Blind))
                    {
                        deviceIds.Add(device.Id);
                    }
                }

                CommandStore.LoadStore(deviceIds, OnGetLanguageCommandsCompleted);
            }
            catch (Exception)
            {
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Load callback. It gives each activity device and each home-automation device its command
        /// list and strips power and input commands from activity devices. It then cleans, sorts
        /// and wraps the actions in grids, and announces the update. The order matters: SortActions
        /// appends the enter actions to ActivitySequences, which UpdateDependentViewModels then
        /// sorts and snapshots.
        /// </summary>
        protected void OnGetLanguageCommandsCompleted(ResponseData data)
        {
            try
            {
                if (IsValidResponseData(data))
                {
                    var activeDevices = new ObservableCollection<Data.Web.Device>();
                    foreach (var device in ActivityDevices)
                    {
                        activeDevices.Add(device);
                    }

                    //need to update commands for HAAs separately since they could have been added to ActivityDevices
                    foreach (var device in GlobalState.HomeAutomationDevices)
                    {
                        activeDevices.Add(device);
                    }

                    foreach (var device in activeDevices)
                    {
                        if (device.Id != null)
                        {
                            // For these two remote models, keyboard, symbol, numeric, function,
                            // modifier and cursor-navigation command groups are filtered out, and
                            // an empty or null result becomes an empty collection; other remotes
                            // get CommandStore's list unchanged.
                            if ((GlobalState.IsActiveRemoteHarmony800()) || (GlobalState.IsActiveRemoteHarmonyTouch()))
                            {
                                var languageCommands = CommandStore.GetCommands(device.Id);

                                if (languageCommands != null && languageCommands.Count > 0)
                                {
                                    device.LanguageCommands = new ObservableCollection<LanguageCommand>(
                                        languageCommands.Where(languageCommand => !languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.KeyboardAlphabets)
                                        && !languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.KeyboardSymbols)
                                        && !languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.SpecialCharacter)
                                        && !languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.KeyboardNumeric)
                                        && !languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.KeyboardFunctions)
                                        && !languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.KeyboardModifiers)
                                        && !languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.KeyboardSpecialModifiers)
                                        && !languageCommand.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.CursorNavigation)
                                        )
                                        );
                                }
                                else
                                {
                                    device.LanguageCommands = new ObservableCollection<LanguageCommand>();
                                }
                            }
                            else
                            {
                                device.LanguageCommands = CommandStore.GetCommands(device.Id);
                            }
                        }
                    }

                    // Only ActivityDevices are stripped, so home-automation devices outside that
                    // list keep their power and input commands.
                    foreach (var device in ActivityDevices)
                    {
                        if (device.Id != null)
                        {
                            device.LanguageCommands = StripPowerAndInputCommands(device.LanguageCommands, device);
                        }
                    }

                    CleanUpActions();

                    SortActions();

                    UpdateDependentViewModels();

                    Messenger.Publish(new UpdateActivityActionMessage());
                }
                else
                {
                    // The exception thrown here is caught by the catch below, so a failed load
                    // hides the busy indicator and leaves the grids unbuilt.
                    LogErrorAndThrowException(data);
                }

                UIStateHelper.HideBusy();
            }
            catch (Exception)
            {
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// Returns the commands a step may use. A null list becomes an empty one, and
        /// home-automation devices keep everything when that feature is on. Other devices lose the
        /// three system power command types and any command whose name starts with "Input" in any
        /// letter case, such as "INPUT 2".
        /// </summary>
        private ObservableCollection<LanguageCommand> StripPowerAndInputCommands(ObservableCollection<LanguageCommand> languageCommands, Data.Web.Device device)
        {
            if (languageCommands == null)
            {
                return new ObservableCollection<LanguageCommand>();
            }

            //Do not strip power commands for HAAs
            if (GlobalState.ProductSupportsHomeAutomation && GlobalState.IsHomeAutomationDevice(device))
            {
                return languageCommands;
            }
            else
            {
                return new ObservableCollection<LanguageCommand>(
                    languageCommands.Where(
                        languageCommand => languageCommand.CommandType != CommandTypes.SystemPowerToggle &&
                                           languageCommand.CommandType != CommandTypes.SystemPowerOn &&
                                           languageCommand.CommandType != CommandTypes.SystemPowerOff &&
                                           !languageCommand.Name.StartsWith(InputCommandStartName, StringComparison.InvariantCultureIgnoreCase)));
            }
        }

        /// <summary>
        /// True only when the response has no error and is not flagged as cancelled.
        /// </summary>
        protected bool IsValidResponseData(ResponseData data)
        {
            if (data.Error == null && !data.Cancelled)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Prefers a store placed in the interaction state and copies it into the task state, so
        /// later task-state lookups, including the one in Activated, find the same instance;
        /// otherwise it keeps the task state's store.
        /// </summary>
        private void ReplaceActivityStoreFromInteractionState()
        {
            _activityStore = State.Interaction.GetState<ActivityStore>("temp/activityStore");
            if (_activityStore != null)
            {
                State.Task.SetState("temp/activityStore", _activityStore);
                return;
            }

            _activityStore = base.State.Task.GetState<ActivityStore>("temp/activityStore");
        }

        /// <summary>
        /// Builds the grid view models over the collections prepared during load. It then splits
        /// the combined sequence into the editable list, its analytics snapshot and the held-aside
        /// volume commands. It must run after SortActions, so that ActivitySequences already holds
        /// the enter actions.
        /// </summary>
        private void UpdateDependentViewModels()
        {
            _dragDropStartPowerActionsDataGridViewModel = new DragDropActionsDataGridViewModel(SequenceMode.PlayActions)
            {
                CommandStore = CommandStore,
                Actions = StartPowerOnActions,
                Devices = ActivityDevices,
                ColumnHeadersRequired = true
            };

            // ActionOrderSeed makes enter-action numbering continue after the power-on steps; with
            // three power steps it is 3.
            _dragDropStartActionsDataGridViewModel = new DragDropActionsDataGridViewModel(SequenceMode.PlayActions)
            {
                IncludeHomeAutomationDevices = GlobalState.ProductSupportsHomeAutomation,
                CommandStore = CommandStore,
                Actions = SelectedActivity.EnterActions,
                Devices = ActivityDevices,
                ColumnHeadersRequired = false,
                ActionOrderSeed = StartPowerOnActions.Count
            };

            // The seed is the count of leave actions; LeaveActions_CollectionChanged keeps it
            // current as leave actions are added or removed.
            _dragDropLeavePowerActionsDataGridViewModel = new DragDropActionsDataGridViewModel(SequenceMode.PlayActions)
            {
                CommandStore = CommandStore,
                Actions = LeavePowerOffActions,
                Devices = ActivityDevices,
                ColumnHeadersRequired = false,
                ActionOrderSeed = SelectedActivity.LeaveActions.Count
            };

            _dragDropLeaveActionsDataGridViewModel = new DragDropActionsDataGridViewModel(SequenceMode.PlayActions)
            {
                CommandStore = CommandStore,
                Actions = SelectedActivity.LeaveActions,
                Devices = ActivityDevices,
                ColumnHeadersRequired = true
            };

           var activityClonedSequence = ActivitySequences.ToObservableCollection();

            //remove volume sequences first
             var cloneList = activityClonedSequence.Where(seq => seq is CommandActivityAction && (seq as CommandActivityAction).TargetLevel == -1);
            // The filter is a deferred query over a copy that is not modified, so it yields the
            // same steps here and in the removal loop below.
            _activityVolumeSequences = cloneList.ToObservableCollection();

            // OrderBy is stable, so steps with equal ActionOrder keep their load order: a device's
            // power step, then its delay (both given the PowerOnOrder), then its input step.
            // Example: PowerOnOrder 2 with a stored delay of 3000 and a selected input gives
            // Power(2), Delay(2, 3), Input(2).
            ActivitySequences = activityClonedSequence.OrderBy(act => act.ActionOrder).ToObservableCollection();

            try
            {
                // A deep copy keeps the snapshot apart from grid edits made to the same action
                // objects; if copying fails, the snapshot holds the same instances as
                // ActivitySequences.
                ActivitySequencesOld = CloneUtils.DeepCopy(activityClonedSequence.ToList()).OrderBy(act => act.ActionOrder).ToObservableCollection();
            }
            catch
            {
                ActivitySequencesOld = activityClonedSequence.OrderBy(act => act.ActionOrder).ToObservableCollection();
            }

            // Volume steps are taken out of both the editable list and the snapshot, and return
            // only at save.
            foreach (var seq in cloneList)
            {
                ActivitySequences.Remove(seq);
                ActivitySequencesOld.Remove(seq);
            }

            _activityActionsDataGridViewModel = new DragDropActionsDataGridViewModel(SequenceMode.PlayActions)
            {
                CommandStore = CommandStore,
                Actions = ActivitySequences,
                Devices = ActivityDevices,
                ColumnHeadersRequired = true,
                CheckAllowDrop = true,
                DisableDelayOnFirstOrLast = true
            };
        }

        /// <summary>
        /// Rebuilds the load-time state for the selected activity, then starts the asynchronous
        /// command load. The clone is taken first, before any collection is touched.
        /// ActivitySequences is emptied before the power and input helpers append to it, and the
        /// devices are set before the descriptions that list them.
        /// </summary>
        private void UpdateProperties()
        {
            if (SelectedActivity != null)
            {
                clonedActivity = Data.Web.Activity.Clone(SelectedActivity);
                ActivitySequences = new ObservableCollection<AbstractActivityAction>();

                UpdateActivityDevices();

                UpdatePowerOnOffActions();

                UpdateDevicesWithInputSetInActivity();

                TitleText = string.Format(Resources.Tasks_Activity_Setup_AddStepsToActivityView.Title, SelectedActivity.Name);
                StartSequencesDescription = string.Format(Resources.Tasks_Activity_Setup_AddStepsToActivityView.StartSequencesDescription, SelectedActivity.Name, GetCommaSeparatedDeviceNameList());
                LeaveSequencesDescription = string.Format(Resources.Tasks_Activity_Setup_AddStepsToActivityView.LeaveSequencesDescription, SelectedActivity.Name, GetCommaSeparatedDeviceNameList());

                GetLanguageCommands();
            }
        }

        /// <summary>
        /// Joins device names with ", " in ActivityDevices order; an empty list gives an empty
        /// string, and devices "TV" and "Receiver" give "TV, Receiver".
        /// </summary>
        private string GetCommaSeparatedDeviceNameList()
        {
            string deviceNames = string.Empty;
            foreach (var device in ActivityDevices)
            {
                if (string.IsNullOrEmpty(deviceNames))
                {
                    deviceNames = device.Name;
                }
                else
                {
                    deviceNames = deviceNames + ", " + device.Name;
                }
            }

            return deviceNames;
        }

        /// <summary>
        /// Rebuilds ActivityDevices from GlobalState.Devices filtered by the store's selected ids,
        /// keeping GlobalState's order; with no selection it returns at once and leaves the current
        /// list as it is.
        /// </summary>
        private void UpdateActivityDevices()
        {
            if (_activityStore.SelectedDevicesInActivity == null || _activityStore.SelectedDevicesInActivity.Count == 0)
            {
                return;
            }

            // Build up our list of allowed input devices for this activity
            var allowedInputDevices = GlobalState.Devices.Where(d => _activityStore.SelectedDevicesInActivity.Contains(d.DeviceId)).ToList();
            if (_activityStore.IsMultiZoneIncludedInActivity() == true)
            {
                // For a multi-zone activity, move the primary device to the end of the list
                Data.Web.Device primaryDevice = allowedInputDevices.First(device => device.DeviceId == _activityStore.GetMainZoneDeviceId());
                allowedInputDevices.Remove(primaryDevice);

                // Add the multi-zone device(s)
                var multiZoneDevices = GlobalState.Devices.Where(d => _activityStore.SelectedZonesInActivity.Contains(d.DeviceId)).ToList();
                // Union appends zone devices that are not already present, so the primary device
                // returns, after the others, only when the zone list contains it.
                allowedInputDevices = allowedInputDevices.Union(multiZoneDevices).ToList();
            }

            // A new collection replaces the old one, raising the property change before it is
            // filled.
            this.ActivityDevices = new ObservableCollection<Data.Web.Device>();
            allowedInputDevices.ForEach(device => { this.ActivityDevices.Add(device); });
        }

        /// <summary>
        /// Builds power steps from the first role of each device. A power-on step needs a
        /// PowerOnOrder and a power feature other than None or NotPowerable, and toggle-type
        /// devices also need non-empty power-on and power-off action lists. Each qualifying device
        /// adds one step to StartPowerOnActions and a twin to ActivitySequences whose Id is the
        /// device id. A delay step is also added when NextDevicePowerOnDelay is positive.
        /// </summary>
        private void UpdatePowerOnOffActions()
        {
            Dictionary<Device, List<AbstractActivityRole>> roles = ActivityRolesHelper.GetRolesAssignedToDevices(SelectedActivity);

            StartPowerOnActions = new ObservableCollection<AbstractActivityAction>();
            foreach (var device in roles)
            {
                if (device.Value != null && device.Value[0].PowerOnOrder != null && device.Key != null && device.Key.PowerFeature != null && device.Key.PowerFeature.PowerTypeId != PowerType.None && device.Key.PowerFeature.PowerTypeId != PowerType.NotPowerable)
                {
                    if (device.Key.PowerFeature.PowerTypeId != PowerType.PowerToggle || (device.Key.PowerFeature.PowerOnActions != null && device.Key.PowerFeature.PowerOnActions.Count != 0 && device.Key.PowerFeature.PowerOffActions != null && device.Key.PowerFeature.PowerOffActions.Count != 0))
                    {
                        StartPowerOnActions.Add(new PowerActivityAction() { ActionOrder = device.Value[0].PowerOnOrder.Value, DeviceId = device.Key.Id, ActivityRoleId = device.Value != null ? device.Value[0].Id : null, PowerType = PowerActionType.On });
                        ActivitySequences.Add(new PowerActivityAction() { Id = device.Key.Id.Value, ActionOrder = device.Value[0].PowerOnOrder.Value, DeviceId = device.Key.Id, ActivityRoleId = device.Value != null ? device.Value[0].Id : null, PowerType = PowerActionType.On });
                        if ((device.Value[0].NextDevicePowerOnDelay ?? 0) > 0)
                        {
                            // The delay shares the power step's ActionOrder, so the stable sort
                            // keeps it right after that step; its Duration is the stored value
                            // divided by 1000, so 3000 becomes 3.
                            ActivitySequences.Add(new DelayActivityAction() { Id = device.Key.Id.Value, ActionOrder = device.Value[0].PowerOnOrder.Value, Duration = (device.Value[0].NextDevicePowerOnDelay ?? 0) / 1000 });
                        }
                    }
                }
            }

            LeavePowerOffActions = new ObservableCollection<AbstractActivityAction>();
            // Power-off steps need a PowerOffOrder, and toggle-type devices also need a non-empty
            // power-on action list; these steps go only into LeavePowerOffActions, never into
            // ActivitySequences.
            foreach (var device in roles)
            {
                if (device.Value != null && device.Value[0].PowerOffOrder != null)
                {
                    if (device.Key.PowerFeature.PowerTypeId != PowerType.PowerToggle || (device.Key != null && device.Key.PowerFeature != null && device.Key.PowerFeature.PowerTypeId != PowerType.None && device.Key.PowerFeature.PowerTypeId != PowerType.NotPowerable && device.Key.PowerFeature.PowerOnActions != null && device.Key.PowerFeature.PowerOnActions.Count != 0))
                    {
                        LeavePowerOffActions.Add(new PowerActivityAction()
                        {
                            ActionOrder = device.Value[0].PowerOffOrder.Value,
                            DeviceId = device.Key.Id,
                            ActivityRoleId = device.Value != null ? device.Value[0].Id : null,
                            PowerType = PowerActionType.Off
                        });
                    }

                }
            }
        }

        /// <summary>
        /// Adds an input step for each device whose first role has a SelectedInput, ordered at that
        /// role's PowerOnOrder or 0 and with the device id as its Id, and records those devices. A
        /// Music activity with exactly one participating device gets no input steps.
        /// </summary>
        private void UpdateDevicesWithInputSetInActivity()
        {
            var rolesDictionary = ActivityRolesHelper.GetRolesAssignedToDevices(SelectedActivity);
            var inputRoleDictionary = new Dictionary<Device, List<AbstractActivityRole>>();

            foreach (var item in rolesDictionary)
            {
                // Special scenario-use case where we need to ensure that we do not autogenerate input role entries 
                if ((SelectedActivity.ParticipatingDeviceIds.Count == 1 && SelectedActivity.Type == ActivityType.Music) == false)
                {
                    if (item.Value != null && item.Value[0] != null && item.Value[0].SelectedInput != null)
                    {
                        inputRoleDictionary.Add(item.Key, item.Value);
                        ActivitySequences.Add(new InputActivityAction() { ActionOrder = item.Value[0].PowerOnOrder ?? 0, DeviceId = item.Key.Id, Id = item.Key.Id.Value, InputState = item.Value[0].SelectedInput });
                    }
                }
            }

            DevicesWithInputSetInActivity = inputRoleDictionary;
        }

        /// <summary>
        /// Reorders each list by ActionOrder in place, clearing and refilling the same collection,
        /// so the bindings and grids that hold these instances stay attached. Enter actions are
        /// also appended to ActivitySequences here, after the power and input steps added during
        /// UpdateProperties.
        /// </summary>
        private void SortActions()
        {
            if (SelectedActivity.EnterActions != null)
            {
                var sortedEnterActions = SelectedActivity.EnterActions.OrderBy(ea => ea.ActionOrder).ToList();
                SelectedActivity.EnterActions.Clear();

                foreach (var action in sortedEnterActions)
                {
                    SelectedActivity.EnterActions.Add(action);
                    ActivitySequences.Add(action);
                }
            }

            if (SelectedActivity.LeaveActions != null)
            {
                var sortedLeaveActions = SelectedActivity.LeaveActions.OrderBy(ea => ea.ActionOrder).ToList();
                SelectedActivity.LeaveActions.Clear();

                foreach (var action in sortedLeaveActions)
                {
                    SelectedActivity.LeaveActions.Add(action);
                }
            }

            if (StartPowerOnActions != null)
            {
                var sortedPowerOnActions = StartPowerOnActions.OrderBy(ea => ea.ActionOrder).ToList();
                StartPowerOnActions.Clear();

                foreach (var action in sortedPowerOnActions)
                {
                    StartPowerOnActions.Add(action);
                }
            }

            if (LeavePowerOffActions != null)
            {
                var sortedPowerOffActions = LeavePowerOffActions.OrderBy(ea => ea.ActionOrder).ToList();
                LeavePowerOffActions.Clear();

                foreach (var action in sortedPowerOffActions)
                {
                    LeavePowerOffActions.Add(action);
                }
            }
        }

        /// <summary>
        /// Drops command and channel steps whose device id is no longer found in the account; other
        /// steps, and steps without a device id, stay. The leave list is refilled in place and then
        /// gets the handler that keeps the leave-power grid's order seed current.
        /// </summary>
        private void CleanUpActions()
        {
            if (SelectedActivity.EnterActions != null)
            {
                var cleanStartActions = SelectedActivity.EnterActions.Where(ea => ValidAction(ea)).ToList();
                SelectedActivity.EnterActions.Clear();

                foreach (var action in cleanStartActions)
                {
                    SelectedActivity.EnterActions.Add(action);
                }
            }

            if (SelectedActivity.LeaveActions != null)
            {
                var cleanLeaveActions = SelectedActivity.LeaveActions.Where(ea => ValidAction(ea)).ToList();
                SelectedActivity.LeaveActions.Clear();

                foreach (var action in cleanLeaveActions)
                {
                    SelectedActivity.LeaveActions.Add(action);
                }

                SelectedActivity.LeaveActions.CollectionChanged += LeaveActions_CollectionChanged;
            }
        }

        /// <summary>
        /// Reacts to changes in SelectedActivity.LeaveActions. The null check covers the clear and
        /// refill in SortActions, which fire before UpdateDependentViewModels creates the grid.
        /// Only Add and Remove update the seed; Clear raises Reset and is ignored.
        /// </summary>
        private void LeaveActions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (LeavePowerActionsDataGridViewModel == null)
            {
                return;
            }

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add ||
                e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                LeavePowerActionsDataGridViewModel.ActionOrderSeed = SelectedActivity.LeaveActions.Count;
            }
        }

        /// <summary>
        /// Example: a command step naming device 42, which the account no longer has, is invalid; a
        /// delay step is always valid.
        /// </summary>
        private bool ValidAction(AbstractActivityAction action)
        {
            var commandAction = action as CommandActivityAction;
            if (commandAction != null && commandAction.DeviceId != null &&
                GlobalState.Account.GetDeviceById(Convert.ToInt64(commandAction.DeviceId.Value)) == null)
            {
                return false;
            }
            var channelAction = action as ChannelActivityAction;
            if (channelAction != null && channelAction.DeviceId != null &&
                GlobalState.Account.GetDeviceById(Convert.ToInt64(channelAction.DeviceId.Value)) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Logs the response's error message twice, together with its cancelled flag, under
        /// SaveActivities, then throws an Exception that carries the message; the response passed
        /// in must have a non-null Error.
        /// </summary>
        private static void LogErrorAndThrowException(ResponseData responseData)
        {
            ClientSideLogger.Log(TargetOperation.SaveActivities, UserEventType.Exception, TargetType.RestService,
                SubType.Client, new NameValuePair { Name = "Error", Value = responseData.Error.Message },
                new NameValuePair { Name = "data.Error", Value = responseData.Error.Message },
                new NameValuePair { Name = "data.Cancelled", Value = responseData.Cancelled.ToString() });

            throw new Exception(responseData.Error.Message);
        }
    }
}
