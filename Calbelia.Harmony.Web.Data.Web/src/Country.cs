namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A country that a user can choose: its code (the CountryType name) and its shown name.
    /// </summary>
    public class Country
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
