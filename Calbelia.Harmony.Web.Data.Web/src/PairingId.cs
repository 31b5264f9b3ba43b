/*
 * Identifier kind derived from AbstractId, adding no members.
 */
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class PairingId : AbstractId
    {
        public PairingId()
        {

        }
    }
}
