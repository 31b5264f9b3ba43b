/*
 * Empty message type whose only meaning is its type.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.Models
{
    public class CloseViewRequestMessage : MessageBase
    {
    }
}
