/*
 * Builds no selectable items. It sets a display key and a header key, then chains a single rule
 * that names no criteria and resolves to DeviceType.LightController.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to a LightController.
    /// </summary>
    public class LightControllerResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "LightControllerDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver
                .ResolveTo(DeviceType.LightController)
                .WhenCriteriaMatch();
        }
    }
}
