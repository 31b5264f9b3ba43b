using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The home-automation configuration of an account: its hubs, devices, scenes, programs and
    /// groups, each keyed by its id as on the wire.
    /// </summary>
    [DataContract]
    public class AutomationConfig : AWebDataObject
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string account_uri { get; set; }

        [DataMember]
        public Dictionary<string, AutomationGateway> gateways { get; set; }

        [DataMember]
        public Dictionary<string, AutomationDevice> devices { get; set; }

        [DataMember]
        public Dictionary<string, AutomationScene> scenes { get; set; }

        [DataMember]
        public Dictionary<string, AutomationProgram> programs { get; set; }

        [DataMember]
        public Dictionary<string, AutomationDeviceGroup> groups { get; set; }

        /// <summary>
        /// The groups the user made (those the hub did not make by itself); null when there are
        /// no groups.
        /// </summary>
        public Dictionary<string, AutomationDeviceGroup> CustomGroups
        {
            get
            {
                if (groups == null)
                {
                    return null;
                }

                return groups.Where(g => g.Value != null && !g.Value.auto).ToDictionary(g => g.Key, g => g.Value);
            }
        }
    }
}
