/*
 * Countries holds one Country each for US and CA. ContentCountry describes a single country: its
 * region scheme, its region-code format, example and pattern as strings, its languages, and its
 * Provider list.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class Countries
    {
        public Country US { get; set; }
        public Country CA { get; set; }
    }

    public class ContentCountry
    {
        public string id { get; set; }
        public string name { get; set; }
        public string regionScheme { get; set; }
        public string regionCodeFormat { get; set; }
        public string regionCodeExample { get; set; }
        public string regionCodeRegEx { get; set; }
        public string[] languages { get; set; }
        public List<Provider> services { get; set; }
    }
}
