/*
 * Empty MessageBase subclass; its type alone identifies the message.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Messages
{
    public class AcceptedTerms : MessageBase
    { 
    }
}
