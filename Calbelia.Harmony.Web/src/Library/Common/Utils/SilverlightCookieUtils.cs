using System;
using System.Windows.Browser;

namespace Calbelia.Harmony.Web.Library.Common.Utils
{
    /// <summary>
    /// Reads the host page's cookies.
    /// </summary>
    public static class SilverlightCookieUtils
    {
        /// <summary>
        /// The unescaped value of the page's cookie of that name; null when the page has none.
        /// </summary>
        public static string GetCookie(string key)
        {
            string cookies = HtmlPage.Document.Cookies;
            if (string.IsNullOrEmpty(cookies))
            {
                return null;
            }

            foreach (string cookie in cookies.Split(';'))
            {
                int separator = cookie.IndexOf('=');
                if (separator > 0 && cookie.Substring(0, separator).Trim() == key)
                {
                    return Uri.UnescapeDataString(cookie.Substring(separator + 1).Trim());
                }
            }
            return null;
        }
    }
}
