/*
 * Drives the guided-setup step where the user picks the starting channel for an activity, and
 * exposes header, help and cancel-dialog text for the view to bind to. Each time the state list
 * changes, it reloads the shared ActivityStore, refreshes that text, hides Back and clears the
 * global cancelled flag. The Next button state is read from the attached user-control model, and
 * that model's change notifications are passed on so bindings re-read it. When the guided control
 * reports an outcome, SetActions first copies the selected channel, or empty strings, onto the
 * store's activity, and only then does the step navigate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Calbelia.Harmony.Web.Library.Models;
    /// <summary>
    /// Binds the starting-channel step; its properties raise PropertyChanged by name so the view
    /// refreshes on each set.
    /// </summary>
    public class AddActivityStartingChannelSelectorViewModel : ViewModel
    {
        #region Local Variables

        /// <summary>
        /// Activity being built, shared with the other setup steps under the "temp/activityStore"
        /// key; it is only assigned by ReplaceActivityStoreFromInteractionState, so SetText and
        /// SetActions rely on a state-list change having run first.
        /// </summary>
        private ActivityStore m_ActivityStore;
        /// <summary>
        /// Backing field for the user-control model that NextButtonState reads through.
        /// </summary>
        private AddActivityStartingChannelSelectorUserControlModel addActivityStartingChannelSelectorUserControlModel;

        #endregion Local Variables

        #region Properties

        /// <summary>
        /// Set to Unavailable on every store reload, so this step never offers Back.
        /// </summary>
        private GuidedFlowCommandState m_BackButtonState;
        public GuidedFlowCommandState BackButtonState
        {
            get
            {
                return m_BackButtonState;
            }
            set
            {
                m_BackButtonState = value;
                RaisePropertyChanged("BackButtonState");
            }
        }

        /// <summary>
        /// Subtitle text for the cancel confirmation dialog, chosen by SetText from whether the
        /// activity is already saved.
        /// </summary>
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
        /// Inner guided control whose NextButtonState changes are passed on through
        /// AddActivityStartingChannelSelectorControl_PropertyChanged.
        /// </summary>
        private IGuidableViewModel m_AddActivityStartingChannelSelectorControl;
        public IGuidableViewModel AddActivityStartingChannelSelectorControl
        {
            get
            {
                return m_AddActivityStartingChannelSelectorControl;
            }
            set
            {
                // Reassigning the same instance is skipped, so the handler is never attached
                // twice; a replaced control is unsubscribed so it stops raising NextButtonState
                // here.
                if (m_AddActivityStartingChannelSelectorControl != value)
                {
                    if (m_AddActivityStartingChannelSelectorControl != null)
                        m_AddActivityStartingChannelSelectorControl.PropertyChanged -= AddActivityStartingChannelSelectorControl_PropertyChanged;

                    m_AddActivityStartingChannelSelectorControl = value;
                    m_AddActivityStartingChannelSelectorControl.PropertyChanged += AddActivityStartingChannelSelectorControl_PropertyChanged;
                }
            }
        }
        
        private string devicePartiallySetupWarningControlSubTitle1;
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
        /// Drives the cancel confirmation dialog; both cancel-dialog handlers set it back to false.
        /// </summary>
        private bool isOpenCancelConfirmControlConfirmationDialog;
        public bool IsOpenCancelConfirmControlConfirmationDialog
        {
            get
            {
                return isOpenCancelConfirmControlConfirmationDialog;
            }
            set
            {
                isOpenCancelConfirmControlConfirmationDialog = value;
                RaisePropertyChanged("IsOpenCancelConfirmControlConfirmationDialog");
            }
        }

        private bool isOpenDevicePartiallySetupWarningControlConfirmationDialog;
        public bool IsOpenDevicePartiallySetupWarningControlConfirmationDialog
        {
            get
            {
                return isOpenDevicePartiallySetupWarningControlConfirmationDialog;
            }
            set
            {
                isOpenDevicePartiallySetupWarningControlConfirmationDialog = value;
                RaisePropertyChanged("IsOpenDevicePartiallySetupWarningControlConfirmationDialog");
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

        private string m_HelpTextSource;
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
        /// Has no backing field: each read goes to the user-control model, so that model must be
        /// assigned before the view binds. The two relay handlers raise the change for this
        /// property.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get
            {
                return AddActivityStartingChannelSelectorUserControlModel.NextButtonState; 
            }
        }

        #endregion  Properties

        #region Public methods

        private List<Zone> zones = new List<Zone>();

        public AddActivityStartingChannelSelectorViewModel()
        {
            
        }

        /// <summary>
        /// The store is reloaded before the base call, so the text and Back state are already
        /// current when the base handling runs.
        /// </summary>
        protected override void StateListChanged()
        {
            ReplaceActivityStoreFromInteractionState();

            base.StateListChanged();
        }

        /// <summary>
        /// Swapping the model moves the NextButtonState relay subscription from the old instance to
        /// the new one; assigning the same instance again changes nothing.
        /// </summary>
        public AddActivityStartingChannelSelectorUserControlModel AddActivityStartingChannelSelectorUserControlModel
        {
            get
            {
                return addActivityStartingChannelSelectorUserControlModel;
            }
            set
            {
                if (addActivityStartingChannelSelectorUserControlModel != value)
                {
                    if (addActivityStartingChannelSelectorUserControlModel != null)
                        addActivityStartingChannelSelectorUserControlModel.PropertyChanged -= AddActivityStartingChannelSelectorUserControlModel_PropertyChanged;

                    addActivityStartingChannelSelectorUserControlModel = value;
                    addActivityStartingChannelSelectorUserControlModel.PropertyChanged += AddActivityStartingChannelSelectorUserControlModel_PropertyChanged;
                }
            }
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Interaction state takes precedence. A store found there is copied into task state under
        /// the same key, so later reloads can still find it after interaction state no longer holds
        /// it. When interaction state has none, the copy kept in task state is used instead.
        /// </summary>
        private void ReplaceActivityStoreFromInteractionState()
        {
            m_ActivityStore = State.Interaction.GetState<ActivityStore>("temp/activityStore");

            if (m_ActivityStore != null)
                State.Task.SetState<ActivityStore>("temp/activityStore", m_ActivityStore);
            else
                m_ActivityStore = State.Task.GetState<ActivityStore>("temp/activityStore");

            // SetText reads IsSavedActivity, so it must run after the store is resolved above.
            SetText();

            BackButtonState = GuidedFlowCommandState.Unavailable;

            // Clears the flag that CancelConfirmControl_CancelConfirmed sets to true, so
            // re-entering this step starts out not cancelled.
            GlobalState.SetValue<bool>("CancelledActivity", false);
        }

        #region Event Handler
        
        /// <summary>
        /// Passes the inner control's NextButtonState change on as this view model's own
        /// NextButtonState change; other property names are ignored.
        /// </summary>
        void AddActivityStartingChannelSelectorControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NextButtonState")
            {
                RaisePropertyChanged("NextButtonState");
            }
        }
        
        /// <summary>
        /// Runs when the user confirms cancelling: it closes the dialog and records the
        /// cancellation globally. In the integration flow the operation is ended through
        /// FlaskIntegrationHelper and no navigation happens; otherwise the step navigates to
        /// "cancel".
        /// </summary>
        public void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            IsOpenCancelConfirmControlConfirmationDialog = false;
            GlobalState.SetValue<bool>("CancelledActivity", true);

            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }

            Navigate("cancel");
        }

        public void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
        {
           // Runs before the switch for every outcome, so the channel choice is written onto the
           // activity before any navigation.
           SetActions();

            switch (e.Value)
            {
                case "Cancel":
 
                    // A "Cancel" outcome navigates to "previous" here rather than opening the
                    // confirmation dialog.
                    Navigate("previous");
                    break;

                case "Previous":                    

                    break;

                case "Next":                    
                    // The next step is not fixed here; NavigationController resolves it from this
                    // view model and "next". Values other than the three cases leave the step
                    // where it is.
                    Navigate(NavigationController.ResolveNavigation(this, "next"));
                    break;
            }
        }

        /// <summary>
        /// Copies the store's selected starting channel onto the activity returned by GetActivity,
        /// as its default channel number, station and station name. It needs m_ActivityStore to be
        /// loaded already.
        /// </summary>
        public void SetActions()
        {
            //save the activity object
            Data.Web.Activity activity = m_ActivityStore.GetActivity();

            // A channel counts as chosen only if it exists and its station has non-whitespace
            // text. For example, a channel with number "5" and station "  " takes the else branch
            // and clears all three defaults.
            if (m_ActivityStore.SelectedStartingChannelInActivity != null && !string.IsNullOrWhiteSpace(m_ActivityStore.SelectedStartingChannelInActivity.station))
                {
                  activity.DefaultChannel = m_ActivityStore.SelectedStartingChannelInActivity.number;
                  activity.DefaultStation = m_ActivityStore.SelectedStartingChannelInActivity.station;
                  activity.DefaultStationName = m_ActivityStore.SelectedStartingChannelInActivity.name;
                 }
            else
                {
                    // Empty strings rather than null, so an activity without a valid choice still
                    // carries defined, empty defaults.
                    activity.DefaultChannel = string.Empty;
                    activity.DefaultStation = string.Empty;
                    activity.DefaultStationName = string.Empty;
                }
            
        }

        /// <summary>
        /// Closes the dialog and leaves the global cancelled flag and the current step unchanged.
        /// </summary>
        public void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
            IsOpenCancelConfirmControlConfirmationDialog = false;
        }
        #endregion Event Handlers

        /// <summary>
        /// Passes the user-control model's NextButtonState change on so that bindings re-read the
        /// pass-through NextButtonState property.
        /// </summary>
        private void AddActivityStartingChannelSelectorUserControlModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NextButtonState")
            {
                RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// For a saved activity it uses the change-activity header and a single subtitle. For a new
        /// activity it uses the add header and joins the two subtitles with one space, e.g. "A" and
        /// "B" become "A B". The help document follows GlobalState.IsActiveRemoteHarmony350().
        /// </summary>
        private void SetText()
        {
            if (m_ActivityStore.IsSavedActivity == true)
            {
                HeaderText = Tasks_Activity_Setup_AddActivityStartingChannelSelectorView.HeaderTextChangeActivity;
                CancelConfirmationSubTitle1 = Tasks_Activity_Setup_AddActivityZoneSelectorView.CancelConfirmationSubTitle1;
            }
            else

            {
                HeaderText = Tasks_Activity_Setup_AddActivityStartingChannelSelectorView.HeaderText;
                CancelConfirmationSubTitle1 = Tasks_Activity_Setup_AddActivityStartingChannelSelectorView.CancelConfirmationSubTitle1 + " " +
                                              Tasks_Activity_Setup_AddActivityStartingChannelSelectorView.CancelConfirmationSubTitle2;
            }

            if (GlobalState.IsActiveRemoteHarmony350())
            {
                HelpTextSource = Tasks_Activity_Setup_AddActivityStartingChannelSelectorView.HelpDocumentForTempleton;
            }
            else
                HelpTextSource = Tasks_Activity_Setup_AddActivityStartingChannelSelectorView.HelpDocument;
        }

        #endregion  Private methods

    }

}
