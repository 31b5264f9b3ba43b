using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddDeviceSlideoutKeyboardHookUpView : View
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public AddDeviceSlideoutKeyboardHookUpView()
        {
            // This view has no code-behind logic; its mode selector, receiver checkbox, navigation
            // buttons and cancel confirmation are declared in the XAML.
            this.InitializeComponent();
        }
        #endregion
    }
}
