/*
 * Shows the HarmonyLink sync instructions screen with a "next" control that starts fully
 * transparent. The control advances the flow only on a Shift+click, which hands off to the view
 * model's next-click handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class HarmonyLinkSyncInstructionsView : View
    {
        public HarmonyLinkSyncInstructionsView()
        {
            InitializeComponent();
            // Opacity 0 hides the control but keeps it in the layout, so it still receives mouse
            // events.
            TempNext.Opacity = 0;
        }

        private void TempNext_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void TempNext_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only the exact Shift modifier passes: a plain click or Ctrl+Shift+click returns
            // without doing anything.
            if(Keyboard.Modifiers != ModifierKeys.Shift)
            {
                return;
            }
            // Assumes the bound ViewModel is a HarmonyLinkSyncInstructionsViewModel; the as-cast
            // yields null for any other type.
            HarmonyLinkSyncInstructionsViewModel viewModel = this.ViewModel as HarmonyLinkSyncInstructionsViewModel;
            viewModel.HandleNextClick();
        }
    }
}
