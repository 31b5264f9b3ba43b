/*
 * Code-behind for an add-device wizard step in which each click handler forwards to exactly one
 * view model method, so the view itself keeps no state. Cancel takes two steps: the button only
 * opens the confirmation dialog, and the view model hears of it only after CancelConfirmed fires.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class ConfirmCommandsInputMenuView : View
    {
        /// <summary>
        /// Code-behind for the step that confirms the commands driving the device's input menu: the
        /// menus are bound to the view model's commands and picks, and the buttons, the command
        /// missing links and the cancel confirmation hand on to its handlers.
        /// </summary>
        public ConfirmCommandsInputMenuView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model is cast on every access. The as-cast gives null when a different view
        /// model type is attached, and each handler below would then throw a
        /// NullReferenceException.
        /// </summary>
        private ConfirmCommandsInputMenuViewModel ConfirmCommandsInputMenuViewModel
        {
            get { return ViewModel as ConfirmCommandsInputMenuViewModel; }
        }

        private void showInputMenuButton_Click(object sender, RoutedEventArgs e)
        {
            ConfirmCommandsInputMenuViewModel.HandleShowInputMenuCommandNameClick();
        }

        /// <summary>
        /// Moving down maps to the view model's next input command name, and moving up maps to the
        /// previous one.
        /// </summary>
        private void moveDownInputButton_Click(object sender, RoutedEventArgs e)
        {
            ConfirmCommandsInputMenuViewModel.HandleNextInputCommandNameClick();
        }

        private void moveUpInputButton_Click(object sender, RoutedEventArgs e)
        {
            ConfirmCommandsInputMenuViewModel.HandlePreviousInputCommandNameClick();
        }

        private void selectInputButton_Click(object sender, RoutedEventArgs e)
        {
            ConfirmCommandsInputMenuViewModel.HandleSelectHighlightedInputCommandNameClick();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CancelConfirmControl.OpenConfirmationDialog();
        }

        private void CancelConfirmControl_CancelConfirmed(object sender, System.EventArgs e)
        {
            ConfirmCommandsInputMenuViewModel.HandleCancelClick();
        }

        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            ConfirmCommandsInputMenuViewModel.HandlePreviousClick();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            ConfirmCommandsInputMenuViewModel.HandleNextClick();
        }

        /// <summary>
        /// A new CancelConfirmationControl is assigned here, replacing any instance the field
        /// already held. CancelConfirmControl_CancelConfirmed is not attached to the new instance
        /// here.
        /// </summary>
        public void InitializeProgramaticComponents()
        {
            this.CancelConfirmControl = new Library.Core.Controls.CancelConfirmationControl();
        }
    }
}
