using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// One input of a device (HDMI 1, Composite...), as the user picks it.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class Input
    {
        [DataMember]
        public string InputName { get; set; }
    }
}
