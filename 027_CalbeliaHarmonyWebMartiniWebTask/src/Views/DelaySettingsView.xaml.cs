using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class DelaySettingsView : View
    {
        /// <summary>
        /// Only loads the XAML; the restore-default buttons and confirmation popups carry all
        /// behaviour.
        /// </summary>
        public DelaySettingsView()
        {
            InitializeComponent();
        }
    }
}
