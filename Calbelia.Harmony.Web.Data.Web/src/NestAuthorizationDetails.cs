using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Has no serialization attributes, so Json.NET writes every public property under its own
    /// name, including Houses with a capital H. It groups authorization URIs, language, redirect,
    /// state and web page with a Gateway and its House list.
    /// </summary>
    public class NestAuthorizationDetails
    {
        public string completionUri { get; set; }
        public string lang { get; set; }
        public string redirect { get; set; }
        public string state { get; set; }
        public string uri { get; set; }
        public string webPage { get; set; }
        public Gateway gateway { get; set; }
        public List<House> Houses { get; set; }
    }
}
