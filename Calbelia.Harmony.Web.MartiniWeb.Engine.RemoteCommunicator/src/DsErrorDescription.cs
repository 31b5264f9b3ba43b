/*
 * Holds how one desktop-service error is shown: whether to show a dialog, two text lines, a help
 * document id and buttons, plus the underlying exception, key and numeric code.
 */
using System;

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    public class DsErrorDescription
    {
        public bool ShowDialog { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string HelpDocumentId { get; set; }
        public UIButtons Buttons { get; set; }
        public Exception NativeException { get; set; }
        public String DsErrorKey { get; set; }
        public int ErrorCode { get; set; } 
    }
}
