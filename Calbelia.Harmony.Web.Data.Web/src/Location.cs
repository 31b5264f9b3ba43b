namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Plain holder for postal code, country and locale strings, used by UserProfile.
    /// </summary>
    public class Location
    {
        public string postalCode { get; set; }
        public string country { get; set; }
        public string locale { get; set; }
    }
}
