using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// One entry of the downloaded FAQ list: the FAQ for a manufacturer's model.
    /// </summary>
    [DataContract(Name = "FAQ", Namespace = "")]
    public class FAQ
    {
        /// <summary>
        /// Gets or sets the id of the FAQ.
        /// </summary>
        [DataMember(Order = 0)]
        public int FAQId { get; set; }

        /// <summary>
        /// Gets or sets the manufacturer.
        /// </summary>
        [DataMember(Order = 1)]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Gets or sets the model number.
        /// </summary>
        [DataMember(Order = 2)]
        public string ModelNumber { get; set; }
    }
}
