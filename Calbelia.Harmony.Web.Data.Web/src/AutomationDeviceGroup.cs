using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A group of automation devices; auto marks the groups the hub made by itself, the others
    /// are the user's own.
    /// </summary>
    [DataContract]
    public class AutomationDeviceGroup : AWebDataObject
    {
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public List<string> deviceIds { get; set; }

        [DataMember]
        public string type { get; set; }

        [DataMember]
        public bool auto { get; set; }
    }
}
