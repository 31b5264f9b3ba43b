using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    /// <summary>
    /// Texts of the information shown while the thermostat syncs.
    /// </summary>
    public static class NestSyncInfo
    {
        /// <summary>
        /// The header: the add view's header formatted with the device's name.
        /// </summary>
        public static string NestSyncInfoUCHeaderFormat(string deviceName)
        {
            return string.Format(AddNestThermostatView.HeaderText, deviceName);
        }
    }
}
