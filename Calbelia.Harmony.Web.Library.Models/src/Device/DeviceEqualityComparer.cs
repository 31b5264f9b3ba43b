/*
 * Treats two devices as equal when they share an id, when one is the other's parent, or when both
 * have the same non-zero parent. The hash uses the parent id when it is set and otherwise the
 * device id, so a parent and its children hash alike.
 */
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    public class DeviceEqualityComparer : IEqualityComparer<Data.Web.Device>
    {
        public bool Equals(Data.Web.Device x, Data.Web.Device y)
        {
            return ((x.DeviceId == y.DeviceId)
                || (x.DeviceId == y.ParentDeviceId)
                || (y.DeviceId == x.ParentDeviceId)
                || ((x.ParentDeviceId == y.ParentDeviceId) && x.ParentDeviceId != null && x.ParentDeviceId != 0));
        }

        public int GetHashCode(Data.Web.Device obj)
        {
            return (obj.ParentDeviceId == null || obj.ParentDeviceId == 0 ? obj.DeviceId : obj.ParentDeviceId.Value).GetHashCode();
        }
    }
}
