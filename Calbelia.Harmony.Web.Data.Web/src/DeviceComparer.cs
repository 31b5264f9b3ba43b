/*
 * Treats two Device objects as equal when their Id values match and hashes on Id. This lets hash
 * sets and Distinct match devices by Id alone.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class DeviceComparer : IEqualityComparer<Device>
    {
        public bool Equals(Device x, Device y)
        {
            return x.Id.Value == y.Id.Value;
        }



        public int GetHashCode(Device obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
