/*
 * Sets up the door lock choice: it sets display and header keys, turns off the none option, and
 * builds a single resolver rule.
 */
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.DeviceResolvers
{
    public class DoorLockResolver : DeviceTypeResolver
    {
        protected override void Initialize()
        {
            DisplayKey = "DoorLockDisplayKey";
            HeaderKey = "ClickNextToContinueHeaderKey";
            HasNoneOption = false;

            m_HeadResolver = new StringResolver<DeviceType>();
            // A door lock resolves to DeviceType.Lock, the same target as HomeControlResolver's
            // ControlsLocks rule; no criterion is passed.
            m_HeadResolver.ResolveTo(DeviceType.Lock).WhenCriteriaMatch();
        }
    }
}
