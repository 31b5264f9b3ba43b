/*
 * Keeps a device-zone list current after a device is removed. The constructor takes the embedded
 * zone control's view model and subscribes RefreshZones to the remove-device popup's removal
 * event. RefreshZones then either closes zone selection or reloads the added sub-zones.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System.Windows;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    public partial class AddRemoveDeviceZonesView : View
    {
        private AddRemoveDeviceZonesUserControlModel childModel;
        public AddRemoveDeviceZonesView()
        {
            InitializeComponent();
            childModel = this.AddRemoveDeviceZonesUserControl.ViewModel as AddRemoveDeviceZonesUserControlModel;
            RemoveDeviceConfirmPopup.ViewModelObject.OnDeviceRemoved += RefreshZones;
        }

        public void RefreshZones(object model, System.EventArgs e)
        {
            // A null sender is ignored, while a sender of any type other than the popup model
            // falls through to the reload branch.
            if (model != null)
            {
                RemoveDevicePopupUserControlModel currentModel = model as RemoveDevicePopupUserControlModel;
                if (currentModel != null && currentModel.IsCurrentDeviceMainZone)
                {
                    childModel.CloseZoneSelection();
                }
                else
                {
                    childModel.LoadAddedSubZones();
                }
            }
        }
    }
}
