namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    using System;
    using System.Net;
    using Web;

    /// <summary>
    /// This is a public interface to implement all web communication methods like Get, Post, Put
    /// </summary>
    public interface IRestService
    {
        /// <summary>
        /// This handles HTTP GET requests
        /// </summary>
        /// <typeparam name="T">This is the return type of Generic class</typeparam>
        /// <param name="url">This is the url of the http request</param>
        /// <param name="callBack"> This is the return type of http request</param>
        void Get<T>(string url, Action<T, HttpStatusCode> callBack) where T : class;

        /// <summary>
        /// This handles HTTP GET requests
        /// </summary>
        /// <param name="jsonRequestDetail">Http Request Info</param>
        /// <param name="callBack">Callback method where the response is bubbled in the caller</param>
        void Get(JsonRequestDetail jsonRequestDetail, Action<JsonResponseData, Exception> callBack);

        /// <summary>
        /// This handles HTTP PUT requests
        /// </summary>
        /// <param name="jsonRequestDetail">Http Request Info</param>
        /// <param name="data">Http send data, can be byte or string</param>
        /// <param name="callBack">Callback method where the response is bubbled in the caller</param>
        void Put(JsonRequestDetail jsonRequestDetail, object data, Action<JsonResponseData, Exception> callBack);

        /// <summary>
        /// This handles HTTP POST requests
        /// </summary>
        /// <param name="jsonRequestDetail">Http Request Info</param>
        /// <param name="data">Http send data, can be byte or string</param>
        /// <param name="callBack">Callback method where the response is bubbled in the caller</param>
        void Post(JsonRequestDetail jsonRequestDetail, object data, Action<JsonResponseData, Exception> callBack);
    }
}
