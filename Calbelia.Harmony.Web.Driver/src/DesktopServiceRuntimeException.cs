/*
 * An exception whose message is looked up from its code through DesktopServiceCodeRepository, with
 * optional extra text added after it in brackets. The parameterless constructor uses code DS0200.
 * Only the (code, extraInfo) constructor sets the extra text.
 */
using System;

namespace Calbelia.Harmony.Web.Driver
{
    public class DesktopServiceRuntimeException : Exception
    {
        public string Code { get; private set; }
        private string m_ExtraInfo;

        /// <summary>
        /// Never returns null. A missing value is replaced by an empty string and stored, so
        /// Message can safely add it to the text.
        /// </summary>
        internal string ExtraInfo
        {
            get
            {
                if (m_ExtraInfo == null)
                {
                    m_ExtraInfo = string.Empty;
                }
                return m_ExtraInfo;
            }
        }
        public DesktopServiceRuntimeException()
            : base(DesktopServiceCodeRepository.GetMessage("DS0200"))
        {
            Code = "DS0200";
        }

        public DesktopServiceRuntimeException(string code)
            : base(DesktopServiceCodeRepository.GetMessage(code))
        {
            Code = code;
        }

        public DesktopServiceRuntimeException(string code, string extraInfo)
            : base(DesktopServiceCodeRepository.GetMessage(code))
        {
            Code = code;
            m_ExtraInfo = extraInfo;
        }

        public DesktopServiceRuntimeException(string code, Exception inner)
            : base(DesktopServiceCodeRepository.GetMessage(code), inner)
        {
            Code = code;
        }

        public override string Message
        {
            get
            {
                // The bracketed part is always added. For example, a looked-up message "X" with no
                // extra text yields "X []".
                return (base.Message == null ? string.Empty : base.Message) + " [" + ExtraInfo + "]";
            }
        }
    }
}
