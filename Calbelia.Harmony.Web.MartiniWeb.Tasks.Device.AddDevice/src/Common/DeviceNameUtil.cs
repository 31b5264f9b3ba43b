using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common
{
    /// <summary>
    /// The name a device gets when it is added from a search match.
    /// </summary>
    public static class DeviceNameUtil
    {
        /// <summary>
        /// The manufacturer and the name of the match's device type (the string DEVICE_TYPE_{type
        /// number}); a type without a name gives the manufacturer and the model.
        /// </summary>
        public static string GetFriendlyDeviceName(PublicDeviceSearchMatch match)
        {
            string typeName = DeviceNameUtilStrings.ResourceManager.GetString("DEVICE_TYPE_" + (int)match.DeviceType, DeviceNameUtilStrings.Culture);
            return string.IsNullOrEmpty(typeName) ? Calbelia.Harmony.Web.Data.Web.Device.GetName(match.Manufacturer, match.DeviceModel) : match.Manufacturer + " " + typeName;
        }
    }
}
