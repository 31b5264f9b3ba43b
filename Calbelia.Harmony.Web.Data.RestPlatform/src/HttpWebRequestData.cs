using System;
using System.Net;
using Calbelia.Harmony.Web.Data.Web;
using Ninject;

namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    /// <summary>
    /// Carries a request and its payload through an async call so the callback and user state reach
    /// the completion handler together. JsonResponseType decides how the response is read.
    /// </summary>
    public class HttpWebRequestData
    {
        /// <summary>
        /// Request
        /// </summary>
        public HttpWebRequest Request { get; set; }

        /// <summary>
        /// Data
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// Call back once the async call is complete
        /// </summary>
        public Action<JsonResponseData, Exception> CallBack{ get; set; }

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
