/*
 * Defines no selectable items and never calls ResetToDefaults. It sets only a display key, a
 * header key and a single rule that is given no criteria and resolves to DeviceType.Desktop.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to Desktop.
    /// </summary>
    public class DesktopResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "DesktopDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver
                .ResolveTo(DeviceType.Desktop)
                .WhenCriteriaMatch();
        }
    }
}
