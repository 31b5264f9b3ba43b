using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Identifies one role of an activity.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ActivityRoleId : AbstractId
    {
    }
}
