using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// One entry of the downloaded FAQ list: the FAQ page of a manufacturer's model.
    /// </summary>
    [DataContract]
    public class FAQ
    {
        [DataMember]
        public int FAQId { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }
    }
}
