using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.ProductManager
{
    /// <summary>
    /// The support policy of a remote's skin.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class SupportPolicy
    {
        /// <summary>
        /// The end-of-life date, as "MMM dd, yyyy"; empty while the skin is still supported.
        /// </summary>
        [DataMember]
        public string EOLDate { get; set; }
    }
}
