/*
 * Data contract request that names a source account by user name and password and a target account
 * by numeric id. All three are serialized under the given namespace.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class GetEasyZapperAccountDetailsRequest
    {
        [DataMember]
        public string SourceAccountPassword { get; set; }
        [DataMember]
        public string SourceAccountUserName { get; set; }
        [DataMember]
        public long TargetAccountId{ get; set; }
    }
}
