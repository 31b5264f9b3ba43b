/*
 * Code-behind for the Nest thermostat step of adding a device. It has only a constructor, so its
 * content comes from the markup loaded by InitializeComponent and from the base View.
 */
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddNestThermostatView : View
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AddNestThermostatView()
        {
            this.InitializeComponent();
        }
    }
}
