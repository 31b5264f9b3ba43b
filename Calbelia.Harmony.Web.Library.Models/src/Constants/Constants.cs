/*
 * Holds two sets of keyboard code strings as compile-time constants: two-letter language codes and
 * three-letter locale codes.
 */
namespace Calbelia.Harmony.Web.Library.Models.Constants
{

    public static class KeyboardLanguageCodesConstant
    {
        /// <summary>
        /// Two-letter ISO 639-1 language codes; Norwegian uses nb.
        /// </summary>
        public const string English = "en";
        public const string French = "fr";
        public const string German = "de";
        public const string Spanish = "es";
        public const string Swedish = "sv";
        public const string Dutch = "nl";
        public const string Danish = "da";
        public const string Norwegian = "nb";
        public const string Finnish = "fi";
    }

    /// <summary>
    /// Not a one-to-one match with the language codes: Dutch has no locale code here, and English
    /// appears as EnglishInternational.
    /// </summary>
    public static class KeyboardLocaleCodesConstant
    {
        public const string EnglishInternational = "EIL";
        public const string French = "FRA";
        public const string German = "GER";
        public const string Spanish = "SPA";
        public const string Swedish = "SWE";
        public const string Norwegian = "NOR";
        public const string Danish = "DAN";
        public const string Finnish = "FIN";
    }
}
