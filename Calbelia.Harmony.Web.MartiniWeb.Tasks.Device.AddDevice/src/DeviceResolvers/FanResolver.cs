/*
 * Sets up the fan choice: it sets display and header keys, turns off the none option, and builds a
 * single resolver rule.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    public class FanResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "FanDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            // DeviceType.Fan is the only target and no criterion is passed; HomeControlResolver
            // has no fan item or fan rule.
            m_HeadResolver.ResolveTo(DeviceType.Fan).WhenCriteriaMatch();
        }
    }
}
