/*
 * Hosts the multi-command teaching control and turns its guided-flow results into confirmation
 * dialogs and navigation. The constructor gives the page's view model a reference to the control's
 * view model. Activate attaches the OperationComplete handler while the page is active and
 * detaches it when inactive. Cancel and skip choices go through CancelConfirmationControl dialogs,
 * and leaving the flow de-initializes the control's view model before navigating.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Library.Core.Controls;
    using Library.WFM.Core.Views;
    using Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.ViewModels;
    using Library.Models;

    public partial class TeachIrView : Library.WFM.Silverlight.Views.View
    {
        public TeachIrView()
        {
            this.InitializeComponent();

            // Without a page view model there is nothing to give the control's view model to, so
            // the link is skipped.
            if (this.ViewModel != null)
            {
                //Extract the child views ViewModel from the Usercontrol instance.
                (this.ViewModel as ViewModels.TeachIrViewModel).TeachIrUserControlModel = (this.teachIrUserControl.ViewModel as TeachIrUserControlModel);
            }
        }

        /// <summary>
        /// Call this as a pseudo Load method
        /// GuidedControl operation might be fired before the control was loaded. Rather duplicate the subscription here
        /// Not elegant, but will do the job until another solution is found.
        /// </summary>
        public override void Activate(bool activate)
        {
            base.Activate(activate);
            if (activate)
            {
                (this.teachIrUserControl.ViewModel as IGuidableOperation).OperationComplete += new EventHandler<Library.Common.EventArgs<string>>(GuidedControl_OperationComplete);
            }
            else
            {
                (this.teachIrUserControl.ViewModel as IGuidableOperation).OperationComplete -= new EventHandler<Library.Common.EventArgs<string>>(GuidedControl_OperationComplete);
            }
        }

        /// <summary>
        /// Dynamically adding the controls, add interfaces and other properties.
        /// </summary>
        protected void InitializeProgrammaticComponent()
        {
            CancelConfirmControl = new CancelConfirmationControl();
            SkipAllCommandsControl = new CancelConfirmationControl();
            this.teachIrUserControl = new Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.UserControls.TeachIrUserControl();
        }

        /// <summary>
        /// "Cancel" and "SkipWarning" only open a dialog and navigate later from its result; "Back"
        /// de-initializes and navigates at once; any other value is ignored.
        /// </summary>
        protected void GuidedControl_OperationComplete(object sender, Library.Common.EventArgs<string> e)
        {
            switch( e.Value)
            {
                case "Cancel":
                    CancelConfirmControl.OpenConfirmationDialog();
                    break;
                case "SkipWarning":
                    SkipAllCommandsControl.OpenConfirmationDialog();
                    break;
                case "Back":
                    (this.teachIrUserControl.ViewModel as TeachIrUserControlModel).DeInitialize();
                    Navigate("back");
                    break;
                default:break;
            }
        }

        /// <summary>
        /// Confirming cancel de-initializes the teaching control before leaving the flow.
        /// </summary>
        protected void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            (this.teachIrUserControl.ViewModel as TeachIrUserControlModel).DeInitialize();
            NavigateToAddDeviceOrSummaryPage();
        }

        /// <summary>
        /// Aborting the skip dialog also leaves the flow, in the same way as a confirmed cancel.
        /// </summary>
        protected void SkipAllCommandsControl_CancelAborted(object sender, EventArgs e)
        {
            (this.teachIrUserControl.ViewModel as TeachIrUserControlModel).DeInitialize();
            NavigateToAddDeviceOrSummaryPage();
        }

        /// <summary>
        /// Confirming the skip does not navigate; it only resets the teaching control's list of
        /// commands to learn.
        /// </summary>
        protected void SkipAllCommandsControl_CancelConfirm(object sender, EventArgs e)
        {
            (this.teachIrUserControl.ViewModel as TeachIrUserControlModel).ResetCommandsToLearnList();
        }

        #region Private Helper methods

        /// <summary>
        /// An account with zero devices goes to the "canceladddevice" target; one or more devices
        /// go to "cancelsummary".
        /// </summary>
        private void NavigateToAddDeviceOrSummaryPage()
        {
            if (GlobalState.Account.Devices.Count == 0)
            {
                Navigate("canceladddevice");
            }
            else
            {
                Navigate("cancelsummary");
            }
        }

        /// <summary>
        /// Both buttons forward to the teaching control's view model through IGuidableViewModel
        /// rather than navigating here.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (this.teachIrUserControl.ViewModel as IGuidableViewModel).Next();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            (this.teachIrUserControl.ViewModel as IGuidableViewModel).Cancel();
        }

        #endregion
    }
}
