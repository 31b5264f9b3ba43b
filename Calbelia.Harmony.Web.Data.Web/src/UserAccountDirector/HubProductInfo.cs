/*
 * Pairs a string Jid with a platform RemoteId.
 */
using System;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class HubProductInfo
    {
        public String Jid
        {
            get;
            set;
        }

        public RemoteId RemoteId
        {
            get;
            set;
        }
    }
}
