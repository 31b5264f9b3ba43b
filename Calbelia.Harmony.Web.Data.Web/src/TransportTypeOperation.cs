using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Represents a transport type operation and its parameters.
    /// </summary>
    [DataContract]
    public class TransportTypeOperation
    {       
        /// <summary>
        /// Gets or sets the regional character set.
        /// </summary>
        /// <value>
        /// The regional character set.
        /// </value>
        [DataMember]
        public string RegionalCharset {get; set;}

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        /// <value>
        /// The device id.
        /// </value>
        [DataMember]
        public DeviceId DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the additional control type.
        /// </summary>
        /// <value>
        /// The type of the additional control.
        /// </value>
        [DataMember]
        public ControlType AdditionalControlType { get; set; }

        /// <summary>
        /// Gets or sets the account id.
        /// </summary>
        /// <value>
        /// The account id.
        /// </value>
        [DataMember]
        public AccountId AccountId { get; set; }
    }
}
