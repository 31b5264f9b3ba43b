/*
 * Serializable name and integer id pair; only the two DataMember properties go through data
 * contract serialization.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract]
    public class Function
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Id { get; set; }
    }
}
