/*
 * Dashboard panel for activities whose click handlers do no work of their own: each forwards the
 * click to the view model, a contact page launcher, a settings popup or a navigation message. The
 * view model is reached by casting the inherited ViewModel property, so every view model handler
 * depends on that cast succeeding. Activate and Deactivate take no action.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Net.NetworkInformation;

using Calbelia.Harmony.Web.Library;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Contracts;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;

using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.Utils;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls
{
    public partial class ActivityControl : StatefulUserControl, IDashBoardControl
    {
        public ActivityControl()
            : base()
        {
            // Loads the XAML and creates the named elements, such as the popups and TabControl
            // used by ViewSettings_Click, so it must run before any handler fires.
            InitializeComponent();
        }

        #region IWFMControl Members

        public void Activate(IState interactionState)
        {
        }

        public void Deactivate()
        {

        }

        #endregion

      
        /// <summary>
        /// The as cast returns null when ViewModel is unset or of another type, and the handlers
        /// below then fail on the call.
        /// </summary>
        private ActivityControlViewModel ActivityControlViewModel
        {
            get { return ViewModel as ActivityControlViewModel; }
        }

        private void AddActivityButton_Click(object sender, RoutedEventArgs e)
        {
            ActivityControlViewModel.HandleAddActivityRequest();
        }

        private void ChangeActivityButton_Click(object sender, RoutedEventArgs e)
        {
            ActivityControlViewModel.HandleChangeActivityClick();
        }

        private void AddActivityStepsButton_Click(object sender, RoutedEventArgs e)
        {
            ActivityControlViewModel.HandleAddActivityStepsRequest();
        }

        private void DeleteActivityButton_Click(object sender, RoutedEventArgs e)
        {
            ActivityControlViewModel.HandleDeleteActivityRequest();
        }

        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            LinkLauncher.LaunchContactUsPage(true);
        }

        private void ViewSettings_Click(object sender, RoutedEventArgs e)
        {
            // With home automation support the combined popup opens and its tab control is set to
            // index 0 after opening; otherwise the other popup opens and no tab is set.
            if (GlobalState.ProductSupportsHomeAutomation)
            {
                ViewActivitySettingsPopupforBothEntertainmentandHADevices.OpenDialog();
                TabControl.SelectedIndex = 0;
            }
            else
            {
                ViewActivitySettingsPopup.OpenDialog();
            }
        }

        private void TroubleShootLink_Click(object sender, RoutedEventArgs e)
        {
            // Navigation is left to whatever handles this message key on the messenger; this
            // control does not navigate itself.
            Messenger.Publish(new WFMNavigationRequest("NavigateRecovery"));
        }
    }
}
