using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The role of the device that controls the video call in an activity.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ControlsVideoCallActivityRole : AbstractActivityRole
    {
        public override ActivityRole GetRoleType()
        {
            return ActivityRole.ControlsVideoCall;
        }
    }
}
