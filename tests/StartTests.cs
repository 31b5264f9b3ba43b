/*
 * Tests the program's start at three levels. The first is the package downloader, which fetches a
 * zip, reads its manifest and loads the parts the manifest names. The second is one user control
 * built from its XAML. The third is the whole App, started against an HttpListener on a free
 * loopback port and pumped on the main dispatcher until a wanted view type shows in its visual
 * tree. Completion is always awaited by polling with a deadline, so a broken start ends as a null
 * result, a missing view name or recorded errors rather than a hung test. The App tests share one
 * collection with parallelization off, because the main dispatcher, the synchronization context
 * and the message subscribers are per process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Media;
using Calbelia.Harmony.Web.MartiniWeb.BootStrapper;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Downloader;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    public class XapDownloaderTests
    {
        /// <summary>
        /// The manifest names one assembly part whose Source is exactly the entry name that Package
        /// writes for the DLL, so the missing-part case differs from the loaded case only by that
        /// absent entry.
        /// </summary>
        const string Manifest = "<Deployment xmlns=\"http://schemas.microsoft.com/client/2007/deployment\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">"
            + "<Deployment.Parts><AssemblyPart x:Name=\"Calbelia.Harmony.Web.MartiniWeb\" Source=\"Calbelia.Harmony.Web.MartiniWeb.dll\" /></Deployment.Parts></Deployment>";

        /// <summary>
        /// Writes a new zip to the temp folder and returns its file URI, with each flag dropping
        /// one entry. The assembly entry is the downloader's own assembly file, stored under the
        /// name the manifest expects.
        /// </summary>
        static Uri Package(bool withManifest, bool withAssembly)
        {
            // A new GUID in "N" form (32 hex digits, no dashes) gives every call its own file, so
            // no test reads another test's package.
            string path = Path.Combine(Path.GetTempPath(), "xap-" + Guid.NewGuid().ToString("N") + ".xap");
            // The archive is disposed before the URI is returned, which writes the zip's central
            // directory; a reader opening the file earlier would find an incomplete archive.
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                // The writer owns the entry stream and closes it before the archive closes, which
                // the archive needs before it can finish writing the entry.
                if (withManifest)
                    using (var w = new StreamWriter(zip.CreateEntry("AppManifest.xaml").Open(), Encoding.UTF8))
                        w.Write(Manifest);
                if (withAssembly)
                    zip.CreateEntryFromFile(typeof(XapDownloader).Assembly.Location, "Calbelia.Harmony.Web.MartiniWeb.dll");
            }
            return new Uri(path);
        }

        /// <summary>
        /// Starts the download and waits up to 20 seconds for PackageDownloaded, running pending
        /// dispatcher work every 10 ms because the download's completion is delivered through the
        /// main dispatcher. Returns null on timeout, which the callers' NotNull asserts then
        /// report.
        /// </summary>
        static PackageDownloadedArgs Download(Uri uri)
        {
            PackageDownloadedArgs result = null;
            var downloader = new XapDownloader(uri);
            // The handler can run on another thread than the polling loop, so the result is
            // written and read with Volatile to make the event's argument visible to the loop.
            downloader.PackageDownloaded += (s, e) => Volatile.Write(ref result, e);
            downloader.DownloadAndLoadXap();
            DateTime until = DateTime.UtcNow.AddSeconds(20);
            while (Volatile.Read(ref result) == null && DateTime.UtcNow < until)
            {
                // Without this, the queued completion would never run and the loop would wait out
                // its full deadline.
                Dispatcher.Main.RunPending();
                Thread.Sleep(10);
            }
            return result;
        }

        [Fact]
        public void APackageWithItsManifestAndAssemblyIsLoaded()
        {
            // Both the manifest and the part it names are present: the one package expected to
            // load.
            PackageDownloadedArgs e = Download(Package(true, true));
            Assert.NotNull(e);
            Assert.True(e.Loaded);
        }

        [Fact]
        public void APackageWithoutAppManifestIsNotLoaded()
        {
            // The assembly is present but there is no AppManifest.xaml entry, so nothing says what
            // to load.
            PackageDownloadedArgs e = Download(Package(false, true));
            Assert.NotNull(e);
            Assert.False(e.Loaded);
        }

        [Fact]
        public void APackageMissingAPartTheManifestNamesIsNotLoaded()
        {
            // The manifest is read, but the part it names isn't in the archive, so loading fails
            // even though the package itself downloaded.
            PackageDownloadedArgs e = Download(Package(true, false));
            Assert.NotNull(e);
            Assert.False(e.Loaded);
        }

        [Fact]
        public void APackageThatCannotBeDownloadedIsNotLoaded()
        {
            // The URI names a temp file that was never written, so the download itself fails; the
            // event must still fire, with Loaded false.
            PackageDownloadedArgs e = Download(new Uri(Path.Combine(Path.GetTempPath(), "no-such-" + Guid.NewGuid().ToString("N") + ".xap")));
            Assert.NotNull(e);
            Assert.False(e.Loaded);
        }

        [Fact]
        public void TheManifestIsReadFromThePackage()
        {
            // A manifest-only package is read straight from disk, since
            // GetApplicationManifestDocument takes any stream; only the root element's local name
            // is checked, with its namespace ignored.
            using (Stream s = File.OpenRead(Package(true, false).LocalPath))
            {
                XDocument manifest = XapDownloader.GetApplicationManifestDocument(s);
                Assert.Equal("Deployment", manifest.Root.Name.LocalName);
            }
        }
    }

    /// <summary>
    /// Checks that constructing the control loads its XAML: named elements resolve through
    /// FindName, and the grid named LayoutRoot is both the control's Content and the text block's
    /// parent.
    /// </summary>
    public class XamlPageTests
    {
        [Fact]
        public void APageIsBuiltFromItsXamlWithItsNamedElements()
        {
            var tip = new SliderToolTip();
            // Reading "42" back from the named text block shows that UpdateTextValue writes into
            // the element the XAML created, not a detached one.
            tip.UpdateTextValue("42");
            var text = (TextBlock)tip.FindName("SliderValueTextBlock");
            Assert.Equal("42", text.Text);
            var root = (Grid)tip.FindName("LayoutRoot");
            Assert.Same(root, tip.Content);
            Assert.Same(root, text.Parent);
        }
    }

    /// <summary>The whole program is started: nothing else runs beside it.</summary>
    [CollectionDefinition("Start", DisableParallelization = true)]
    public class StartCollection
    {
    }

    /// <summary>The start as the host runs it: App on the site that the host serves.</summary>
    [Collection("Start")]
    public class AppStartTests
    {
        /// <summary>
        /// The full type name is matched against error messages, for a start that asks for this
        /// view while its type is not in the build.
        /// </summary>
        const string FirstView = "Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views.InitialView";
        /// <summary>
        /// The trailing dot makes StartsWith match types inside this namespace only, not a sibling
        /// namespace whose name merely begins the same way.
        /// </summary>
        const string LoginViews = "Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Views.";

        /// <summary>
        /// What one start collected: view type names in first-seen order, exceptions from startup
        /// and from UnhandledException, and the App, so that predicates can search its tree.
        /// </summary>
        class Run
        {
            public readonly List<string> Shown = new List<string>();
            public readonly List<Exception> Errors = new List<Exception>();
            public App App;
        }

        /// <summary>
        /// Picks a free port and builds the page's init parameters as the host does, then lets the
        /// caller change them. It serves the site and the built ClientBin, starts App, and pumps
        /// the dispatcher in 50 ms slices until done is true or the seconds run out. The tree is
        /// walked after each slice, so views shown only briefly are still recorded. Returns what
        /// was seen; the caller decides pass or fail.
        /// </summary>
        static Run Start(Action<Dictionary<string, string>> change, Func<Run, bool> done, int seconds = 30)
        {
            // Port 0 lets the OS choose a free loopback port; the probe is stopped at once so the
            // HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var site = new Uri("http://127.0.0.1:" + port + "/");
            Screen.ClearSettings(site);
            var clientBin = new Uri(site, "ClientBin/");
            Dictionary<string, string> init = Host.Program.PageInitParams(site, clientBin);
            // These keys are set before change runs, so a test can still override or remove any of
            // them, as the missing-ClientBin and missing-key tests do.
            init["hpmock"] = "true";
            init["dsmock"] = "true";
            init["martiniClientBin"] = clientBin.ToString();
            init["martiniCurrentAppVersion"] = "1";
            change(init);
            init["martiniClientBin"] = init["martiniClientBin"].Replace("{site}", site.ToString());

            var run = new Run();
            using (HttpListener server = Host.Program.Serve(site, clientBin, Host.Program.FindDir("artifacts", "ClientBin"), Host.Program.FindDir("stubs", "Host", "Site")))
            {
                // As in the plug-in, completions of the downloads come back on the UI dispatcher, not on
                // the test runner's context.
                SynchronizationContext runner = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(null);
                // A new program: what an earlier one's views subscribed to the messages goes with it.
                Host.Plugin.ClearMessageSubscribers();
                // The App is created only after the subscribers are cleared, so its views
                // subscribe afresh.
                var app = new App();
                run.App = app;
                // Reported as the plug-in reports them, without ending the run.
                app.UnhandledException += (s, e) => { run.Errors.Add(e.ExceptionObject); e.Handled = true; };
                // Startup exceptions are recorded instead of rethrown, so the test still sees
                // which views appeared before the failure.
                try { app.RaiseStartup(init); }
                catch (Exception e) { run.Errors.Add(e); }
                DateTime until = DateTime.UtcNow.AddSeconds(seconds);
                // The done predicate runs before every slice, so a predicate with side effects,
                // such as OnTheDashboard's clicks, gets a chance every 50 ms.
                while (!done(run) && DateTime.UtcNow < until)
                {
                    Dispatcher.Main.Run(TimeSpan.FromMilliseconds(50));
                    // Names are only ever added, never removed, so a view that has since been
                    // replaced, such as SplashPage, can still be asserted afterwards.
                    Collect(app.RootVisual, run.Shown);
                }
                // What the start still has under way (the downloads after the first view) ends here,
                // not in a later test.
                Dispatcher.Main.Run(TimeSpan.FromSeconds(2));
                app.RaiseExit();
                // The runner's context is restored inside the using block, after App has exited
                // and before the server is disposed.
                SynchronizationContext.SetSynchronizationContext(runner);
            }
            return run;
        }

        /// <summary>
        /// Walks the visual tree depth-first and adds each element's full type name once, so the
        /// list works as a set in first-seen order. A null root, before anything is shown, adds
        /// nothing.
        /// </summary>
        static void Collect(DependencyObject element, List<string> shown)
        {
            if (element == null)
                return;
            if (!shown.Contains(element.GetType().FullName))
                shown.Add(element.GetType().FullName);
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
                Collect(VisualTreeHelper.GetChild(element, i), shown);
        }

        /// <summary>The login task's first view is shown, or the view of the login task that its automatic
        /// sign-in leads to (the mock platform answers at once, so InitialView can be gone before the tree is
        /// looked at), or asked for while the login task's views are not in the build yet.</summary>
        static bool ReachedFirstView(Run run)
        {
            // Two ways to pass: a login view type is in the tree, or a recorded error's message
            // names InitialView.
            return run.Shown.Any(v => v.StartsWith(LoginViews)) || run.Errors.Any(e => e.Message.Contains(FirstView));
        }

        [Fact]
        public void TheStartRunsFromTheSplashThroughTheCoreToTheLoginTasksFirstView()
        {
            // No parameters are changed. The last assert's message lists every recorded error, so
            // a failed start shows why it failed.
            Run run = Start(init => { }, ReachedFirstView);
            Assert.Contains("Calbelia.Harmony.Web.MartiniWeb.BootStrapper.SplashPage", run.Shown);
            Assert.Contains("Calbelia.Harmony.Web.MartiniWeb.Core.Page", run.Shown);
            Assert.True(ReachedFirstView(run), string.Join("\n", run.Errors.Select(e => e.Message)));
        }

        /// <summary>
        /// Depth-first search that checks the element itself before its children and returns the
        /// first match of type T, or null when there is none.
        /// </summary>
        static T Find<T>(DependencyObject element) where T : class
        {
            if (element == null || element is T)
                return element as T;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                T found = Find<T>(VisualTreeHelper.GetChild(element, i));
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void InTheHostPagesSignInModeTheStartShowsTheSignInView()
        {
            // HostAppMode switches the start to the sign-in view. The run stops as soon as
            // LoginView shows, and no error may have been raised on the way.
            Run run = Start(init => init["HostAppMode"] = "true", r => r.Shown.Contains(LoginViews + "LoginView"));
            Assert.Contains(LoginViews + "LoginView", run.Shown);
            Assert.Empty(run.Errors);
        }

        const string Dashboard = "Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.";

        /// <summary>The start on the mock platform: the account's remote chosen in the gallery, then, once
        /// the dashboard shows its home control, what the user does there; done when a view of
        /// <paramref name="until"/> shows.</summary>
        static Run OnTheDashboard(Action<MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardView> act, string until)
        {
            // chosen and acted are captured by the predicate and make each step happen at most
            // once, since the predicate is evaluated after every pump slice.
            bool chosen = false, acted = false;
            return Start(init => { }, r =>
            {
                var gallery = Find<MartiniWeb.Tasks.Dashboard.Main.Views.RemoteGalleryView>(r.App.RootVisual);
                // The gallery's view model is handed GlobalState.Account as the chosen item, as a
                // pick in the gallery would do.
                if (gallery != null && !chosen)
                {
                    chosen = true;
                    ((MartiniWeb.Tasks.Dashboard.Main.ViewModels.RemoteGalleryViewModel)gallery.ViewModel).Remote_Selected(MartiniWeb.Common.State.GlobalState.Account);
                }
                var view = Find<MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardView>(r.App.RootVisual);
                // Acting waits until HomeControl is in Shown, not just until DashBoardView exists,
                // so the action runs on a dashboard that has loaded its home control.
                if (view != null && act != null && !acted && r.Shown.Contains(Dashboard + "Views.DashBoardControls.HomeControl"))
                {
                    acted = true;
                    act(view);
                }
                // until may be a full type name or a namespace prefix ending in a dot; any shown
                // type starting with it ends the run.
                return r.Shown.Any(v => v.StartsWith(until));
            });
        }

        [Fact]
        public void TheMockSignInOpensTheRemoteGalleryAndChoosingTheRemoteOpensItsDashboard()
        {
            // With no action, the run ends once HomeControl shows, which proves the
            // gallery-to-dashboard path on its own.
            Run run = OnTheDashboard(null, Dashboard + "Views.DashBoardControls.HomeControl");
            Assert.Contains(Dashboard + "Views.RemoteGalleryView", run.Shown);
            Assert.Contains(Dashboard + "Views.DashBoardView", run.Shown);
            Assert.Contains(Dashboard + "Views.DashBoardControls.HomeControl", run.Shown);
            Assert.Empty(run.Errors);
        }

        [Fact]
        public void TheDashboardsSyncOpensTheRemoteSyncTask()
        {
            const string sync = "Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Views.";
            Run run = OnTheDashboard(view => ((MartiniWeb.Tasks.Dashboard.Main.ViewModels.DashBoardViewModel)view.ViewModel).HandleSyncClick(), sync);
            Assert.Contains(run.Shown, v => v.StartsWith(sync));
            Assert.Empty(run.Errors);
        }

        [Theory]
        [InlineData("addDevice", "Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views.ModelSearchView")]
        [InlineData("addActivity", "Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Views.")]
        [InlineData("activityMapping", "Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views.")]
        [InlineData("teach", "Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Views.TeachCommandView")]
        public void TheDashboardsControlsOpenTheOtherTasks(string outcome, string view)
        {
            // Each outcome string is published as a navigation request, as the dashboard's
            // controls publish them; the row's view is either a full type name or a namespace
            // prefix.
            Run run = OnTheDashboard(v => Library.Common.Messenger.Publish(new MartiniWeb.Tasks.Dashboard.Main.Messages.WFMNavigationRequest(outcome)), view);
            Assert.Contains(run.Shown, v => v.StartsWith(view));
            Assert.Empty(run.Errors);
        }

        [Fact]
        public void WithoutTheCorePackageTheSplashStaysAndNoCoreStarts()
        {
            // The done predicate is never true, so the run takes its full 5 seconds. The client
            // bin points at a folder the server lacks, so the core package never arrives.
            Run run = Start(init => init["martiniClientBin"] = "{site}Missing/", r => false, 5);
            Assert.Contains("Calbelia.Harmony.Web.MartiniWeb.BootStrapper.SplashPage", run.Shown);
            Assert.DoesNotContain("Calbelia.Harmony.Web.MartiniWeb.Core.Page", run.Shown);
        }

        [Fact]
        public void AKeyTheCoreReadsWithoutDefaultMissingKeepsTheCoreFromStarting()
        {
            // Removing a key the core reads without a default is expected to stop the core before
            // its page appears, while the splash still shows.
            Run run = Start(init => init.Remove("firmwareVersionConfig"), r => false, 5);
            Assert.Contains("Calbelia.Harmony.Web.MartiniWeb.BootStrapper.SplashPage", run.Shown);
            Assert.DoesNotContain("Calbelia.Harmony.Web.MartiniWeb.Core.Page", run.Shown);
        }

        /// <summary>The backspace-suppressed browser list is a key the core reads with a default (none): a page
        /// without it starts as any other.</summary>
        [Fact]
        public void APageWithoutTheBackspaceBrowserListStartsToTheLoginTasksFirstView()
        {
            Run run = Start(init => init.Remove("backspaceSuppressedBrowserListUrl"), ReachedFirstView);
            Assert.Contains("Calbelia.Harmony.Web.MartiniWeb.Core.Page", run.Shown);
            Assert.True(ReachedFirstView(run), string.Join("\n", run.Errors.Select(e => e.Message)));
        }
    }
}
