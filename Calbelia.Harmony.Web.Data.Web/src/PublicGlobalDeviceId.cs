/*
 * Adds no members to GlobalDeviceId, but declares its own data-contract namespace for
 * serialization.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    using System.Runtime.Serialization;

    [DataContractAttribute(Namespace = "http://schemas.remotes.example/2009/08/Harmony.Web.Data.Web/")]
    public class PublicGlobalDeviceId : GlobalDeviceId
    {
    }
}
