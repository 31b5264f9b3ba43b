using System.Net;

namespace Calbelia.Harmony.Web.Data.Access.Utils
{
	/// <summary>
	/// Holds the data while sending push notifications to the server
	/// </summary>
	public class PushServerRequestState
	{
        /// <summary>
        /// The HttpWebRequest object that is used to send the push notifications to the remote
        /// </summary>
		public HttpWebRequest Request { get; set; }

        /// <summary>
        /// The actual data that is being/been sent to the remote
        /// </summary>
		public byte[] RequestData { get; set; }
	}
}
