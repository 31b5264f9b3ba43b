/*
 * Code-behind for the Wi-Fi summary page, which only loads its XAML-defined layout.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views
{
    public partial class WifiSummaryPageView
    {
        public WifiSummaryPageView()
        {
            InitializeComponent();
        }
    }
}
