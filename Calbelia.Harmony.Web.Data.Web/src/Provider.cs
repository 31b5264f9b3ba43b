using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Provider describes a content service with its type, operator, channels and postal code.
    /// ContentRegion groups Provider entries under a region name, in the same way ContentCountry
    /// groups them per country.
    /// </summary>
    public class Provider
    {
        public string id { get; set; }
        public string name { get; set; }
        public string serviceType { get; set; }
        public string location { get; set; }
        public string operatorName { get; set; }
        public List<Channel> channels { get; set; }
        public string postalCode { get; set; }
    }

    public class ContentRegion
    {
        public string name { get; set; }
        public List<Provider> services { get; set; }
    }
}
