/*
 * Activity role that reports its type as Silent and adds no data of its own. ActivityConverter has
 * no branch for it, so such roles are dropped during conversion.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.ActivityManager
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class SilentActivityRole : AbstractActivityRole
    {
        public override ActivityRole GetRoleType()
        {
            return ActivityRole.Silent;
        }
    }
}
