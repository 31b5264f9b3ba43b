/*
 * Carries a device record as a data contract of seven string properties (id, manufacturer, model,
 * name, category, friendly name and type), all serialized under the shared namespace.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.DeviceManager
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ZDevice
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Category { get; set; }

        [DataMember]
        public string FriendlyName { get; set; }

        [DataMember]
        public string Type { get; set; }
    }
}
