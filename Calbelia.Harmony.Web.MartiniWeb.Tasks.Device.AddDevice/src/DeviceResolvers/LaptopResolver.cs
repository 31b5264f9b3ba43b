/*
 * Defines no selectable items and no call to ResetToDefaults. It sets only a display key, a header
 * key and one rule that is given no criteria and resolves to DeviceType.Laptop.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to Laptop.
    /// </summary>
    public class LaptopResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "LaptopDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver
                .ResolveTo(DeviceType.Laptop)
                .WhenCriteriaMatch();
        }
    }
}
