namespace Calbelia.Harmony.Web.Library.Common
{
    using System;
    using System.Windows.Browser;

    /// <summary>
    /// Opens an address in a browser window outside the plug-in: a new one ("_blank" when no
    /// window name is given) or the named window, so that repeated video links reuse one window.
    /// </summary>
    public static class ExternalBrowserWindowOpener
    {
        public const string VIDEO_TARGET_WINDOW_NAME = "HarmonyVideoWindow";

        public static void Open(string url)
        {
            Open(url, "_blank");
        }

        public static void Open(string url, string windowName)
        {
            HtmlPage.Window.Navigate(new Uri(url, UriKind.RelativeOrAbsolute), windowName);
        }
    }
}
