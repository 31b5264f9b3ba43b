/*
 * Pairs a Grantee with the Permission it is given, and is kept in ImageStoreInfo's access control
 * list.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class Grant
    {
        [DataMember]
        public Grantee Grantee { get; set; }

        [DataMember]
        public Permission Permission { get; set; }
    }
}
