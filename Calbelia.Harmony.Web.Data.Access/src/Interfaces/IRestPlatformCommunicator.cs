using System;
using Calbelia.Harmony.Web.Data.Web;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
    /// <summary>
    /// Contract for the REST microservice platform. Overloads without a ServiceType take either a
    /// full URL or a partial path whose service address is resolved through discovery, as each
    /// member's documentation says; overloads with a ServiceType name the target service directly.
    /// Every request method reports through a callback of JsonResponseData and Exception.
    /// </summary>
    public interface IRestPlatformCommunicator
    {
        /// <summary>
        /// Make an async call to the microservice to retrieve the data for the passed in operation.
        /// </summary>
        /// <param name="restOperation">an object containing url and service type for the operation to be performed.</param>
        /// <param name="callBack">a callback function to be invoked when retrieval is complete. Check for any errors before processing the data sent to the callback function.</param>
        void Get(RestOperation restOperation, Action<JsonResponseData, Exception> callBack);

        /// <summary>
        /// Make an async call to the microservice to save the data.
        /// </summary>
        /// <param name="url">Full URL to talk to discovery service and to get services addresses</param>
        /// <param name="eTag">Use for hashing so we know we are getting the correct data</param>
        /// <param name="data">json data decorated with jsonttype returned from microservice</param>
        /// <param name="callBack">Callback method returns JsonResponse which has json data or error and eTag and status code whether it is succes or failure and same for Exception</param> 
        /// <param name="userState">return to callback how we identify exposed via the JsonResponse</param>
        void Post(string url, string eTag, string data, Action<JsonResponseData, Exception> callBack, object userState);

        /// <summary>
        /// Make an async call to the microservice to get the data.
        /// </summary>
        /// <param name="url">Partial URI without the service address so you will need to talk to discovery service and get the services addresses</param>
        /// <param name="eTag">Use for hashing so we know we are getting the correct data</param>
        /// <param name="callBack">Callback method returns JsonResponse which has json data or error and eTag and status code whether it is succes or failure and same for Exception</param> 
        /// <param name="userState">return to callback how we identify exposed via the JsonResponse</param>
        void Get(string url, string eTag, Action<JsonResponseData, Exception> callBack, object userState);

        /// <summary>
        /// Make an async call to the microservices to get the amazon image
        /// </summary>
        /// <param name="url">url of the images. Your only passing this service address</param>
        /// <param name="eTag">Use for hashing so we know we are getting the correct data</param>
        /// <param name="callBack">Callback method</param>
        /// <param name="userState">name of the called method</param>
        void GetAmazonImage(string url, string eTag, Action<JsonResponseData, Exception> callBack, object userState);

        /// <summary>
        /// Make an async call to the micro service platform.
        /// </summary>
        /// <param name="url">invalid token and user profile from database</param>
        /// <param name="eTag">Use for hashing so we know we are getting the correct data</param>
        /// <param name="data">Action data to save from the user or if your doing an update</param>
        /// <param name="callBack">Callback method returns JsonResponse and Exception</param>
        /// <param name="userState">name of the calling method</param>
        void Put(string url, string eTag, string data, Action<JsonResponseData, Exception> callBack, object userState);

        /// <summary>
        /// Make an async call to the microservice to save the data at the given service.
        /// </summary>
        /// <param name="url">Partial URI without the service address so you will need to talk to discovery service and get the services addresses</param>
        /// <param name="eTag">Use for hashing so we know we are getting the correct data</param>
        /// <param name="data">json data decorated with jsonttype returned from microservice</param>
        /// <param name="serviceType">Microservice type. See ServiceType enum for service type</param>
        /// <param name="callBack">Callback method returns JsonResponse which has json data or error and eTag and status code whether it is succes or failure and same for Exception</param> 
        /// <param name="userState">return to callback how we identify exposed via the JsonResponse</param>
        void Post(string url, string eTag, string data, ServiceType serviceType, Action<JsonResponseData, Exception> callBack, object userState);

        /// <summary>
        /// Make an async call to the microservice to get the data at the given service.
        /// </summary>
        /// <param name="url">Partial URI without the service address so you will need to talk to discovery service and get the services addresses</param>
        /// <param name="eTag">Use for hashing so we know we are getting the correct data</param>
        /// <param name="serviceType">Microservice type. See ServiceType enum for service type</param>
        /// <param name="callBack">Callback method returns JsonResponse which has json data or error and eTag and status code whether it is succes or failure and same for Exception</param> 
        /// <param name="userState">return to callback how we identify exposed via the JsonResponse</param>
        void Get(string url, string eTag, ServiceType serviceType, Action<JsonResponseData, Exception> callBack, object userState);

        /// <summary>
        /// Make an async call to the micro service platform for at the given microservice
        /// </summary>
        /// <param name="url">invalid token and user profile from database</param>
        /// <param name="eTag">Use for hashing so we know we are getting the correct data</param>
        /// <param name="data">Action data to save from the user or if your doing an update</param>
        /// <param name="serviceType">Microservice type. See ServiceType enum for service type</param>
        /// <param name="callBack">Callback method returns JsonResponse and Exception</param>
        /// <param name="userState">name of the calling method</param>
        void Put(string url, string eTag, string data, ServiceType serviceType, Action<JsonResponseData, Exception> callBack, object userState);

        /// <summary>
        /// Submits a setup event with the specified name and data.
        /// </summary>
        /// <param name="name">Name of the event</param>
        /// <param name="category">Category of the event. 'setup' pr 'media' etc.
        /// If nothing is passed in defaults to 'setup'</param>
        /// <param name="data">Data for this event in the form of a JSON object</param>
        void SubmitSetupEvent(string name, string category= "setup", JObject data=null, string eventType= "analytic");

        /// <summary>
        /// Posts the setup event to the analytics service.
        /// This method should be called at the end of each account setup to send data to the the service
        /// </summary>
        /// <param name="forcePost">Flag that forces the call to post to the analytics service even when 
        /// the posting to the analytics service has been switched off. The default is to not post data when posting
        /// is switched off</param>
        void PostSetupEvent(bool forcePost = false);
    }
}
