/*
 * Mirrors the inherited selected device's name into the inherited DeviceName property: the name is
 * copied once when the view model is built, then again on every SelectedDeviceChanged event.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.Models;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public class HarmonyOneDeviceControlViewModel : DevicesControlViewModel
    {
        public HarmonyOneDeviceControlViewModel()
        {
            UpdateContent();
            SelectedDeviceChanged += HarmonyOneDeviceControlViewModel_SelectedDeviceChanged;
        }

        void HarmonyOneDeviceControlViewModel_SelectedDeviceChanged(object sender, EventArgs<Device> e)
        {
            UpdateContent();
        }

        private void UpdateContent()
        {
            // With no device selected this returns early, so DeviceName keeps its previous value
            // instead of being cleared.
            if (SelectedDevice == null) return;
            DeviceName = SelectedDevice.Name;
        }

    }
}
