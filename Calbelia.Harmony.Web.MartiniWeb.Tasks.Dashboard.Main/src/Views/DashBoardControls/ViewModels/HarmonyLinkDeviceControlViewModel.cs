/*
 * Keeps the device name and delete permission in step with the base view model's selected device,
 * refreshing them through UpdateContent once at construction and again on each
 * SelectedDeviceChanged event.
 */
using System.Collections.ObjectModel;
using System.Linq;

using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public class HarmonyLinkDeviceControlViewModel : DevicesControlViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HarmonyLinkDeviceControlViewModel"/> class.
        /// </summary>
        public HarmonyLinkDeviceControlViewModel()
            : base()
        {
            // Runs before the subscription, so a device already selected by the base constructor
            // is shown at once.
            this.UpdateContent();
            SelectedDeviceChanged += HarmonyLinkDeviceControlViewModel_SelectedDeviceChanged;
        }

        #endregion //constructor

        #region private methods
        private void HarmonyLinkDeviceControlViewModel_SelectedDeviceChanged(object sender, EventArgs<Device> e)
        {
            this.UpdateContent();
        }

        private void UpdateContent()
        {
            // Without a selection, DeviceName and IsDeviceDeletable keep their previous values.
            if (SelectedDevice == null)
            {
                return;
            }
            this.DeviceName = SelectedDevice.Name;
            if (DeviceOperationHelper.IsGoogleTvSupportingDevice(this.SelectedDevice))
            {
                ObservableCollection<Device> devicesNotSelected = new ObservableCollection<Device>();
                // Copies every account device whose DeviceId differs from the selection; with
                // devices 1 and 2 and device 2 selected, only device 1 is kept.
                this.AccountDevices.Where(device => device.DeviceId != this.SelectedDevice.DeviceId).ToList().ForEach(device => devicesNotSelected.Add(device));
                this.IsDeviceDeletable = DeviceOperationHelper.IsDevicesNotSelectedContainsGoogleTvSupportingDevice(devicesNotSelected);
            }
            else
            {
                // Devices that fail the helper's first check are always deletable.
                this.IsDeviceDeletable = true;
            }

        }
        #endregion
    }
}
