/*
 * Code-behind for a view in the add-device task that holds no logic of its own: constructing it
 * only builds the content declared in its XAML, and the base View class does the rest.
 */
using System.Windows;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;



namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class MultiCodeDeviceUpdatedView : View
    {     
       
        public MultiCodeDeviceUpdatedView()
        {
            InitializeComponent();
        }
      
    }
}
