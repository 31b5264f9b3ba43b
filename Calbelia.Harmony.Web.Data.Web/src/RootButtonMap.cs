/*
 * Button map adding nothing to AbstractButtonMap, listed as one of its known types.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class RootButtonMap : AbstractButtonMap {
    }
}
