/*
 * Data contract request that carries one account identifier, serialized as the member named
 * accountId.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.AccountManager
{
    [DataContract]
    public class AccountHouseholdRequest
    {
        [DataMember]
        public long accountId { get; set; }
    }    
}
