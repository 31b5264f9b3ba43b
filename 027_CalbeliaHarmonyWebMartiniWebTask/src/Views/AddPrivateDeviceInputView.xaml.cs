using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddPrivateDeviceInputView : View
    {
        /// <summary>
        /// Only loads the XAML; the radio lists, buttons and popups carry all behaviour.
        /// </summary>
        public AddPrivateDeviceInputView()
        {
            InitializeComponent();
        }
    }
}
