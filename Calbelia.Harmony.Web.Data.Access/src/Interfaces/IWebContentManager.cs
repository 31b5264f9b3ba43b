using System;
using System.Collections.Generic;
using System.Net;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ContentManager;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
    /// <summary>
    /// Contract for content lookups and for device profiles, user profiles and automation configs.
    /// Most members report through a callback instead of a return value, and many take an eTag that
    /// is passed through with the request.
    /// </summary>
    public interface IWebContentManager
    {
        /// <summary>
        /// This method gets the list of countries from the server based on the country type. Valid country type values are 'digital' and 'analog'.
        /// </summary>
        /// <param name="countryType">Passing the country type. Valid values are 'digital' and 'analog'.</param>
        /// <param name="callback">Callback method to give the details of the country and the status code.</param>
        void GetCountrySearch(string countryType, Action<ContentCountry, HttpStatusCode> callback);

        /// <summary>
        /// This method gets the list of Content Providers based on the country type and postalZipCode. This list can be used to display in list.
        /// </summary>
        /// <param name="countryType">Passing the country type. Valid values are 'digital' and 'analog'.</param>
        /// <param name="postalZipCode">Postal code of the Country. For digital TV US is the value for US.</param>
        /// <param name="callback">Callback method to give the details of the country and the status code.</param>
        void GetProviders(string countryType, string postalZipCode, Action<ContentRegion, HttpStatusCode> callback);

        /// <summary>
        /// This method gets the list of channels and poblated providers based on the selected providerId. 
        /// This details can be used to display Content Provider Information and Channels.
        /// </summary>
        /// <param name="providerId">Unique id of the provider.</param>
        /// <param name="callback">Callback method to give the details of the country and the status code.</param>
        void GetProviderChannels(string providerId, Action<Provider, HttpStatusCode> callback);

        /// <summary>
        /// Gets all country list from server.
        /// </summary>
        /// <param name="callback">Callback method to give the details of all the country.</param>
        void GetAllCountry(Action<Dictionary<string, ContentCountry>, HttpStatusCode> callback);

        /// <summary>
        /// Gets the DeviceProfile object from a service at the specified Uri.
        /// </summary>
        /// <param name="deviceProfileUri">Uri of the online service that serves/stores DeviceProfiles</param>
        /// <param name="callback">Action delegate that will be called after the DeviceProfile is retrieved. The DeviceProfile object along with
        /// the Http status code will be passed to the callback.
        /// </param>
        void GetDeviceProfile(string deviceProfileUri, Action<DeviceProfile, HttpStatusCode> callback);

        /// <summary>
        /// Gets the DeviceProfile object from a service at the specified Uri.
        /// </summary>
        /// <param name="deviceProfileUri">Uri of the online service that serves/stores DeviceProfiles</param>
        /// <param name="callback">Action delegate that will be called after the DeviceProfile is retrieved. The DeviceProfile object along with
        /// the Http status code and the user state will be passed to the callback.
        /// </param>
        /// <param name="state">User state that can be used by a caller to maintian some application state across async calls</param>
        void GetDeviceProfile(string deviceProfileUri, Action<DeviceProfile, HttpStatusCode, HarmonyWebUserState> callback, object state);

        /// <summary>
        /// Gets the UserProfile object from a service at the specified Uri.
        /// </summary>
        /// <param name="defaultUserProfileUri">Uri of the online service that serves/stores UserProfiles</param>
        /// <param name="callback">Action delegate that will be called after the UserProfile is retrieved. The UserProfile object along with
        /// the Http status code will be passed to the callback.
        /// </param>
        void GetUserProfile(string defaultUserProfileUri, Action<UserProfile, HttpStatusCode> callback);

        /// <summary>
        /// Gets the UserProfile object from a service at the specified Uri.
        /// </summary>
        /// <param name="defaultUserProfileUri">Uri of the online service that serves/stores UserProfiles</param>
        /// <param name="callback">Action delegate that will be called after the UserProfile is retrieved. The UserProfile object along with
        /// the Http status code and the user state will be passed to the callback.
        /// </param>
        /// <param name="state">User state that can be used by a caller to maintian some application state across async calls</param>
        void GetUserProfile(string defaultUserProfileUri, Action<UserProfile, HttpStatusCode, HarmonyWebUserState> callback, object state);

        /// <summary>
        /// Saves the UserProfile object to a service at the specified Uri.
        /// </summary>
        /// <param name="UserProfile">UserProfile object that will be saved to a service that serves user profiles</param>
        /// <param name="callback">Action delegate that will be called after the UserProfile is saved. The result and the 
        /// Exception object (if there was one) will be passed to the callback.</param>
        void SaveUserProfile(UserProfile UserProfile, Action<object, Exception> callback);

        /// <summary>
        /// Saves the DeviceProfile object to a service at the specified Uri.
        /// </summary>
        /// <param name="DeviceProfile">DeviceProfile object that will be saved to a service that serves device profiles</param>
        /// <param name="callback">Action delegate that will be called after the DeviceProfile is saved. The result and the 
        /// Exception object (if there was one) will be passed to the callback.</param>
        void SaveDeviceProfile(DeviceProfile DeviceProfile, Action<object, Exception> callback);

        /// <summary>
        /// Saves and associates the Image with the device profile.
        /// </summary>
        /// <param name="DeviceProfile">DeviceProfile associated with the Image</param>
        /// <param name="imageByteArray">Image data that is saved to the server. The image data must be in Base64 encoded string format</param>
        /// <param name="imgType">Image Type - FullSizeImage or ThumbnailImage</param>
        /// <param name="callback">Action delegate that will be called after the Image is saved. JSON Response data 
        /// and the Exception object (if there was one) will be passed to the callback.</param>
        void SaveImage(DeviceProfile DeviceProfile, byte[] imageByteArray, Channel.ImageType imgType, Action<JsonResponseData, Exception> callback, Object userState);

        /// <summary>
        /// Gets the automation config and eTag for account associated with device profiles and user profiles on 
        /// the server at a specified Uri.
        /// </summary>
        /// <param name="accountUri">Uri of the account to get automation config for.</param>
        /// <param name="callback">Action delegate that will be called after the  AutomationConfig object is retrieved. The AutomationConfig along
        /// with the Http status code will be passed to the callback.</param>
        void GetAutomationConfig(string accountUri, string eTag, Action<AutomationConfigData, HttpStatusCode> callback);

        /// <summary>
        /// Gets the automation config and eTag for roku account associated with device profiles and user profiles and resend tags on 
        /// the server at a specified Uri.
        /// </summary>
        /// <param name="accountUri">Uri of the account to get automation config for.</param>
        /// <param name="accountId">Account to process Sync For RokuConfig for.</param> 
        /// <param name="callback">Action delegate that will be called after the  AutomationConfig object is retrieved. The AutomationConfig along
        /// with the Http status code will be passed to the callback.</param>
		
        void GetAutomationConfig(string accountUri, string eTag, AccountId accountId, Action<AutomationConfigData, HttpStatusCode> callback);

        /// <summary>
        /// Saves the Automation config to the ContentManagement Service
        /// </summary>
        /// <param name="automationConfigData">Automation Config object that will be saved to a service</param>
        /// <param name="callback">Action delegate that will be called after the SaveAutomationConfig is saved. The AutomationConfig along
        /// with the Http status code will be passed to the callback.</param>
        void SaveAutomationConfig(AutomationConfigData automationConfigData, Action<AutomationConfigData, HttpStatusCode> callback);

        /// <summary>
        /// Gets the raw data from the content manager
        /// </summary>
        /// <param name="url">Url of the item to get</param>
        /// <param name="eTag">for hashing this was formaly used</param>
        /// <param name="callBack">Action delegate that will be called after the Get method is finished</param>
        /// <param name="userState"> state of the Get </param>
        void Get(string url, string eTag, Action<JsonResponseData, Exception> callBack, object userState);

        /// <summary>
        /// find the object with the T cast type. If the type does not match the return value will be returned as null;
        /// </summary>
        /// <typeparam name="T">cast type of the object to get</typeparam>
        /// <param name="url">Url of the item to get</param>
        /// <param name="eTag">for hashing this was formaly used</param>
        /// <param name="callBack">Action delegate that will be called after the Get method is finished</param>
        /// <param name="userState"> state of the Get </param>
        void GetByType<T>(string url, string eTag, Action<JsonResponseData, Exception> callBack, object userState) where T : class;

        /// <summary>
        /// Gets/downloads the image from the server
        /// </summary>
        /// <param name="url">Url of the image to get</param>
        /// <param name="eTag">for hashing this was formaly used</param>
        /// <param name="callBack">Action delegate that will be called after the get image method is finished</param>
        /// <param name="userState"> state of the Get image</param>
        void GetImage(string url, string eTag, Action<JsonResponseData, Exception> callBack, object userState);
        /// <summary>
        /// Sends/adds the image to the server
        /// </summary>
        /// <param name="url">Url of the image to add</param>
        /// <param name="eTag">for hashing this was formaly used</param>
        /// <param name="callBack">Action delegate that will be called after the Put/Add is finished</param>
        /// <param name="userState"> state of the Put/add image </param>
        void Put(string url, string eTag, string data, Action<JsonResponseData, Exception> callBack, object userState);

        /// <summary>
        /// Convert streams from a JSON to a List of streams
        /// </summary>
        List<string> ConvertCurrentStreams(string streamJson);

        /// <summary>
        /// Convert streams from a JSON to a List of streams
        /// </summary>
        List<string> ConvertAvailableStreams(string streamJson);

        /// <summary>
        /// Converts the RemoteFirware JSON entity to a propery string and
        /// returns the WiFi and the Company version.
        /// </summary>
        Tuple<string, string> ConvertRemoteFirwareVersion(string streamJson);

        /// <summary>
        /// Get the nest oauth authorization details
        /// </summary>
        void GetOAuthTypeAuthorizationURLDetails(string eTag, OpenAuthLogin openAuthLogin,
                                                    OpenAuthHCDeviceType openAuthHCDeviceType,
                                                    Action<NestAuthorizationDetails, HttpStatusCode> callback, 
                                                    string qivionSN);

        /// <summary>
        /// Poll GetNestAuthPollDetails for completed nest authorization.
        /// </summary>
        void GetNestAuthPollDetails(string pollAddress, string eTag, OpenAuthHCDeviceType openAuthHCDeviceType, Action<NestAuthorizationDetails, HttpStatusCode> callback);
    }
}
