/*
 * Code-behind for a soft-keyboard notification view; it only builds its XAML content and adds no
 * logic.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class SoftKeyboardNotificationView : View
    {

        public SoftKeyboardNotificationView()
        {
            InitializeComponent();
        }

    }
}
