using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class DeviceCommandRepeatsView : View
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public DeviceCommandRepeatsView()
        {
            // This view has no code-behind logic; the slider, restore-default dialog and buttons
            // are in the XAML.
            this.InitializeComponent();
        }

        #endregion
    }
}
