/*
 * Declares a serializable record of one home-automation device: its hardware and gateway
 * identifiers, its type, name and image, and the set-point controls and capabilities it supports.
 * All ten properties are DataMember auto-properties, so they raise no change notifications.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A home-automation device with the set-point controls it supports. Member names are kept
    /// lower-case as they are on the wire.
    /// </summary>
    [DataContract]
    public class AutomationDevice : AWebDataObject
    {
        [DataMember]
        public string hardwareId
        {
            get;
            set;
        }

        [DataMember]
        public AutomationDeviceType deviceType
        {
            get;
            set;
        }

        [DataMember]
        public string name
        {
            get;
            set;
        }

        [DataMember]
        public string imageUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Null until assigned, since nothing here creates the collection.
        /// </summary>
        [DataMember]
        public Collection<SetPointCapability> supportedControl
        {
            get;
            set;
        }

        /// <summary>
        /// A free string beside the deviceType enum, so it is not limited to the enum's names.
        /// </summary>
        [DataMember]
        public string type { get; set; }

        [DataMember]
        public string gatewayId { get; set; }

        [DataMember]
        public string gatewayDeviceId { get; set; }

        [DataMember]
        public AutomationCapabilities capabilities { get; set; }

        [DataMember]
        public string deviceInterface { get; set; }
    }
}
