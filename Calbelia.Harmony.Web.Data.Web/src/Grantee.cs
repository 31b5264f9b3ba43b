/*
 * Abstract data contract base for whom a Grant applies to; Group derives from it.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract]
    public abstract class Grantee
    {
    }
}
