/*
 * Message type that carries a StateList and a callback taking a string; it holds data only and has
 * no behaviour.
 */
using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;

namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    public class SaveDeviceRequestMessage : MessageBase
    {
        public StateList State { get; set; }
        public Action<string> CallBack { get; set; }
    }
}
