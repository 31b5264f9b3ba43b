/*
 * Sets up the air conditioner choice by overriding Initialize: it sets display and header keys,
 * turns off the none option, and builds a one-rule head resolver.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    public class AirConditionerResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "AirConditionerDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            // No criterion strings are passed here, unlike the HomeControlResolver chain, so
            // DeviceType.AirConditioner is the only target.
            m_HeadResolver.ResolveTo(DeviceType.AirConditioner).WhenCriteriaMatch();
        }
    }
}
