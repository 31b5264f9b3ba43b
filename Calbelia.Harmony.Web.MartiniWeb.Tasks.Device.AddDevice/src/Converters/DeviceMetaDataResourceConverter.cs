/*
 * Supplies the device metadata view's resource strings to the base converter by returning that
 * view's generated ResourceManager.
 */
using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using System.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Converters
{
    public class DeviceMetaDataResourceConverter : AbstractResourceConverter
    {
        protected override ResourceManager ResourceManager
        {
            get
            {
                return Tasks_Device_AddDevice_DeviceMetaDataView.ResourceManager;
            }
        }
    }
}
