/*
 * Sets up the dimmer choice: it sets display and header keys, turns off the none option, and
 * builds a single resolver rule.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    public class DimmerResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "DimmerDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            // DeviceType.Dimmer is the only target, and no criterion is passed;
            // HomeControlResolver maps ControlsDimmer to the same type.
            m_HeadResolver.ResolveTo(DeviceType.Dimmer).WhenCriteriaMatch();
        }
    }
}
