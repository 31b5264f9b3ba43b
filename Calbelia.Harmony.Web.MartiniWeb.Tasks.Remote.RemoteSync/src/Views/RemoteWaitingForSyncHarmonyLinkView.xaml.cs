/*
 * Code-behind that gives the view model two callbacks, one opening and one closing the
 * ReconnectionAlert dialog, and turns the unseen TempNext element into a shift-click shortcut that
 * navigates to "next" and then ends the guided flow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.Core.Controls.Utils;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class RemoteWaitingForSyncHarmonyLinkView
    {
        public RemoteWaitingForSyncHarmonyLinkView()
        {
            InitializeComponent();
            TempNext.Visibility = Visibility.Visible;
            // Visible with zero opacity keeps TempNext out of sight while it still receives mouse
            // clicks.
            TempNext.Opacity = 0;
            ConnectViewModelDelegates();
        }

        private void ConnectViewModelDelegates()
        {
            ((RemoteWaitingForSyncHarmonyLinkViewModel)ViewModel).OpenAlertDialog =
                () => ReconnectionAlert.OpenDialog();

            ((RemoteWaitingForSyncHarmonyLinkViewModel)ViewModel).CloseAlertDialog =
                () => ReconnectionAlert.CloseDialog();
        }

        private void TempNext_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void TempNext_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only Shift held alone passes: a plain click, or Shift combined with Ctrl or Alt,
            // does nothing.
            if (Keyboard.Modifiers != ModifierKeys.Shift) return;
            Navigate("next");
            var vm =
                ViewModel as RemoteWaitingForSyncHarmonyLinkViewModel;
            vm.ExitGuidedFlow();
        }

        private void PlayButton_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Sets the play button's cursor once the button has loaded.
            BrowserUtil.SetCursorIcon(sender as System.Windows.FrameworkElement);
        }
    }
}
