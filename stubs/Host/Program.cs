// The start: a stand-in for the Silverlight plug-in, doing the plug-in's part and no more. It serves the
// ClientBin folder (artifacts/ClientBin, which the build fills with the XAPs) on 127.0.0.1, creates the
// entry point App, raises Startup with the init parameters given as key=value arguments, runs the
// dispatcher and prints each view that the program shows as it shows it.
//   dotnet run --project stubs/Host -- hpmock=true dsmock=true martiniClientBin=http://127.0.0.1:8123/ClientBin/ ...
// --seconds=N (default 15) is how long the dispatcher runs before the host closes the page. A navigation of the
// page to its own address (a sign-out's) reloads it: Plugin starts the program again from App.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Media;
using System.Windows.Threading;

namespace Host
{
    public static class Program
    {
        internal const string EntryPointType = "Calbelia.Harmony.Web.MartiniWeb.BootStrapper.App, Calbelia.Harmony.Web.MartiniWeb";

        static int Main(string[] args)
        {
            var initParams = new Dictionary<string, string>();
            double seconds = 15;
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (arg.StartsWith("--seconds="))
                    seconds = double.Parse(arg.Substring("--seconds=".Length));
                else if (arg.StartsWith("--outage="))
                    Platform.Outage = arg.Substring("--outage=".Length);
                else if (arg.StartsWith("--firmware="))
                    UpdateServer.Firmware = arg.Substring("--firmware=".Length);
                else if (eq > 0)
                    initParams[arg.Substring(0, eq)] = arg.Substring(eq + 1);
            }

            string clientBinDir = FindDir("artifacts", "ClientBin");
            string siteDir = FindDir("stubs", "Host", "Site");
            string clientBinUrl;
            if (!initParams.TryGetValue("martiniClientBin", out clientBinUrl))
                initParams["martiniClientBin"] = clientBinUrl = "http://127.0.0.1:8123/ClientBin/";
            var clientBinUri = new Uri(clientBinUrl);
            var siteUri = new Uri(clientBinUri.GetLeftPart(UriPartial.Authority) + "/");
            // The host page's own init parameters; the arguments override them.
            foreach (KeyValuePair<string, string> p in PageInitParams(siteUri, clientBinUri))
                if (!initParams.ContainsKey(p.Key))
                    initParams[p.Key] = p.Value;
            using HttpListener server = Serve(siteUri, clientBinUri, clientBinDir, siteDir);
            Console.WriteLine("host: serving " + clientBinDir + " at " + clientBinUrl + " and " + siteDir + " at " + siteUri);

            if (Type.GetType(EntryPointType) == null)
            {
                Console.WriteLine("host: the entry point " + EntryPointType.Split(',')[0] + " is not in the build yet; stopped before Startup");
                return 1;
            }
            if (initParams.TryGetValue("martiniCurrentAppVersion", out string version))
                Page.AppVersion = version;
            // As the plug-in reports an error that reaches it, the host prints each one.
            var plugin = new Plugin(siteUri, clientBinUri, initParams, (sender, e) => Console.WriteLine("host: unhandled " + e.ExceptionObject));

            var shown = new HashSet<object>();
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < end)
            {
                plugin.Run(TimeSpan.FromMilliseconds(100));
                PrintNewViews(plugin.App.RootVisual, shown, 0);
                // the dialogs (child windows) and other popups over the page
                foreach (var popup in VisualTreeHelper.GetOpenPopups())
                    PrintNewViews(popup.Child, shown, 1);
            }
            plugin.End();
            Console.WriteLine("host: closed after " + seconds + " s");
            return 0;
        }

        /// <summary>Prints each element of the program's own that has appeared in the tree since last time.</summary>
        static void PrintNewViews(DependencyObject element, HashSet<object> shown, int depth)
        {
            if (element == null)
                return;
            if (element.GetType().Assembly.GetName().Name == "Calbelia.Harmony.Web.MartiniWeb" && shown.Add(element))
                Console.WriteLine("view: " + new string(' ', depth * 2) + element.GetType().FullName);
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
                PrintNewViews(VisualTreeHelper.GetChild(element, i), shown, depth + 1);
        }

        /// <summary>
        /// The init parameters that the host page gives the plug-in besides those of the start
        /// command: each key that the core app reads without a default, and the addresses of the
        /// files the site serves (the discovery service's answer, the manufacturer, FAQ and browser
        /// lists).
        /// </summary>
        public static Dictionary<string, string> PageInitParams(Uri site, Uri clientBin)
        {
            return new Dictionary<string, string>
            {
                { "assets", new Uri(site, "assets/").ToString() },
                { "TimeServerUrl", new Uri(site, "time").ToString() },
                { "discoveryServiceUrl", new Uri(site, "Services").ToString() },
                { "firmwareVersionConfig", new Uri(clientBin, "FirmwareVersionConfig.xml").ToString() },
                { "martiniSupportSiteUrl", new Uri(site, "support/").ToString() },
                { "showViewLog", "false" },
                { "EnableExtraLogging", "false" },
                { "SupportsJRFMobileSetup", "false" },
                { "allowDirectLogglyPosting", "false" },
                { "enabledProducts", "" },
                { "faqfilelocation", new Uri(clientBin, "FAQList.zip").ToString() },
                { "DocumentServiceURL", site + "DocumentService/Faq?manufacturer={0}&model={1}&product={2}" },
                { "manufacturerListUrl", new Uri(clientBin, "ManufacturerList.zip").ToString() },
                { "backspaceSuppressedBrowserListUrl", new Uri(clientBin, "BackspaceSuppressedBrowsers.zip").ToString() },
                { "ContentServiceURL", new Uri(site, "Content").ToString() },
                { "ContentServiceImageUrl", new Uri(site, "ContentImages").ToString() },
                { "HomeAutomationServicesUrl", new Uri(site, HomeAutomation.Path.TrimStart('/')).ToString() },
                { "harmonyappituneslink", new Uri(site, "apps/ios").ToString() },
                { "harmonyappandroidlink", new Uri(site, "apps/android").ToString() },
            };
        }

        public static string FindDir(params string[] parts)
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(new[] { dir.FullName }.Concat(parts).ToArray());
                if (Directory.Exists(candidate))
                    return candidate;
            }
            throw new DirectoryNotFoundException(string.Join("/", parts) + ": build the program first");
        }

        /// <summary>
        /// Serves the site on 127.0.0.1: the ClientBin address from the ClientBin folder that the
        /// build fills, falling back to the site folder; every other address from the site folder.
        /// </summary>
        public static HttpListener Serve(Uri site, Uri clientBin, string clientBinDir, string siteDir)
        {
            Page.Load();
            HtmlPage.Document.DocumentUri = site;
            var listener = new HttpListener();
            listener.Prefixes.Add(site.ToString());
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch { return; }
                    // each answer closes its connection: one the client kept open past the server's close answered the next
                    // request itself, empty, instead of the next server at the same address (a start again of the page)
                    context.Response.KeepAlive = false;
                    if (Platform.Answer(context) || SignIn.Answer(context) || UpdateServer.Answer(context) || HomeAutomation.Answer(context) || AccountSite.Answer(context) || Content.Answer(context))
                        continue;
                    string absolute = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                    string path = null;
                    if (absolute.StartsWith(clientBin.AbsolutePath, StringComparison.OrdinalIgnoreCase))
                        path = Within(clientBinDir, absolute.Substring(clientBin.AbsolutePath.Length));
                    if (path == null)
                        path = Within(siteDir, absolute.TrimStart('/'));
                    if (path != null)
                    {
                        byte[] data = File.ReadAllBytes(path);
                        if (path.EndsWith(".svc", StringComparison.OrdinalIgnoreCase))
                        {
                            // a service's answer names the site's services at the site's own address
                            data = System.Text.Encoding.UTF8.GetBytes(System.Text.Encoding.UTF8.GetString(data).Replace("{site}", site.ToString()));
                            context.Response.ContentType = "text/xml; charset=utf-8";
                        }
                        context.Response.ContentLength64 = data.Length;
                        context.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    else
                    {
                        Console.WriteLine("host: no file for " + context.Request.Url);
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            });
            return listener;
        }

        /// <summary>The file at name under dir, or null when there is none.</summary>
        static string Within(string dir, string name)
        {
            string path = Path.GetFullPath(Path.Combine(dir, name));
            return path.StartsWith(Path.GetFullPath(dir)) && File.Exists(path) ? path : null;
        }
    }

    /// <summary>
    /// The plug-in on the host's page: creates App and raises Startup with the page's init parameters, and runs the
    /// dispatcher. A navigation of the page to its own address is a reload: the program ends and starts again from
    /// App with the same init parameters, its statics as a new program's (a new plug-in has none of an earlier one's).
    /// </summary>
    public sealed class Plugin
    {
        readonly Type appType = Type.GetType(Program.EntryPointType, true);
        readonly Uri xap;
        readonly IDictionary<string, string> initParams;
        readonly EventHandler<ApplicationUnhandledExceptionEventArgs> unhandled;
        Uri reload;

        public Application App { get; private set; }

        public Plugin(Uri page, Uri clientBin, IDictionary<string, string> initParams, EventHandler<ApplicationUnhandledExceptionEventArgs> unhandled)
        {
            xap = new Uri(clientBin, "Web.MartiniWeb.Core.xap");
            this.initParams = initParams;
            this.unhandled = unhandled;
            // The plug-in runs in the user's culture; a machine without one (the invariant culture)
            // stands for an English-speaking user.
            if (CultureInfo.CurrentCulture.Equals(CultureInfo.InvariantCulture))
            {
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en-US");
                CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            }
            HtmlPage.Document.DocumentUri = page;
            HtmlPage.Window.Navigating = uri =>
            {
                Uri at = HtmlPage.Document.DocumentUri;
                if (uri.IsAbsoluteUri && uri.GetLeftPart(UriPartial.Path) == at.GetLeftPart(UriPartial.Path))
                    reload = uri;
            };
            Start();
        }

        void Start()
        {
            // a new program: what the program keeps once a process is this program's, not an earlier one's (the message
            // subscribers, the blocker panel that suspends the screen, the log model, the platform's user account director
            // and discovery clients, the data access handlers attached to the mock clients, the JSON services the sync's proxy discovered,
            // the client-side log's entries)
            const BindingFlags statics = BindingFlags.NonPublic | BindingFlags.Static;
            ClearMessageSubscribers();
            Calbelia.Harmony.Web.Library.Common.ClientSideLogger.ClearLogs();
            typeof(Calbelia.Harmony.Web.Library.WFM.Silverlight.Data.UIStateHelper).GetField("m_BlockerPanel", statics).SetValue(null, null);
            typeof(Calbelia.Harmony.Web.Library.Models.LogErrorModel).GetField("Singleton", statics).SetValue(null, null);
            var services = Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.HarmonyPlatformServices.Instance;
            services.GetType().GetField("m_userAccountDirector", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(services, null);
            services.GetType().GetField("m_discoveryService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(services, null);
            typeof(Calbelia.Harmony.Web.Data.Access.WebUserButtonMappingManager).GetField("loaded", statics).SetValue(null, false);
            typeof(Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations.HttpProxy).GetField("m_Services", statics).SetValue(null, null);
            Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.IsRokuDeviceAddedManually = Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.IsRokuDeviceAddedByScanNow = false;
            App = (Application)Activator.CreateInstance(appType);
            App.Host.Source = xap;
            Console.WriteLine("host: created " + appType.FullName);
            App.UnhandledException += unhandled;
            App.RaiseStartup(initParams);
        }

        /// <summary>A new program: what an earlier one's views and view models subscribed to the messages goes with it.</summary>
        public static void ClearMessageSubscribers()
        {
            var handlers = (System.Collections.IList)typeof(Calbelia.Harmony.Web.Library.Common.Messenger)
                .GetField("m_handlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            lock (handlers)
                handlers.Clear();
        }

        /// <summary>Runs the dispatcher for that time, then what is still queued (as the plug-in runs its queue before
        /// it draws: an element just added to the page is loaded before it is seen or clicked; a program that keeps
        /// queueing gets a second at most); then a reload the program asked for.</summary>
        public void Run(TimeSpan time)
        {
            Dispatcher.Main.Run(time);
            DateTime drawn = DateTime.UtcNow.AddSeconds(1);
            while (Dispatcher.Main.RunPending() > 0 && DateTime.UtcNow < drawn)
            {
            }
            if (reload == null)
                return;
            Console.WriteLine("host: the page reloads at " + reload);
            HtmlPage.Document.DocumentUri = reload;
            reload = null;
            End();
            Start();
        }

        /// <summary>Ends the program: Exit raised, the page's popups and dialogs closed with it, the work it queued
        /// on the dispatcher (an answer it waits for, a retry it posted) dropped with it, not run by the next program.</summary>
        public void End()
        {
            App.RaiseExit();
            foreach (var popup in VisualTreeHelper.GetOpenPopups())
                popup.IsOpen = false;
            Dispatcher.Main.DropPending();
        }
    }
}
