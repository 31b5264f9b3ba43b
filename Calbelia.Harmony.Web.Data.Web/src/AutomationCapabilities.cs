using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// What a home-automation device can do beyond on/off: set a dim level, step the dim up and
    /// down.
    /// </summary>
    [DataContract]
    public class AutomationCapabilities : AWebDataObject
    {
        [DataMember]
        public bool dimLevel { get; set; }

        [DataMember]
        public bool dimUpDown { get; set; }
    }
}
