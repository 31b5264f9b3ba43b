using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class RemoteAndHubAssignmentsView : View
    {
        /// <summary>
        /// Code-behind only loads the XAML; the device-port grid and buttons carry all behaviour.
        /// </summary>
        public RemoteAndHubAssignmentsView()
        {
            InitializeComponent();
        }
    }
}
