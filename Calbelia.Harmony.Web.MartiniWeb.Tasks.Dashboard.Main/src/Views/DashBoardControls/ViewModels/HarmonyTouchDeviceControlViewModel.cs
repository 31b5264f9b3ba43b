/*
 * Shows the selected device's name by copying it into DeviceName at construction and on each
 * SelectedDeviceChanged event.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public class HarmonyTouchDeviceControlViewModel : DevicesControlViewModel
    {
        public HarmonyTouchDeviceControlViewModel()
        {
            // Runs before the handler is attached, so any device already selected at construction
            // is shown without waiting for a change event.
            UpdateContent();
            SelectedDeviceChanged += HarmonyTouchDeviceControlViewModel_SelectedDeviceChanged;
        }

        void HarmonyTouchDeviceControlViewModel_SelectedDeviceChanged(object sender, EventArgs<Device> e)
        {
            UpdateContent();
        }

        private void UpdateContent()
        {
            // A null selection leaves DeviceName unchanged.
            if (SelectedDevice == null) return;
            DeviceName = SelectedDevice.Name;
        }

    }
}
