/*
 * Serializable id type for button images, adding nothing to AbstractId.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonImageId : AbstractId {
    }
}
