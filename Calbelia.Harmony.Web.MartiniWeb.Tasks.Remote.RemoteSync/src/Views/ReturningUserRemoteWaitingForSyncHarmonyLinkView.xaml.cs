/*
 * Code-behind that loads its XAML layout and leaves the TempNext element visible but fully
 * transparent.
 */
using System.Windows;
using System.Windows.Input;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class ReturningUserRemoteWaitingForSyncHarmonyLinkView : View
    {
        public ReturningUserRemoteWaitingForSyncHarmonyLinkView()
        {
            InitializeComponent();

            // Visible with zero opacity keeps TempNext in layout and hit-testable for its mouse
            // handlers while nothing is drawn.
            TempNext.Visibility = Visibility.Visible;
            TempNext.Opacity = 0.0;
        }

        private void TempNext_MouseEnter( object sender, System.Windows.Input.MouseEventArgs e )
        {

        }

        private void TempNext_MouseLeftButtonDown( object sender, System.Windows.Input.MouseButtonEventArgs e )
        {
            bool ctrl = Keyboard.Modifiers == ModifierKeys.Control;
        }
    }
}
