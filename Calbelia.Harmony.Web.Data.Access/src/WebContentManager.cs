using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.RestPlatform;
using Calbelia.Harmony.Web.Data.Web;
using System.Net;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using ContentManager = Calbelia.Harmony.Web.Data.Web.ContentManager;
using Calbelia.Harmony.Web.Data.RestPlatform;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;

#if UnitTest
using Calbelia.Harmony.Web.Data.Access.Interfaces;
#endif
namespace Calbelia.Harmony.Web.Data.Access
{
    public class WebContentManager : IWebContentManager
    {
        private string _url;

        #region Members

        [Inject]
        public IRestService RestService { get; set; }
        
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }
        
        #endregion Members
        #region Region-IWebContentManager Members

        public void GetCountrySearch(string countryType, Action<ContentCountry, HttpStatusCode> callback)
        {
            //ser requires GB instead of UK so convert UK to GB
            if (countryType.ToLower().Equals("uk"))
            {
                countryType = "GB";
            }
            _url = string.Format("{0}/Country/{1}", RestHelper.GetContentBaseUrl(), countryType);
            RestService.Get(_url, delegate(ContentCountry country, HttpStatusCode httpStatusCode)
            {
                GetCountrySearchCompleted(country, httpStatusCode, callback);
            });
        }

        private void GetCountrySearchCompleted(ContentCountry country, HttpStatusCode statusCode, Action<ContentCountry, HttpStatusCode> callback)
        {
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.NoContent:
                    callback(country, statusCode);
                    break;
                default:
                    ClientSideLogger.Log(TargetOperation.GetCountrySearch, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = statusCode.ToString() });
                    SmartDispatcher.BeginInvoke(() => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
                    break;
            }
        }

        public void GetProviders(string countryType, string postalZipCode, Action<ContentRegion, HttpStatusCode> callback)
        {
            //ser requires GB instead of UK so convert UK to GB
            if (countryType.ToLower().Equals("uk"))
            {
                countryType = "GB";
            }
            _url = string.Format("{0}/Country/{1}/Region/{2}", RestHelper.GetContentBaseUrl(), countryType, postalZipCode);
            RestService.Get(_url, delegate(ContentRegion region, HttpStatusCode statuscode)
            {
                RegionGetCompleted(region, statuscode, callback);
            });
        }

        private void RegionGetCompleted(ContentRegion region, HttpStatusCode statusCode, Action<ContentRegion, HttpStatusCode> callback)
        {
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.NoContent:
                    callback(region, statusCode);
                    break;
                default:
                    ClientSideLogger.Log(TargetOperation.GetProviders, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = statusCode.ToString() });
                    SmartDispatcher.BeginInvoke(() => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
                    break;
            }
        }

        public void GetProviderChannels(string providerId, Action<Provider, HttpStatusCode> callback)
        {
            _url = string.Format("{0}/Service/{1}", RestHelper.GetContentBaseUrl(), providerId);
            RestService.Get(_url, delegate(Provider provider, HttpStatusCode statusCode)
            {
                ProviderChannelGetCompleted(provider, statusCode, callback);
            });
        }

        private void ProviderChannelGetCompleted(Provider provider, HttpStatusCode statusCode, Action<Provider, HttpStatusCode> callback)
        {
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.NoContent:
                    callback(provider, statusCode);
                    break;
                default:
                    ClientSideLogger.Log(TargetOperation.GetProviderChannels, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = statusCode.ToString() });
                    SmartDispatcher.BeginInvoke(() => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
                    break;
            }
        }

        public void GetAllCountry(Action<Dictionary<string, ContentCountry>, HttpStatusCode> callback)
        {
            _url = string.Format("{0}/Country", RestHelper.GetContentBaseUrl());
            RestService.Get(_url, delegate(Dictionary<string, ContentCountry> countries, HttpStatusCode httpStatusCode)
            {
                GetAllCountryCompleted(countries, httpStatusCode, callback);
            });
        }

        private void GetAllCountryCompleted(Dictionary<string, ContentCountry> countries, HttpStatusCode statusCode, Action<Dictionary<string, ContentCountry>, HttpStatusCode> callback)
        {
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.NoContent:
                    callback(countries, statusCode);
                    break;
                default:
                    ClientSideLogger.Log(TargetOperation.GetAllCountries, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = statusCode.ToString() });
                    SmartDispatcher.BeginInvoke(() => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
                    break;
            }
        }

        public void GetDeviceProfile(string deviceProfileUri, Action<DeviceProfile, HttpStatusCode> callback)
        {
            _url = string.Format("{0}/Device;{1}", RestHelper.GetContentBaseUrl(), deviceProfileUri);
            RestService.Get(_url, delegate(DeviceProfile deviceProfile, HttpStatusCode httpStatusCode)
            {
                DeviceProfileGetCompleted(deviceProfile, httpStatusCode, callback);
            });
        }

        private void DeviceProfileGetCompleted(DeviceProfile deviceProfile, HttpStatusCode statusCode, Action<DeviceProfile, HttpStatusCode> callback)
        {
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.NoContent:
                case HttpStatusCode.NotFound:
                    callback(deviceProfile, statusCode);

                    break;
                default:
                    ClientSideLogger.Log(TargetOperation.GetDeviceProfile, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = statusCode.ToString() });

                    SmartDispatcher.BeginInvoke(
                        () =>
                        {
                            throw
                                new ServerCommunicationException
                                {ErrorCode = CustomErrorCodes.ServerCommunicationError};
                        });

                    break;
            }
        }


         public void GetDeviceProfile(string deviceProfileUri, Action<DeviceProfile, HttpStatusCode, HarmonyWebUserState> callback, object userState)
        {
            _url = string.Format("{0}/Device;{1}", RestHelper.GetContentBaseUrl(), deviceProfileUri);
            RestService.Get(_url, delegate(DeviceProfile deviceProfile, HttpStatusCode httpStatusCode)
            {
                DeviceProfileGetCompleted(deviceProfile, httpStatusCode, new HarmonyWebUserState(userState,callback));
            });
        }

        private void DeviceProfileGetCompleted(DeviceProfile deviceProfile, HttpStatusCode statusCode, HarmonyWebUserState e)
        {
            Action<DeviceProfile, HttpStatusCode, HarmonyWebUserState> userStateCallback = e.Callback as Action<DeviceProfile, HttpStatusCode, HarmonyWebUserState>;
           
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.NoContent:
                case HttpStatusCode.NotFound:
                    userStateCallback(deviceProfile, statusCode, new HarmonyWebUserState(e.UserState,userStateCallback));

                    break;
                default:
                    ClientSideLogger.Log(TargetOperation.GetDeviceProfile, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = statusCode.ToString() });

                    SmartDispatcher.BeginInvoke(
                        () =>
                        {
                            throw
                                new ServerCommunicationException
                                {ErrorCode = CustomErrorCodes.ServerCommunicationError};
                        });

                    break;
            }
        }

        public void GetAutomationConfig(string accountUri, string eTag, Action<AutomationConfigData, HttpStatusCode> callback)
        {
            _url = string.Format("{0}/config;{1}", RestHelper.GetHomeAutomationServicesBaseURL(), accountUri);
            RestPlatformCommunicator.Get(_url, eTag, ServiceType.HomeCenter, GetAutomationConfigCompleted, callback);
        }

        public void GetAutomationConfig(string accountUri, string eTag, AccountId accountId, Action<AutomationConfigData, HttpStatusCode> callback)
        {
            _url = string.Format("{0}/config;{1}", RestHelper.GetHomeAutomationServicesBaseURL(), accountUri);

            AutomationConfigUserState userState = new AutomationConfigUserState
            {
                Callback = callback,
                CurrentAccountId = accountId
            };

            RestPlatformCommunicator.Get(_url, eTag, ServiceType.HomeCenter, GetAutomationConfigCompleted, userState);
        }

        private void GetAutomationConfigCompleted(JsonResponseData jsonResponseData, Exception ex)
        {
            if (jsonResponseData != null)
            {
                string automationConfigResponse = jsonResponseData.Result != null ? jsonResponseData.Result.ToString() : null;

                if (jsonResponseData.StatusCode == HttpStatusCode.OK
                    || jsonResponseData.StatusCode == HttpStatusCode.NotModified
                    || jsonResponseData.StatusCode == HttpStatusCode.NoContent
                    || jsonResponseData.StatusCode == HttpStatusCode.NotFound)
                {
                    if (jsonResponseData.StatusCode == HttpStatusCode.OK && automationConfigResponse != null)
                    {
                        AutomationConfig automationConfig = JsonSerializer.JObjectConvert(automationConfigResponse);

                        GlobalState.SetValue("/martiniWeb/automationConfigResponse", automationConfigResponse);

                        AutomationConfigUserState userState = jsonResponseData.UserState as AutomationConfigUserState;

                        if (userState != null)
                            userState.Callback(new AutomationConfigData
                            {
                                AutomationConfig = automationConfig,
                                ETag = jsonResponseData.ETag,
                                CurrentAccountId = userState.CurrentAccountId
                            }, jsonResponseData.StatusCode);
                        else
                            (jsonResponseData.UserState as Action<AutomationConfigData, HttpStatusCode>)(new AutomationConfigData
                            {
                                AutomationConfig = automationConfig,
                                ETag = jsonResponseData.ETag
                            }, jsonResponseData.StatusCode);
                    }
                    else
                    {
                        if (jsonResponseData.UserState is AutomationConfigUserState)
                            ((Action<AutomationConfigData, HttpStatusCode>)
                                ((AutomationConfigUserState)(jsonResponseData.UserState)).Callback)(null,
                                jsonResponseData.StatusCode);
                        else
                            (jsonResponseData.UserState as Action<AutomationConfigData, HttpStatusCode>)(null,
                                jsonResponseData.StatusCode);
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.GetAutomationConfig, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() },
                        new NameValuePair { Name = "Url", Value = _url });

                    SmartDispatcher.BeginInvoke(
                        () =>
                        {
                            throw new ServerCommunicationException
                            { ErrorCode = CustomErrorCodes.ServerCommunicationError };
                        });
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GetAutomationConfig, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                    new NameValuePair { Name = "Comment", Value = "jsonResponseData is null" },
                    new NameValuePair { Name = "Url", Value = _url });

                SmartDispatcher.BeginInvoke(
                    () =>
                    {
                        throw new ServerCommunicationException
                        { ErrorCode = CustomErrorCodes.ServerCommunicationError };
                    });
            }
        }

        public void SaveAutomationConfig(AutomationConfigData automationConfigData, Action<AutomationConfigData, HttpStatusCode> callback)
        {
            if (string.IsNullOrEmpty(automationConfigData.AutomationConfig.id))
            {
                _url = string.Format("{0}/config", RestHelper.GetHomeAutomationServicesBaseURL());

                JsonRequestDetail requestDetail = new JsonRequestDetail
                {
                    Url = _url,
                    ServiceType = ServiceType.HomeCenter,
                    Etag = automationConfigData.ETag
                };

                string existingConfiguration = GlobalState.GetValue<string>("/martiniWeb/automationConfigResponse");

                RestService.Post(requestDetail, JsonSerializer.UpdateConfig(automationConfigData.AutomationConfig, existingConfiguration),
                    delegate(JsonResponseData savedAutomationConfig, Exception ex)
                    {
                        AutomationConfigSaveCompleted<AutomationConfig>(
                        savedAutomationConfig, ex, callback);
                    });
            }
            else
            {
                _url = string.Format("{0}/config/{1}", RestHelper.GetHomeAutomationServicesBaseURL(), automationConfigData.AutomationConfig.id);

                JsonRequestDetail requestDetail = new JsonRequestDetail
                {
                    Url = _url,
                    ServiceType = ServiceType.HomeCenter,
                    Etag = automationConfigData.ETag
                };

                string existingConfiguration = GlobalState.GetValue<string>("/martiniWeb/automationConfigResponse");

                RestService.Put(requestDetail,
                    JsonSerializer.UpdateConfig(automationConfigData.AutomationConfig, existingConfiguration),
                    delegate(JsonResponseData savedAutomationConfig, Exception ex)
                    {
                        AutomationConfigSaveCompleted<AutomationConfig>(
                            savedAutomationConfig, ex, callback);
                    });
            }
        }

        private void AutomationConfigSaveCompleted<T>(JsonResponseData jsonResponseData, Exception ex, Action<AutomationConfigData, HttpStatusCode> callback)
            where T : class
        {
            if (jsonResponseData != null)
            {
                if (jsonResponseData.StatusCode == HttpStatusCode.OK || jsonResponseData.StatusCode == HttpStatusCode.Created
                    || jsonResponseData.StatusCode == HttpStatusCode.Conflict
                    || jsonResponseData.StatusCode == HttpStatusCode.PreconditionFailed)
                {
                    AutomationConfig typedObject = JsonSerializer.JsonToDictionary<AutomationConfig>(jsonResponseData.Result.ToString());

                    callback(new AutomationConfigData
                    {
                        AutomationConfig = typedObject,
                        ETag = jsonResponseData.ETag
                    }, jsonResponseData.StatusCode);
                    return;
                }
            }

            if (jsonResponseData != null && (jsonResponseData.StatusCode == HttpStatusCode.NoContent))
            {
                callback(new AutomationConfigData
                {
                    AutomationConfig = null,
                    ETag = jsonResponseData.ETag
                }, jsonResponseData.StatusCode);
                return;
            }

            if (jsonResponseData == null)
            {
                ClientSideLogger.Log(TargetOperation.SaveAutomationConfig, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                    new NameValuePair { Name = "Comment", Value = "jsonResponseData is null" },
                    new NameValuePair { Name = "Url", Value = _url });

                SmartDispatcher.BeginInvoke(
                    () =>
                    {
                        throw new ServerCommunicationException
                        { ErrorCode = CustomErrorCodes.ServerCommunicationError };
                    });
                return;
            }
            else
                ClientSideLogger.Log(TargetOperation.SaveAutomationConfig, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() },
                        new NameValuePair { Name = "Url", Value = _url });

            callback(null, jsonResponseData.StatusCode);
        }

        public List<string> ConvertCurrentStreams(string streamJson)
        {
           return JsonSerializer.JObjectConvertForCurrentStreams(streamJson);
        }

        public List<string> ConvertAvailableStreams(string streamJson)
        {
            return JsonSerializer.JObjectConvertForAvailableStreams(streamJson);
        }
        public Tuple<string, string> ConvertRemoteFirwareVersion(string streamJson)
        {
            return JsonSerializer.JObjectConvertForRemoteFirmwareVersion(streamJson);
        }
        public void GetOAuthTypeAuthorizationURLDetails(string eTag, OpenAuthLogin openAuthLogin, ContentManager.OpenAuthHCDeviceType openAuthHCDeviceType, Action<NestAuthorizationDetails, HttpStatusCode> callback, string qivionSN)
        {
            string sTwoWordLaunguae = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

            if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.SmartThings)
            {
                _url = string.Format("{0}/smartthings/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }
            else if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.Honeywell)
            {
                _url = string.Format("{0}/honeywell/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }
            else if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.PEQ)
            {
                _url = string.Format("{0}/peq/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }
            else if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.Rheem)
            {
                _url = string.Format("{0}/rheem/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }
            else if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.August)
            {
                _url = string.Format("{0}/august/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }
            else if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.Insteon)
            {
                _url = string.Format("{0}/insteon/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }
            else if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.Qivicon)
            {
                _url = string.Format("{0}/qivicon/authorization/?lang={1}&product={2}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae, qivionSN);
            }
            else if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.Ecobee)
            {
                _url = string.Format("{0}/ecobee/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }
            else if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.Hue)
            {
                _url = string.Format("{0}/hue/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }
            else if (openAuthHCDeviceType == ContentManager.OpenAuthHCDeviceType.Lutron)
            {
                _url = string.Format("{0}/lutron/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }
                        
            else
            {

                _url = string.Format("{0}/nest/authorization/?lang={1}", RestHelper.GetNestAuthBaseURL(), sTwoWordLaunguae);
            }

            string jsonString = (openAuthLogin == null) ? string.Empty : JsonSerializer.DictionaryToJsonWithoutNulls(openAuthLogin);

            RestPlatformCommunicator.Post(_url, eTag, jsonString, ServiceType.OAuth, GetOpenAuthorizationURLDetailsCompleted, callback);

        }

        private void GetOpenAuthorizationURLDetailsCompleted(JsonResponseData jsonResponseData, Exception ex)
        {
            if (jsonResponseData != null)
            {
                string nestAuthResponse = jsonResponseData.Result != null ? jsonResponseData.Result.ToString() : null;

                if (jsonResponseData.StatusCode == HttpStatusCode.OK
                    || jsonResponseData.StatusCode == HttpStatusCode.NotModified
                    || jsonResponseData.StatusCode == HttpStatusCode.NoContent || jsonResponseData.StatusCode == HttpStatusCode.NotFound
                    || jsonResponseData.StatusCode == HttpStatusCode.Created
                    || jsonResponseData.StatusCode == HttpStatusCode.Unauthorized
                    )
                {
                    if ((jsonResponseData.StatusCode == HttpStatusCode.OK
                        || jsonResponseData.StatusCode == HttpStatusCode.Created) && nestAuthResponse != null)
                    {
                        NestAuthorizationDetails nestAuthDetails = JsonSerializer.JObjectOfNestAuthorizationDetails(nestAuthResponse);

                        (jsonResponseData.UserState as Action<NestAuthorizationDetails, HttpStatusCode>)(nestAuthDetails, jsonResponseData.StatusCode);
                    }
                    else
                    {
                        (jsonResponseData.UserState as Action<NestAuthorizationDetails, HttpStatusCode>)(null, jsonResponseData.StatusCode);
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.PostNestAuthorizationURLDetails, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                    new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() },
                    new NameValuePair { Name = "Url", Value = _url });

                    SmartDispatcher.BeginInvoke(() =>
                    {
                        throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError };
                    });
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.PostNestAuthorizationURLDetails, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                new NameValuePair { Name = "Comment", Value = "jsonResponseData is null" },
                new NameValuePair { Name = "Url", Value = _url });

                SmartDispatcher.BeginInvoke(() =>
                {
                    throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError };
                });
            }
        }

        public void GetNestAuthPollDetails(string pollAddress,string eTag, ContentManager.OpenAuthHCDeviceType openAuthHCDeviceType, Action<NestAuthorizationDetails, HttpStatusCode> callback)
        {
            if (pollAddress.Contains("?"))
            {
                if (!pollAddress.Contains("guid"))
                {
                    pollAddress = pollAddress + "&guid=" + Guid.NewGuid().ToString();
                }
            }
            else
            {
                pollAddress = pollAddress + "?guid=" + Guid.NewGuid().ToString();
            }
            _url = pollAddress;

            RestPlatformCommunicator.Get(_url, eTag, ServiceType.OAuth, GetNestAuthPollDetailsCompleted, callback);           
        }

        private void GetNestAuthPollDetailsCompleted(JsonResponseData jsonResponseData, Exception ex)
        {
            if (jsonResponseData != null)
            {
                string nestAuthResponse = jsonResponseData.Result != null ? jsonResponseData.Result.ToString() : null;

                if ((jsonResponseData.StatusCode == HttpStatusCode.OK)
                    || (jsonResponseData.StatusCode == HttpStatusCode.NotModified)
                    || (jsonResponseData.StatusCode == HttpStatusCode.NoContent)
                    || (jsonResponseData.StatusCode == HttpStatusCode.NotFound))
                {
                    if (jsonResponseData.StatusCode == HttpStatusCode.OK && nestAuthResponse != null)
                    {
                        NestAuthorizationDetails nestAuthDetails = JsonSerializer.JObjectOfNestAuthorizationDetails(nestAuthResponse);

                        (jsonResponseData.UserState as Action<NestAuthorizationDetails, HttpStatusCode>)(nestAuthDetails, jsonResponseData.StatusCode);
                    }
                    else
                    {
                        (jsonResponseData.UserState as Action<NestAuthorizationDetails, HttpStatusCode>)(null, jsonResponseData.StatusCode);
                    }
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.PostNestAuthorizationURLDetails, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                    new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() },
                    new NameValuePair { Name = "Url-Polling", Value = _url });

                    SmartDispatcher.BeginInvoke(() =>
                    {
                        throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError };
                    });
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.PostNestAuthorizationURLDetails, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                new NameValuePair { Name = "Comment", Value = "jsonResponseData is null" },
                new NameValuePair { Name = "Url-Polling", Value = _url });

                SmartDispatcher.BeginInvoke(() =>
                {
                    throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError };
                });
            }
        }
       
            
            
        public void GetUserProfile(string defaultUserProfileUri, Action<UserProfile, HttpStatusCode> callback)
        {
            _url = string.Format("{0}/User;{1}", RestHelper.GetContentBaseUrl(), defaultUserProfileUri);
            RestService.Get(_url, delegate(UserProfile userProfile, HttpStatusCode httpStatusCode)
            {
                UserProfileGetCompleted(userProfile, httpStatusCode, callback);
            });
        }

        private void UserProfileGetCompleted(UserProfile userProfile, HttpStatusCode statusCode, Action<UserProfile, HttpStatusCode> callback)
        {
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.NoContent:
                case HttpStatusCode.NotFound:
                    callback(userProfile, statusCode);

                    break;
                default:
                    ClientSideLogger.Log(TargetOperation.GetUserProfile, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = statusCode.ToString() });

                    SmartDispatcher.BeginInvoke(
                        () => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });

                    break;
            }
        }

        public void GetUserProfile(string defaultUserProfileUri, Action<UserProfile, HttpStatusCode, HarmonyWebUserState> callback, object userState)
        {
            _url = string.Format("{0}/User;{1}", RestHelper.GetContentBaseUrl(), defaultUserProfileUri);
            RestService.Get(_url, delegate(UserProfile userProfile, HttpStatusCode httpStatusCode)
            {
                UserProfileGetCompleted(userProfile, httpStatusCode, new HarmonyWebUserState(userState,callback));
            });
        }

        private void UserProfileGetCompleted(UserProfile userProfile, HttpStatusCode statusCode, HarmonyWebUserState e)
        {
            Action<UserProfile, HttpStatusCode, HarmonyWebUserState> userStateCallback = e.Callback as Action<UserProfile, HttpStatusCode, HarmonyWebUserState>;
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.NoContent:
                case HttpStatusCode.NotFound:
                    userStateCallback(userProfile, statusCode, new HarmonyWebUserState(e.UserState,null));

                    break;
                default:
                    ClientSideLogger.Log(TargetOperation.GetUserProfile, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = statusCode.ToString() });

                    SmartDispatcher.BeginInvoke(
                        () => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });

                    break;
            }
        }

        public void SaveUserProfile(UserProfile UserProfile, Action<object, Exception> callback)
        {
            if (string.IsNullOrEmpty(UserProfile.id))
            {
                _url = string.Format("{0}/User", RestHelper.GetContentBaseUrl());
                JsonRequestDetail requestDetail = new JsonRequestDetail { 
                    Url = _url,
                    ServiceType = ServiceType.HomeCenter
                    
                };
                RestService.Post(requestDetail, JsonSerializer.DictionaryToJson(UserProfile), delegate(JsonResponseData userProfile, Exception ex)
                {
                    UserProfileSaveCompleted<UserProfile>(userProfile, ex, callback);
                });
            }
            else
            {
                _url = string.Format("{0}/User/{1}", RestHelper.GetContentBaseUrl(), UserProfile.id);
                JsonRequestDetail requestDetail = new JsonRequestDetail
                {
                    Url = _url,
                    ServiceType = ServiceType.HomeCenter
                };
                RestService.Put(requestDetail, JsonSerializer.DictionaryToJson(UserProfile), delegate(JsonResponseData userProfile, Exception ex)
                {
                    UserProfileSaveCompleted<UserProfile>(userProfile, ex, callback);
                });                
            }
        }

        private void UserProfileSaveCompleted<T>(JsonResponseData jsonResponseData, Exception ex, Action<object, Exception> callback)
            where T : class
        {
            if (jsonResponseData != null)
                if (jsonResponseData.StatusCode == HttpStatusCode.OK || jsonResponseData.StatusCode == HttpStatusCode.Created)
                {
                    callback(JsonSerializer.JsonToDictionary<T>(jsonResponseData.Result.ToString()), ex);
                    return;
                }
            if (jsonResponseData == null || (jsonResponseData != null && (jsonResponseData.StatusCode != HttpStatusCode.NotFound
                && jsonResponseData.StatusCode != HttpStatusCode.NoContent
                && jsonResponseData.StatusCode != HttpStatusCode.Created
                && jsonResponseData.StatusCode != HttpStatusCode.NotModified
                && jsonResponseData.StatusCode != HttpStatusCode.MovedPermanently
                && jsonResponseData.StatusCode != HttpStatusCode.Moved)))
            {
                if (jsonResponseData == null)
                {
                    ClientSideLogger.Log(TargetOperation.SaveUserProfile, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                    new NameValuePair { Name = "Comment", Value = "jsonResponseData is null" });
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.SaveUserProfile, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                        new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() });
                }

                SmartDispatcher.BeginInvoke(
                    () => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
            }
            else
            {
                callback(null, ex);
            }
        }

        public void SaveDeviceProfile(DeviceProfile DeviceProfile, Action<object, Exception> callback)
        {
            if (string.IsNullOrEmpty(DeviceProfile.id))
            {
                _url = string.Format("{0}/Device", RestHelper.GetContentBaseUrl());
                JsonRequestDetail requestDetail = new JsonRequestDetail
                {
                    Url = _url,
                    ServiceType = ServiceType.HomeCenter
                };
                RestService.Post(requestDetail, JsonSerializer.DictionaryToJson(DeviceProfile), delegate(JsonResponseData deviceProfile, Exception ex)
                {
                    DeviceProfileSaveCompleted<DeviceProfile>(deviceProfile, ex, callback);
                });
            }
            else
            {
                _url = string.Format("{0}/Device/{1}", RestHelper.GetContentBaseUrl(), DeviceProfile.id);
                JsonRequestDetail requestDetail = new JsonRequestDetail
                {
                    Url = _url,
                    ServiceType = ServiceType.HomeCenter
                };
                RestService.Put(requestDetail, JsonSerializer.DictionaryToJson(DeviceProfile), delegate(JsonResponseData deviceProfile, Exception ex)
                {
                    DeviceProfileSaveCompleted<DeviceProfile>(deviceProfile, ex, callback);
                });
            }
        }

        private void DeviceProfileSaveCompleted<T>(JsonResponseData jsonResponseData, Exception ex, Action<object, Exception> callback)
            where T : class
        {
            if (jsonResponseData != null)
                if (jsonResponseData.StatusCode == HttpStatusCode.OK || jsonResponseData.StatusCode == HttpStatusCode.Created)
                {
                    callback(JsonSerializer.JsonToDictionary<T>(jsonResponseData.Result.ToString()), ex);
                    return;
                }
            if (jsonResponseData == null || (jsonResponseData != null && (jsonResponseData.StatusCode != HttpStatusCode.NotFound
                && jsonResponseData.StatusCode != HttpStatusCode.NoContent
                    && jsonResponseData.StatusCode != HttpStatusCode.Created
                    && jsonResponseData.StatusCode != HttpStatusCode.NotModified 
                    && jsonResponseData.StatusCode != HttpStatusCode.MovedPermanently
                    && jsonResponseData.StatusCode != HttpStatusCode.Moved)))
            {
                if (jsonResponseData == null)
                {
                    ClientSideLogger.Log(TargetOperation.SaveDeviceProfile, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                       new NameValuePair { Name = "Comment", Value = "jsonResponseData is null" });
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.SaveDeviceProfile, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                       new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() });
                }

                SmartDispatcher.BeginInvoke(
                    () => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
            }
            else
            {
                callback(null, ex);
            }
        }
        public void SaveImage(DeviceProfile DeviceProfile, byte[] imageByteArray, Channel.ImageType imgType, Action<JsonResponseData, Exception> callback, object userState)
        {
            _url = string.Format("{0}/Device/{1}/Image", RestHelper.GetContentBaseUrl(), DeviceProfile.id);
            JsonRequestDetail requestDetail = new JsonRequestDetail
            {
                Url = _url,
                ServiceType = ServiceType.HomeCenter,
                UserState = userState,
                JsonRequestType = imgType == Channel.ImageType.frontImage ? JsonRequestType.SaveProviderChannelLogoImage : JsonRequestType.SaveDeviceImage
            };
            RestService.Post(requestDetail,
                imageByteArray, delegate(JsonResponseData result, Exception ex)
                {
                    ImageSaveCompleted(result, ex, callback);
                });
        }

        private void ImageSaveCompleted(JsonResponseData jsonResponseData, Exception ex, Action<JsonResponseData, Exception> callBack)
        {
            if (jsonResponseData != null && jsonResponseData.Result != null)
            {
                callBack(jsonResponseData, ex);
                return;
            }
            if (jsonResponseData == null || (jsonResponseData != null && (jsonResponseData.StatusCode != HttpStatusCode.NotFound
                && jsonResponseData.StatusCode != HttpStatusCode.NoContent
                && jsonResponseData.StatusCode != HttpStatusCode.Created
                && jsonResponseData.StatusCode != HttpStatusCode.NotModified
                && jsonResponseData.StatusCode != HttpStatusCode.MovedPermanently
                && jsonResponseData.StatusCode != HttpStatusCode.Moved)))
            {
                if (jsonResponseData == null)
                {
                    ClientSideLogger.Log(TargetOperation.SaveImage, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                       new NameValuePair { Name = "Comment", Value = "jsonResponseData is null" });
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.SaveImage, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                       new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() });
                }

                SmartDispatcher.BeginInvoke(
                    () => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
            }
            else
            {
                callBack(null, ex);
            }
        }

        
        #endregion

        #region Region-IRestPlatformCommunicator Members
        public void Get(string url, string eTag, Action<JsonResponseData, Exception> callBack, object userState)
        {           
            JsonRequestDetail requestDetail = new JsonRequestDetail
            {
                Url = url,
                Etag = eTag,
                ServiceType = ServiceType.HomeCenter,
                UserState = userState
            };

            RestService.Get(requestDetail, delegate(JsonResponseData result, Exception ex)
            {
                GetCompleted(result, ex, callBack);
            });

        }

        public void GetByType<T>(string url, string eTag, Action<JsonResponseData, Exception> callBack, object userState) where T : class
        {
            JsonRequestDetail requestDetail = new JsonRequestDetail
            {
                Url = url,
                Etag = eTag,
                ServiceType = ServiceType.HomeCenter,
                UserState = userState
            };

            RestService.Get(requestDetail, delegate(JsonResponseData result, Exception ex)
            {
                GetCompleted<T>(result, ex, callBack);
            });
        }

        private void GetCompleted<T>(JsonResponseData jsonResponseData, Exception ex, Action<JsonResponseData, Exception> callBack) where T : class
        {
            if (jsonResponseData != null && jsonResponseData.StatusCode == HttpStatusCode.OK)
                jsonResponseData.Result = JsonSerializer.JsonToDictionary<T>(jsonResponseData.Result.ToString());
            else if(jsonResponseData != null && (jsonResponseData.StatusCode != HttpStatusCode.NotFound
                        && jsonResponseData.StatusCode != HttpStatusCode.NoContent
                        && jsonResponseData.StatusCode != HttpStatusCode.Created
                        && jsonResponseData.StatusCode != HttpStatusCode.NotModified
                        && jsonResponseData.StatusCode != HttpStatusCode.MovedPermanently
                        && jsonResponseData.StatusCode != HttpStatusCode.Moved))
            {
                ClientSideLogger.Log(TargetOperation.Get, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                 new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() });

                SmartDispatcher.BeginInvoke(
                    () => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
                return;
            }

            callBack(jsonResponseData, ex);
        }


        public void GetImage(string url,string eTag, Action<JsonResponseData, Exception> callBack, object userState)
        {
            JsonRequestDetail requestDetail = new JsonRequestDetail
            {
                Url = url,
                Etag = "",
                ServiceType = ServiceType.HomeCenter,
                JsonResponseType = JsonResponseType.XmlImage,
                UserState = userState
            };

            RestService.Get(requestDetail, delegate(JsonResponseData result, Exception ex)
            {
                GetCompleted(result, ex, callBack);
            });
        }

        private void GetCompleted(JsonResponseData jsonResponseData, Exception ex, Action<JsonResponseData, Exception> callBack)
        {
            if (jsonResponseData != null && jsonResponseData.StatusCode != HttpStatusCode.OK
                    && jsonResponseData.StatusCode != HttpStatusCode.NotFound
                    && jsonResponseData.StatusCode != HttpStatusCode.NoContent
                    && jsonResponseData.StatusCode != HttpStatusCode.Created
                    && jsonResponseData.StatusCode != HttpStatusCode.NotModified
                    && jsonResponseData.StatusCode != HttpStatusCode.MovedPermanently
                    && jsonResponseData.StatusCode != HttpStatusCode.Moved
                    && jsonResponseData.StatusCode != HttpStatusCode.GatewayTimeout
                    && jsonResponseData.StatusCode != HttpStatusCode.InternalServerError)
            {
                ClientSideLogger.Log(TargetOperation.GetImage, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                    new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() },
                    new NameValuePair { Name = "Request URI :", Value = jsonResponseData != null && jsonResponseData.Request != null ?
                        jsonResponseData.Request.RequestUri.ToString() : "" });

                SmartDispatcher.BeginInvoke(
                    () => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
                return;
            }

            callBack(jsonResponseData, ex);
        }

        public void Put(string url, string eTag, string data, Action<JsonResponseData, Exception> callBack, object userState)
        {
            JsonRequestDetail requestDetail = new JsonRequestDetail
            {
                Url = url,
                Etag = eTag,
                ServiceType = ServiceType.HomeCenter,
                JsonResponseType = JsonResponseType.Json,
                UserState = userState
            };

            RestService.Put(requestDetail, data, delegate(JsonResponseData result, Exception ex)
            {
                PutCompleted(result, ex, callBack);
            });
        }

        private void PutCompleted(JsonResponseData jsonResponseData, Exception ex, Action<JsonResponseData, Exception> callBack)
        {
            if (jsonResponseData != null && jsonResponseData.StatusCode != HttpStatusCode.OK
                    && jsonResponseData.StatusCode != HttpStatusCode.NotFound
                    && jsonResponseData.StatusCode != HttpStatusCode.NoContent
                    && jsonResponseData.StatusCode != HttpStatusCode.Created
                    && jsonResponseData.StatusCode != HttpStatusCode.NotModified
                    && jsonResponseData.StatusCode != HttpStatusCode.MovedPermanently
                    && jsonResponseData.StatusCode != HttpStatusCode.Moved)
            {
                ClientSideLogger.Log(TargetOperation.Put, UserEventType.GetServerResponseNotRecieved, TargetType.Server, SubType.Error,
                   new NameValuePair { Name = "HttpStatusCode", Value = jsonResponseData.StatusCode.ToString() });

                SmartDispatcher.BeginInvoke(
                        () => { throw new ServerCommunicationException { ErrorCode = CustomErrorCodes.ServerCommunicationError }; });
                return;
            }
            callBack(jsonResponseData, ex);
        }
        #endregion
    }
}
