/*
 * Gathers the string constants used to talk to the desktop service: status codes, API paths with
 * their query strings, HTTP method names, JSON and header keys, and markers matched in text.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    public class DsConstants
    {
         /// <summary>
         /// Status codes are strings, so they compare as text and not as numbers.
         /// </summary>
         public const string ProvisionFailCode = "202";
         public const string ResponseSuccessCode = "200";
         public const string ResponseFailCode    = "5500";
         public const string ProvisioningApi = "vnd.calbelia.setup/vnd.calbelia.account?provision";
         public const string DSGetProvisionInfoApiConstant = "vnd.calbelia.setup/vnd.calbelia.account?getProvisionInfo";
         public const string DSProvisioningInfoConstant = "provision_info"; 
         public const string DSSyncInfoConstant = "sync_info";
         /// <summary>
         /// Same path as ProvisioningApi with provisionInfo= left open at the end, so a value has
         /// to be appended to complete the query.
         /// </summary>
         public const string DSProvisioningApiConstant = "vnd.calbelia.setup/vnd.calbelia.account?provision&provisionInfo=";
         /// <summary>
         /// Ends with sessionId=, so a session id is appended to form the path; the same holds for
         /// the response path on the next line.
         /// </summary>
         public const string DSGetRequestApiConstant = "vnd.calbelia.proxy/vnd.calbelia.request?read&sessionId=";
         public const string DSPostResponseApiConstant = "vnd.calbelia.proxy/vnd.calbelia.response?write&sessionId=";
         public const string DSSyncApiConstant = "vnd.calbelia.setup/vnd.calbelia.sync";
         /// <summary>
         /// Ends with language=, so a language value is appended after it.
         /// </summary>
         public const string DSSyncLanguageInfoConstant="vnd.calbelia.setup/vnd.calbelia.setlanguage?language=";  

         /// <summary>
         /// Starts with &amp; rather than ?, so it follows a path that already has a query
         /// parameter, such as one ending in a session id.
         /// </summary>
         public const string DSPostResponseConstant = "&responses=";  
         public const string DSPostAddRemoteByCertificateConstant = "harmony://AddRemoteByCertificate";
         public const string DSPostResponseFinishedConstant = "Finished";
         public const string DSPostResponseAbortedConstant = "Abort";
         
         /// <summary>
         /// HTTP method names are upper case, the form in which request methods are written.
         /// </summary>
         public const string DSGetRequestConstant = "GET";
         public const string DSRequestURIConstant = "uri";
         public const string DSRequestETagConstant = "etag";
         public const string DSResourceConstant = "resource";
         public const string DSStatusCodeConstant = "statusCode";
         /// <summary>
         /// Opens a JSON object, its responses array and the array's first object, and closes none
         /// of them; text written after it must supply the remaining fields and the closing }]}.
         /// </summary>
         public const string DSResponsesConstant ="{\"responses\":[{";
         public const string DSAccountIdConstant ="accountId";
         public const string DSDiscoveryServerConstant = "discoveryServer";
         public const string DSLanguageConstant = "language"; 
         public const string DSEmailConstant = "username"; 
         public const string DSAuthTokenConstant = "authToken"; 
         public const string DSContentConstant = "CONTENT";
         public const string DSPostRequestConstant = "POST";
         public const string DSContentImageConstant = "content-image";
         public const string DSAmazonawsImageConstant = "amazonaws";
         public const string DSContentTypeConstant = "body-type";
         public const string DSMapListConstant = "MapList";
         public const string DSContentServiceConstant = "service";
         public const string DSGetOnRemoteChangesApiConstant = "vnd.calbelia.setup/vnd.calbelia.syncRemoteChanges";
         public const string DSSaveConfigChangedApiConstant = "vnd.calbelia.setup/vnd.calbelia.configChanged";
         public const string DSPutRequestConstant = "PUT";
         public const string DSSyncConflictInfoConstant = "sync_confilict_info";
         public const string DSCacheControlConstant = "cache-Control";
         public const string DSFirmwareUpdateApiConstant = "vnd.calbelia.harmony/vnd.calbelia.harmony.firmware?updateInProgress";
         public const string DSProxyErrorApiConstant = "vnd.calbelia.proxy/vnd.calbelia.error";
         public const string DSSUSFirmwareCheck = "SUS:";
         public const string DSCloudFrontNet = "CLOUDFRONT.NET";
         public const string DSMode = "mode";
         public const string DSName = "name";
         public const string DSActiveRemoteId = "activeRemoteId";
         public const string DSSUSChannel = "susChannel";
         public const string DSDynamiteConstant = "DYNAMITE://";
    }
}
