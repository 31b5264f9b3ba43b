/*
 * Message carrying a download status string, which must be given to the constructor.
 */
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.MartiniWeb.Common.Utils
{
    public class AssemblyDownloadedRequest : MessageBase
    {
        public string Status { get; set; }

        public AssemblyDownloadedRequest(string status)
        {
            Status = status;
        }
    }
}
