using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The role of the device that runs the Google TV box in an activity.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class RunCalbeliaGoogleTVActivityRole : AbstractActivityRole
    {
        public override ActivityRole GetRoleType()
        {
            return ActivityRole.RunCalbeliaGoogleTV;
        }
    }
}
