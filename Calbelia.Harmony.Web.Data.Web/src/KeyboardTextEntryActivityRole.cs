using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The role of the device that takes keyboard text entry in an activity.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class KeyboardTextEntryActivityRole : AbstractActivityRole
    {
        public override ActivityRole GetRoleType()
        {
            return ActivityRole.KeyboardTextEntry;
        }

        [DataMember]
        public DeviceCapabilityType SourceCapability { get; set; }
    }
}
