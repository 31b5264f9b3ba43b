/*
 * Declares an AbstractId subtype with no members of its own, marked as a data contract.
 */
using System.Runtime.Serialization;
namespace Calbelia.Harmony.Web.Data.Web
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public class AbstractDeviceId : AbstractId
    {
        public AbstractDeviceId()
        {
        }
    }
}
