/*
 * Code-behind for an instruction view; constructing it only builds its XAML-declared content.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Common;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class ZInstructionView : View
    {
            
        public ZInstructionView()
        {
            InitializeComponent();
        }
    }
}
