using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A home-automation program of the automation configuration: the activity it runs with and
    /// the ids of the automation devices it drives.
    /// </summary>
    [DataContract]
    public class AutomationProgram : AWebDataObject
    {
        [DataMember]
        public string activityId { get; set; }

        [DataMember]
        public List<string> devices { get; set; }
    }
}
