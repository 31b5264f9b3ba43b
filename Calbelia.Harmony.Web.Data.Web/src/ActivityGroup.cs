/*
 * Data contract enum of activity groups. Each member is marked EnumMember, so all five travel by
 * name under the contract namespace given on the enum.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public enum ActivityGroup
    {
        [EnumMember]
        VirtualGeneric,
        [EnumMember]
        VirtualTelevisionN,
        [EnumMember]
        VirtualDvd,
        [EnumMember]
        VirtualCdMulti,
        [EnumMember]
        VirtualGameConsole
    }
}
