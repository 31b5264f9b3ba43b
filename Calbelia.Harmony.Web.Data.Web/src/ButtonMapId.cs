/*
 * Marks an identifier type for data-contract serialization under a fixed contract namespace; it
 * adds no members.
 */
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.remotevendor.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonMapId : AbstractId
    {
        public ButtonMapId()
        {
        }
    }
}
