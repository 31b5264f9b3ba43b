/*
 * Code-behind for a view that hosts a confirm-IR user control and turns that control's completion
 * results into navigation. The constructor hands the control's view model to the page's view
 * model, and the completion event is subscribed only once the view has loaded. Each result string
 * maps to its own navigation step. Abort and forward results first remove a stored
 * navigation-source value from global state. Back instead deinitializes the control model and
 * records the previous view. A skip warning opens a confirmation dialog, and aborting that dialog
 * sets a skip flag and calls the control model's LastChance.
 */
using System;
using System.Windows;

using Calbelia.Harmony.Web.Data.Web;

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Core;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;

using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Views
{
    public partial class MultiCodeDeviceLanguageView : View
    {
        public MultiCodeDeviceLanguageView()
        {
            // This must run before the next statement, which reads confirmIRUserControl. The hard
            // casts there throw on a type mismatch, while the 'as' cast leaves the property null.
            this.InitializeComponent();
            ((MultiCodeDeviceLanguageViewModel) this.ViewModel).ConfirmIrUserControlModel = ((StatefulUserControl)this.confirmIRUserControl).ViewModel as ConfirmIrUserControlModel;
            // The view subscribes to the control's completion event only after it has loaded.
            this.Loaded += this.View_Loaded;
        }

        /// <summary>
        /// Creates the cancel-confirmation control and the confirm-IR control in code, replacing
        /// whatever those fields held.
        /// </summary>
        protected void InitializeProgrammaticComponents()
        {
            //Cancel Confirm Control
            this.CancelConfirmControl = new Library.Core.Controls.CancelConfirmationControl();

            //confirmIRUserControl
            this.confirmIRUserControl = new Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ConfirmIrUserControl();
        }

        /// <summary>
        /// The control's view model must implement IGuidableOperation, or this cast throws.
        /// </summary>
        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            ((IGuidableOperation)((StatefulUserControl)this.confirmIRUserControl).ViewModel).OperationComplete += this.MultiCodeDeviceLanguageView_OperationComplete;
        }

        /// <summary>
        /// Dispatches on the result string. Any value not matched below does nothing.
        /// </summary>
        protected void MultiCodeDeviceLanguageView_OperationComplete(object sender, EventArgs<string> e)
        {
            switch (e.Value)
            {
                case "Abort":

                    this.CleanBackwardNavigationState();

                    //If the user has no additional device we need to abort both Add device and Detect device.
                    if (GlobalState.Account.Devices.Count == 0)
                    {
                        Navigate("cancelmodelsearch");
                    }
                    else
                    {
                        // For example, with two devices already on the account, only the
                        // add-device step is cancelled.
                        Navigate("canceladddevice");
                    }
                    break;

                case "Back":

                    ((ConfirmIrUserControlModel)((StatefulUserControl)this.confirmIRUserControl).ViewModel).DeInitialize();
                    // Records "addprivatedevice" as the previous view before navigating back.
                    // Unlike the forward paths, Back leaves the navigation-source value in place.
                    this.ViewModel.SetStateValue(StateType.GlobalState, "temp/previousview", "addprivatedevice");

                    Navigate("back");
                    break;

                case "Next":

                    this.CleanBackwardNavigationState();
                    Navigate("next");
                    break;

                //Confirms Language Skip Warning
                case "SkipWarning":
                    // The user's answer comes back through SkipAlertControl_CancelConfirmed or
                    // SkipAlertControl_CancelAborted.
                    this.SkipAlertControl.OpenConfirmationDialog();
                    break;

                case "NextScart":

                    this.CleanBackwardNavigationState();
                    Navigate("nexttoscartview");
                    break;
            }
        }

        private void CleanBackwardNavigationState()
        {
            //This state var is section becomes invalid when the view navigates forward
            if (this.ViewModel.State[StateType.GlobalState].GetState<string>(@"/martiniWeb/originalRemoteViewNavigationSource") != null)
            {
                // The value is removed only when a non-null string is stored under this key, so a
                // missing key is skipped.
                this.ViewModel.State[StateType.GlobalState].RemoveState("/martiniWeb/originalRemoteViewNavigationSource");
            }
        }

        private void SkipAlertControl_CancelConfirmed(object sender, EventArgs e)
        {
        }

        private void SkipAlertControl_CancelAborted(object sender, EventArgs e)
        {
            // The skip flag is written to global state before LastChance is called on the control
            // model.
            GlobalState.SetValue<bool>(@"/martiniWeb/isDeviceFixFlowIncorrectLanguageTeachCommandsSkipped", true);
            ((ConfirmIrUserControlModel)((StatefulUserControl)this.confirmIRUserControl).ViewModel).LastChance();
        }

        /// <summary>
        /// The OK, Yes and No handlers all just close the alert dialog, whatever the answer.
        /// </summary>
        private void AlertPopupContent_OnOk(object sender, EventArgs e)
        {
            this.AlertPopupControl.CloseDialog();
        }

        private void AlertPopupContent_OnYes(object sender, EventArgs e)
        {
            this.AlertPopupControl.CloseDialog();
        }

        private void AlertPopupContent_OnNo(object sender, EventArgs e)
        {
            this.AlertPopupControl.CloseDialog();
        }
    }
}
