using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class ConfirmCommandsInputMenuView : View
    {
        /// <summary>
        /// Code-behind for the step that confirms the commands driving the device's input menu; its
        /// controls carry no handlers in markup, so any wiring lives elsewhere.
        /// </summary>
        public ConfirmCommandsInputMenuView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the cancel confirmation control created from markup with a new instance; the
        /// new one is not added to LayoutRoot here.
        /// </summary>
        public void InitializeProgramaticComponents()
        {
            this.CancelConfirmControl = new Library.Core.Controls.CancelConfirmationControl();
        }
    }
}
