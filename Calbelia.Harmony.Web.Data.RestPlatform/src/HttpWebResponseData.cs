using System;
using System.Net;
using Calbelia.Harmony.Web.Data.Web;
using Ninject;

namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    /// <summary>
    /// Carries the response text with its request, callback and user state to the completion
    /// handler.
    /// </summary>
    public class HttpWebResponseData
    {
        /// <summary>
        /// Request
        /// </summary>
        public HttpWebRequest Request { get; set; }

        /// <summary>
        /// data
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Call back once the async call is complete
        /// </summary>
        public Action<JsonResponseData, Exception> CallBack { get; set; }

        /// <summary>
        /// User state relayed in the call back
        /// </summary>
        public object UserState { get; set; }


        /// <summary>
        /// Json Response Type (string or file)
        /// </summary>
        public JsonResponseType JsonResponseType { get; set; }
    }
}
