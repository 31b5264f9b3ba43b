namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    using Calbelia.Harmony.Web.Data.Web;

    /// <summary>
    /// What one REST call needs: the address, the entity tag sent as If-None-Match (GET) or
    /// If-Match (PUT, POST), the service it goes to (which decides its headers and cookies), how the
    /// body is sent and how the response is read, and the state handed back with the response.
    /// </summary>
    public class JsonRequestDetail
    {
        public string Url { get; set; }

        public string Etag { get; set; }

        public ServiceType ServiceType { get; set; }

        public JsonRequestType JsonRequestType { get; set; }

        public JsonResponseType JsonResponseType { get; set; }

        public object UserState { get; set; }
    }
}
