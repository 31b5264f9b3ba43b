/*
 * Looks up a keyboard locale's display name by turning the locale id into a resource key.
 */
using System;
using Calbelia.Harmony.Web.Library.Providers.Resources;

namespace Calbelia.Harmony.Web.Library.Providers
{
    public class KeyboardLocaleDataProvider
    {
        private const string LOCALEID = "LocaleId_{0}";

        public static string GetKeyboardLocaleName(string localeId)
        {
            // The key is, for example, LocaleId_1033, and GetString returns null when no resource
            // has that name.
            return KeyboardLocales.ResourceManager.GetString(String.Format(LOCALEID, localeId));
        }
    }
}
