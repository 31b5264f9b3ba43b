using System;
using Calbelia.Harmony.Web.Data.Access;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    /// <summary>
    /// Runs three service calls side by side. Call wraps CallBack1 to CallBack3 so that each slot's
    /// own callback runs when its call answers, and Complete runs once, after all three have
    /// answered, with the first answer that carried an error (else the last answer).
    /// </summary>
    public class CallCoordinator
    {
        private int m_Pending;
        private ResponseData m_Result;

        public Action<ResponseData> Complete { get; set; }
        public Action<ResponseData> CallBack1 { get; set; }
        public Action<ResponseData> CallBack2 { get; set; }
        public Action<ResponseData> CallBack3 { get; set; }

        public void Call(Action call1, Action call2, Action call3)
        {
            m_Pending = 3;
            m_Result = null;
            CallBack1 = Wrap(CallBack1);
            CallBack2 = Wrap(CallBack2);
            CallBack3 = Wrap(CallBack3);
            call1();
            call2();
            call3();
        }

        private Action<ResponseData> Wrap(Action<ResponseData> callback)
        {
            bool answered = false;
            return data =>
            {
                if (callback != null)
                    callback(data);
                if (answered)
                    return;
                answered = true;
                if (m_Result == null || m_Result.Error == null)
                    m_Result = data ?? m_Result;
                if (--m_Pending == 0 && Complete != null)
                    Complete(m_Result);
            };
        }
    }
}
