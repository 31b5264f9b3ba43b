// The start: a stand-in for the Silverlight plug-in, doing the plug-in's part and no more. It serves the
// ClientBin folder (artifacts/ClientBin, which the build fills with the XAPs) on 127.0.0.1, creates the
// entry point App, raises Startup with the init parameters given as key=value arguments, runs the
// dispatcher and prints each view that the program shows as it shows it.
//   dotnet run --project stubs/Host -- hpmock=true dsmock=true martiniClientBin=http://127.0.0.1:8123/ClientBin/ ...
// --seconds=N (default 15) is how long the dispatcher runs before the host closes the page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace Host
{
    static class Program
    {
        const string EntryPointType = "Calbelia.Harmony.Web.MartiniWeb.BootStrapper.App, Calbelia.Harmony.Web.MartiniWeb";

        static int Main(string[] args)
        {
            var initParams = new Dictionary<string, string>();
            double seconds = 15;
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (arg.StartsWith("--seconds="))
                    seconds = double.Parse(arg.Substring("--seconds=".Length));
                else if (eq > 0)
                    initParams[arg.Substring(0, eq)] = arg.Substring(eq + 1);
            }

            string clientBinDir = FindClientBin();
            string clientBinUrl;
            if (!initParams.TryGetValue("martiniClientBin", out clientBinUrl))
                initParams["martiniClientBin"] = clientBinUrl = "http://127.0.0.1:8123/ClientBin/";
            using HttpListener server = Serve(clientBinDir, new Uri(clientBinUrl));
            Console.WriteLine("host: serving " + clientBinDir + " at " + clientBinUrl);

            Type appType = Type.GetType(EntryPointType);
            if (appType == null)
            {
                Console.WriteLine("host: the entry point " + EntryPointType.Split(',')[0] + " is not in the build yet; stopped before Startup");
                return 1;
            }
            var app = (Application)Activator.CreateInstance(appType);
            app.Host.Source = new Uri(new Uri(clientBinUrl), "Web.MartiniWeb.Core.xap");
            Console.WriteLine("host: created " + appType.FullName);
            app.RaiseStartup(initParams);

            var shown = new HashSet<object>();
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < end)
            {
                Dispatcher.Main.Run(TimeSpan.FromMilliseconds(100));
                PrintNewViews(app.RootVisual, shown, 0);
            }
            app.RaiseExit();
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

        static string FindClientBin()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "artifacts", "ClientBin");
                if (Directory.Exists(candidate))
                    return candidate;
            }
            throw new DirectoryNotFoundException("artifacts/ClientBin: build the program first");
        }

        /// <summary>Serves the files of the ClientBin folder at the address that martiniClientBin names.</summary>
        static HttpListener Serve(string dir, Uri baseUri)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUri.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch { return; }
                    string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring(baseUri.AbsolutePath.Length));
                    string path = Path.GetFullPath(Path.Combine(dir, name));
                    if (path.StartsWith(Path.GetFullPath(dir)) && File.Exists(path))
                    {
                        byte[] data = File.ReadAllBytes(path);
                        context.Response.ContentLength64 = data.Length;
                        context.Response.OutputStream.Write(data, 0, data.Length);
                    }
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            });
            return listener;
        }
    }
}
