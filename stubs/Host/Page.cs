// The host page's script functions, which the program calls through HtmlPage.Window.Invoke: the page that the
// host serves answers them as the plug-in's page would, each doing its plain work (nothing is drawn or opened
// here: a link or window the page would open is recorded in Calls).
using System;
using System.Collections.Generic;
using System.Windows.Browser;

namespace Host
{
    public static class Page
    {
        /// <summary>The page's script calls, in order: the function's name and its arguments.</summary>
        public static readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        /// <summary>The version the page was published with (the start's martiniCurrentAppVersion).</summary>
        public static string AppVersion = "1";

        /// <summary>The address the page was told to change to (ChangeAddress); the page closed (close).</summary>
        public static string Address;
        public static bool Closed;

        static string email, accountId;

        /// <summary>Puts the page's functions on the window.</summary>
        public static void Load()
        {
            lock (Calls)
                Calls.Clear();
            Address = null;
            Closed = false;
            email = accountId = null;
            HtmlPage.Window.Script = Invoke;
        }

        /// <summary>The mobile set-up page that launchMSSetup (or launchFullMS) opened, closed by its user: the page's
        /// script tells the program's registered "harmonySLapp" (its MSClosed).</summary>
        public static void CloseMobileSetup()
        {
            object app = HtmlPage.GetScriptableObject("harmonySLapp");
            app.GetType().GetMethod("MSClosed").Invoke(app, null);
        }

        static object Invoke(string name, object[] args)
        {
            lock (Calls)
                Calls.Add(new KeyValuePair<string, object[]>(name, args));
            switch (name)
            {
                case "getAppVersion": return AppVersion;
                case "clearCache": HtmlPage.Document.Cookies = string.Empty; return null;
                case "ChangeAddress": Address = args.Length > 0 ? (string)args[0] : null; return null;
                case "close":
                case "EndApplication": Closed = true; return null;
                case "setEmail": email = (string)args[0]; accountId = args.Length > 1 ? Convert.ToString(args[1]) : null; return null;
                case "getEmail": return email;
                case "getAccountId": return accountId;
                case "formatFAQContent": return string.Join("", args);
                case "silverlightLoaded":
                case "LaunchRRT":
                case "OpenSupportPage":
                case "OpenAuthPage":
                case "open":
                case "LaunchEmailPreferences":
                case "launchFullMS":
                case "launchMSSetup":
                    return null;
            }
            throw new InvalidOperationException("Failed to Invoke: " + name + ".");
        }
    }
}
