using System;
using System.Net;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// The user state of an automation config request: the caller's callback and the account the
    /// config was asked for, handed back with the config.
    /// </summary>
    public class AutomationConfigUserState
    {
        public Action<AutomationConfigData, HttpStatusCode> Callback { get; set; }

        public AccountId CurrentAccountId { get; set; }
    }
}
