/*
 * Debug panel whose checkbox click handlers write straight into the Silverlight host settings and
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.DebugViewer
{
    public partial class UIInformation : UserControl
    {
        public UIInformation()
        {
            InitializeComponent();
        }

        private void showfps_Click(object sender , RoutedEventArgs e)
        {
            // IsChecked is nullable, so .Value would throw if the box were ever left in the
            // indeterminate state.
            Application.Current.Host.Settings.EnableFrameRateCounter = showfpsCheckBox.IsChecked.Value;
        }

        private void gpuEnable_Click(object sender , RoutedEventArgs e)
        {
        }

        private void cbCacheVis_Click(object sender , RoutedEventArgs e)
        {
            Application.Current.Host.Settings.EnableCacheVisualization = cbCacheVis.IsChecked.Value;
        }

        private void cbFullScreen_Click(object sender , RoutedEventArgs e)
        {
            // Silverlight accepts full-screen only from a user-initiated action, which this click
            // handler provides.
            Application.Current.Host.Content.IsFullScreen = cbFullScreen.IsChecked.Value;
        }
    }
}
