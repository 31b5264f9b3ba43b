/*
 * Builds no items. It sets a display key and a header key and chains one rule, with no criteria,
 * that resolves to DeviceType.Other, just as OtherResolver does.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    /// <summary>
    /// Resolves a device type to Other.
    /// </summary>
    public class OthersResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "OthersDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            m_HeadResolver
                .ResolveTo(DeviceType.Other)
                .WhenCriteriaMatch();
        }
    }
}
