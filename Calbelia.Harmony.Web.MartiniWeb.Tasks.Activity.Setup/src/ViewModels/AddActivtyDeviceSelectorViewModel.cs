/*
 * Drives the guided-setup step where devices are chosen for an activity, and exposes header, help
 * and cancel-dialog text for the view to bind to. On each state-list change it reloads the shared
 * ActivityStore, sets the text, and decides whether Back is shown from a "temp/previousview" entry
 * in task state. That entry is cleared once it has been read. The Next button state comes from the
 * attached user-control model, and is re-raised both when that model changes it and when the model
 * is replaced. Guided-control outcomes open the cancel dialog, go back, or resolve the next step.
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
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    /// <summary>
    /// Binds the device-selection step; its property sets raise PropertyChanged for the view.
    /// </summary>
    public class AddActivtyDeviceSelectorViewModel : ViewModel
    {
        #region Local Variables

        /// <summary>
        /// Shared activity under "temp/activityStore", assigned only on a state-list change;
        /// SetText reads it.
        /// </summary>
        private ActivityStore m_ActivityStore;
        private AddActivtyDeviceSelectorUserControlModel addActivtyDeviceSelectorUserControlModel;

        #endregion Local Variables

        #region Properties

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
        /// Decided on each reload: Unavailable only when the name-change step is recorded as the
        /// previous view, Enabled otherwise.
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
        /// Inner guided control whose NextButtonState changes are passed on; a replaced control is
        /// detached first so that it stops notifying this view model.
        /// </summary>
        private IGuidableViewModel m_AddActivityDeviceSelectorControl;
        public IGuidableViewModel AddActivityDeviceSelectorControl
        {
            get
            {
                return m_AddActivityDeviceSelectorControl;
            }
            set
            {
                if (m_AddActivityDeviceSelectorControl != value)
                {
                    if (m_AddActivityDeviceSelectorControl != null)
                        m_AddActivityDeviceSelectorControl.PropertyChanged -= AddActivityDeviceSelectorControl_PropertyChanged;

                    m_AddActivityDeviceSelectorControl = value;
                    m_AddActivityDeviceSelectorControl.PropertyChanged += AddActivityDeviceSelectorControl_PropertyChanged;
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
        /// Opened by a "Cancel" outcome and closed by both cancel-dialog handlers.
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


        /// <summary>
        /// Reads through the user-control model on every access, so the model must be assigned
        /// before binding.
        /// </summary>
        public GuidedFlowCommandState NextButtonState 
        {  
                    get 
                    {  
                        return AddActivtyDeviceSelectorUserControlModel.NextButtonState; 
                    } 
                }


        #endregion  Properties

        #region Public methods

        private List<Device> devices = new List<Device>();

        public AddActivtyDeviceSelectorViewModel()
        {
            
        }

        /// <summary>
        /// The store is reloaded before the base call so text and Back state are set first.
        /// </summary>
        protected override void StateListChanged()
        {
            ReplaceActivityStoreFromInteractionState();

            base.StateListChanged();
        }

        public AddActivtyDeviceSelectorUserControlModel AddActivtyDeviceSelectorUserControlModel
        {
            get
            {
                return addActivtyDeviceSelectorUserControlModel;
            }
            set
            {
                if (addActivtyDeviceSelectorUserControlModel != value)
                {
                    if (addActivtyDeviceSelectorUserControlModel != null)
                        addActivtyDeviceSelectorUserControlModel.PropertyChanged -= AddActivtyDeviceSelectorUserControlModel_PropertyChanged;

                    addActivtyDeviceSelectorUserControlModel = value;
                    addActivtyDeviceSelectorUserControlModel.PropertyChanged += AddActivtyDeviceSelectorUserControlModel_PropertyChanged;
                    // Because NextButtonState reads through this model, swapping the model changes
                    // its value without any event from the model, so the change is raised here
                    // directly.
                    RaisePropertyChanged("NextButtonState");
                }
            }
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Interaction state takes precedence, and a store found there is copied into task state
        /// under the same key; otherwise the task-state copy is used.
        /// </summary>
        private void ReplaceActivityStoreFromInteractionState()
        {
            m_ActivityStore = State.Interaction.GetState<ActivityStore>("temp/activityStore");

            if (m_ActivityStore != null)
                State.Task.SetState<ActivityStore>("temp/activityStore", m_ActivityStore);
            else
                m_ActivityStore = State.Task.GetState<ActivityStore>("temp/activityStore");

            // Runs after the store lookup because SetText reads IsSavedActivity.
            SetText();

            // Back is hidden only when the entry exists and its runtime type is exactly
            // ChangeActivityNameViewModel, since a subclass fails the GetType comparison. A
            // missing entry, or any other type, enables Back.
            if (State.Task.GetState<ChangeActivityNameViewModel>("temp/previousview") != null &&
                State.Task.GetState<ChangeActivityNameViewModel>("temp/previousview").GetType() == typeof(ChangeActivityNameViewModel))
            {
                BackButtonState = GuidedFlowCommandState.Unavailable;
            }
            else
            {
                BackButtonState = GuidedFlowCommandState.Enabled;
            }

            // The entry is cleared after it is read, so a later reload enables Back unless the
            // entry has been stored again by then.
            State.Task.SetState<ChangeActivityNameViewModel>("temp/previousview", null);
            // Resets the cancelled flag on entry; CancelConfirmControl_CancelConfirmed sets it to
            // true.
            GlobalState.SetValue<bool>("CancelledActivity", false);
        }

        #region Event Handler

        void AddActivityDeviceSelectorControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NextButtonState")
            {
                RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// Closes the dialog and marks the activity cancelled. In the integration flow
        /// FlaskIntegrationHelper ends the operation and the method returns; otherwise the step
        /// navigates to "cancel".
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

        /// <summary>
        /// "Cancel" opens the confirmation dialog instead of leaving, "Previous" goes back, and
        /// "Next" lets NavigationController choose the target. Unmatched values do nothing.
        /// </summary>
        public void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
        {
            switch (e.Value)
            {
                case "Cancel":

                    IsOpenCancelConfirmControlConfirmationDialog = true;
                    break;

                case "Previous":

                    Navigate("previous");
                    break;

                case "Next":
                    Navigate(NavigationController.ResolveNavigation(this, "next"));
                    break;
            }
        }

        /// <summary>
        /// Closes the dialog only; the cancelled flag and the current step stay as they are.
        /// </summary>
        public void CancelConfirmControl_CancelAborted(object sender, EventArgs e)
        {
            IsOpenCancelConfirmControlConfirmationDialog = false;
        }
        #endregion Event Handlers

        /// <summary>
        /// Passes the user-control model's NextButtonState change on so bindings re-read the
        /// pass-through property.
        /// </summary>
        private void AddActivtyDeviceSelectorUserControlModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NextButtonState")
            {
                RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// A saved activity gets the change-activity header and a single subtitle; a new one gets
        /// the add header and both subtitles joined by one space. The help document is picked by
        /// GlobalState.IsActiveRemoteHarmony350().
        /// </summary>
        private void SetText()
        {
            if (m_ActivityStore.IsSavedActivity == true)
            {
                HeaderText = Tasks_Activity_Setup_AddActivtyDeviceSelectorView.HeaderTextChangeActivity;
                CancelConfirmationSubTitle1 = Tasks_Activity_Setup_AddActivtyDeviceSelectorView.CancelConfirmationSubTitle1;
            }
            else

            {
                HeaderText = Tasks_Activity_Setup_AddActivtyDeviceSelectorView.HeaderText;
                CancelConfirmationSubTitle1 = Tasks_Activity_Setup_AddActivtyDeviceSelectorView.CancelConfirmationSubTitle1 + " " +
                                              Tasks_Activity_Setup_AddActivtyDeviceSelectorView.CancelConfirmationSubTitle2;
            }

            if (GlobalState.IsActiveRemoteHarmony350())
            {
                HelpTextSource = Tasks_Activity_Setup_AddActivtyDeviceSelectorView.HelpDocumentForTempleton;
            }
            else
                HelpTextSource = Tasks_Activity_Setup_AddActivtyDeviceSelectorView.HelpDocument;
        }

        #endregion  Private methods
    }
}
