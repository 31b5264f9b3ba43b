/*
 * Code-behind for a welcome screen. On each activation it hands the embedded welcome control's
 * view model to the screen's view model, then reacts to string signals from the guided control.
 * "Cancel" either navigates straight back for a returning user adding a remote or asks the user to
 * confirm, and a confirmed cancel logs out. "Next" advances through the view model.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views
{
    using Library.Common;
    using Library.Common.Controls;
    using Library.Core.Controls;
    using Library.WFM.Silverlight.Data;
    using Library.WFM.Silverlight.Views;
    using MartiniWeb.Common.State;
    using MartiniWeb.Tasks.Account.Login.UserControls;
    using MartiniWeb.Tasks.Account.Login.ViewModels;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public partial class WelcomeView : View
    {
        #region Methods

        public WelcomeView()
        {
            InitializeComponent();
        }

        public override void Activate(bool activate)
        {
            // The view model link is set after the base call whatever the flag's value, so it also
            // runs on deactivation.
            base.Activate(activate);
            (this.ViewModel as WelcomeViewModel).WelcomeUserControlViewModel =
                (this.WelcomeUserControl.ViewModel as WelcomeUserControlViewModel);
        }

        private void GuidedControl_OperationComplete(object sender, EventArgs<string> e)
        {
            switch (e.Value)
            {
                case "Cancel":
                    // The busy indicator is hidden before either cancel branch runs.
                    UIStateHelper.HideBusy();
                    if (GlobalState.GetValue<bool>("/martiniWeb/account/IsReturningUserAddingRemote"))
                    {
                        GlobalState.SetValue<bool>("/martiniWeb/isHouseholdRetrieveRequired", false);
                        base.Navigate("cancel");
                    }
                    else
                    {
                        CancelConfirmControl.OpenConfirmationDialog();
                    }

                    break;

                case "Next":
                    (this.ViewModel as WelcomeViewModel).NavigateNext();
                    break;

                // Any other operation string is ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the confirmation from the dialog opened in the Cancel branch by logging the user
        /// out.
        /// </summary>
        protected void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            var sharedEvents = new SharedEvents();
            sharedEvents.logout();
        }

        #endregion Methods
    }
}
