// Stand-in for Silverlight's System.Windows.Browser: the HTML page the plug-in sits in. Its window's script
// functions are those the host's page puts on it (HtmlWindow.Script); invoking any other, or evaluating script,
// throws InvalidOperationException as Silverlight does when the page has no such function; properties the page
// doesn't have are null; attached DOM events are never raised. A navigation of the page (Navigate without a target)
// goes to the host (HtmlWindow.Navigating), which reloads the page when it is the page's own address.
// The host may set HtmlPage.Document.DocumentUri (the page's address) and Cookies, and its page's script reaches the
// objects the program registered (GetScriptableObject).
using System;
using System.Collections.Generic;
using System.Net;

namespace System.Windows.Browser
{
    public static partial class HtmlPage
    {
        static readonly HtmlWindow window = new HtmlWindow();
        static readonly HtmlDocument document = new HtmlDocument();
        static readonly BrowserInformation browser = new BrowserInformation();
        static readonly Dictionary<string, object> scriptable = new Dictionary<string, object>();

        public static HtmlWindow Window { get { return window; } }

        public static HtmlDocument Document { get { return document; } }

        public static BrowserInformation BrowserInformation { get { return browser; } }

        public static bool IsEnabled { get { return true; } }

        public static void RegisterScriptableObject(string scriptKey, object instance)
        {
            scriptable[scriptKey] = instance;
        }

        /// <summary>The object the program registered under that key, as the page's script reaches it (the host's
        /// page); null when none is.</summary>
        public static object GetScriptableObject(string scriptKey)
        {
            object instance;
            return scriptable.TryGetValue(scriptKey, out instance) ? instance : null;
        }
    }

    public partial class ScriptObject
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        /// <summary>The page has no script: there is no function of that name.</summary>
        public virtual object Invoke(string name, params object[] args)
        {
            throw new InvalidOperationException("Failed to Invoke: " + name + ".");
        }

        public virtual object InvokeSelf(params object[] args)
        {
            throw new InvalidOperationException("Failed to Invoke.");
        }

        public object GetProperty(string name)
        {
            object v;
            return properties.TryGetValue(name, out v) ? v : null;
        }

        public void SetProperty(string name, object value)
        {
            properties[name] = value;
        }
    }

    public sealed partial class HtmlWindow : ScriptObject
    {
        /// <summary>The page's script functions (by name, with their arguments), which the host's page gives.</summary>
        public Func<string, object[], object> Script;

        public override object Invoke(string name, params object[] args)
        {
            return Script != null ? Script(name, args ?? new object[0]) : base.Invoke(name, args);
        }

        public object Eval(string code)
        {
            throw new InvalidOperationException("Eval failed: the page has no script.");
        }

        /// <summary>The page's navigations, which the host carries out (its page's own address: a reload).</summary>
        public Action<Uri> Navigating;

        public void Navigate(Uri navigateToUri)
        {
            if (Navigating != null)
                Navigating(navigateToUri);
        }

        public HtmlWindow Navigate(Uri navigateToUri, string target)
        {
            return null;
        }

        public bool AttachEvent(string eventName, EventHandler<HtmlEventArgs> handler)
        {
            return true;
        }
    }

    public sealed partial class HtmlDocument : ScriptObject
    {
        Uri documentUri = new Uri("http://127.0.0.1/");

        /// <summary>The page's address; the host sets it.</summary>
        public Uri DocumentUri
        {
            get { return documentUri; }
            set { documentUri = value; }
        }

        public IDictionary<string, string> QueryString
        {
            get
            {
                var q = new Dictionary<string, string>();
                foreach (string pair in documentUri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    string key = HttpUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                    q[key] = eq < 0 ? string.Empty : HttpUtility.UrlDecode(pair.Substring(eq + 1));
                }
                return q;
            }
        }

        public string Cookies { get; set; } = string.Empty;

        public bool AttachEvent(string eventName, EventHandler<HtmlEventArgs> handler)
        {
            return true;
        }
    }

    public sealed partial class HtmlEventArgs : EventArgs
    {
        public ScriptObject EventObject { get; internal set; }
        public int KeyCode { get; internal set; }
        public int OffsetX { get; internal set; }
        public int OffsetY { get; internal set; }

        public void PreventDefault()
        {
        }
    }

    public sealed partial class BrowserInformation
    {
        public string UserAgent { get { return "Mozilla/5.0 (plug-in host)"; } }
        public string ProductName { get { return "Host"; } }
        public string ProductVersion { get { return "1.0"; } }
        public bool CookiesEnabled { get { return true; } }
    }

    public static partial class HttpUtility
    {
        public static string UrlEncode(string url)
        {
            return WebUtility.UrlEncode(url);
        }

        public static string UrlDecode(string url)
        {
            return WebUtility.UrlDecode(url);
        }

        public static string HtmlDecode(string html)
        {
            return WebUtility.HtmlDecode(html);
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public sealed partial class ScriptableMemberAttribute : Attribute
    {
    }
}
