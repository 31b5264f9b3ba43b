/*
 * Message with no payload that signals a request to cancel IR learning.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.TeachIr.Messages
{
    public class CancelIrLearnRequest : MessageBase
    {
        public CancelIrLearnRequest()
        {
        }
    }
}
