using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Calbelia.Harmony.Web.MartiniWeb.BootStrapper;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    /// <summary>The program from its start as the host runs it, used as a user uses it: the named fields typed
    /// into, the buttons clicked, the lists picked in. Dispose ends the program and its site.</summary>
    sealed class Screen : IDisposable
    {
        /// <summary>The page's address of the last start: a start again visits it again.</summary>
        static Uri lastSite;
        readonly HttpListener server;
        readonly SynchronizationContext runner;
        readonly Host.Plugin plugin;
        public readonly List<Exception> Errors = new List<Exception>();

        /// <summary>The program on the screen; after a reload of the page, the new one.</summary>
        public App App => (App)plugin.App;

        /// <summary>A first start on this machine: nothing saved by an earlier one (the plug-in's store of the page's
        /// site, and the last start's, cleared).</summary>
        public Screen(params string[] keyValues) : this(true, keyValues)
        {
        }

        /// <summary>A start after an earlier one, at its address: what that one saved is read.</summary>
        public static Screen StartAgain(params string[] keyValues) => new Screen(false, keyValues);

        /// <summary>From the start in the host page's sign-in mode, signed in as that user, to the dashboard of the
        /// account's remote chosen in the gallery (the host page's other init parameters as given).</summary>
        public static Screen SignedInOnTheDashboard(string user, params string[] keyValues)
        {
            var screen = new Screen(keyValues.Concat(new[] { "HostAppMode=true" }).ToArray());
            screen.View("LoginView", 30);
            screen.Type("EmailTextBox", user);
            screen.Type("PasswordTextBox", "secret");
            screen.Click("SignInButton");
            screen.Click("RemoteButton", screen.View("RemoteGalleryView", 40));
            Assert.True(screen.Until(() => screen.Shows("HomeControl"), 30), "errors: " + string.Join("\n", screen.Errors));
            return screen;
        }

        /// <summary>A site's kept settings gone: a fresh site, whatever an earlier run on its port kept.</summary>
        public static void ClearSettings(Uri site)
        {
            if (site != null && System.IO.Directory.Exists(System.IO.IsolatedStorage.IsolatedStorageSettings.StoreFolder(site)))
                System.IO.Directory.Delete(System.IO.IsolatedStorage.IsolatedStorageSettings.StoreFolder(site), true);
        }

        Screen(bool firstStart, string[] keyValues)
        {
            Uri site = lastSite;
            if (firstStart || site == null)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                site = new Uri("http://127.0.0.1:" + port + "/");
                foreach (Uri cleared in new[] { lastSite, site })
                    ClearSettings(cleared);
            }
            lastSite = site;
            var clientBin = new Uri(site, "ClientBin/");
            Dictionary<string, string> init = Host.Program.PageInitParams(site, clientBin);
            init["hpmock"] = "true";
            init["dsmock"] = "true";
            init["martiniClientBin"] = clientBin.ToString();
            init["martiniCurrentAppVersion"] = "1";
            foreach (string kv in keyValues)
                init[kv.Substring(0, kv.IndexOf('='))] = kv.Substring(kv.IndexOf('=') + 1);
            server = Host.Program.Serve(site, clientBin, Host.Program.FindDir("artifacts", "ClientBin"), Host.Program.FindDir("stubs", "Host", "Site"));
            runner = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            plugin = new Host.Plugin(site, clientBin, init, (s, e) => { Errors.Add(e.ExceptionObject); e.Handled = true; });
        }

        /// <summary>Runs the program until done, <paramref name="seconds"/> at most; false when the time ran out.</summary>
        public bool Until(Func<bool> done, double seconds = 20)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (true)
            {
                plugin.Run(TimeSpan.FromMilliseconds(50));
                bool ok = false;
                try { ok = done(); } catch (Exception) { }
                if (ok) return true;
                if (DateTime.UtcNow > end) return false;
            }
        }

        /// <summary>Runs the program until a view of that type name shows, and answers it.</summary>
        public FrameworkElement View(string typeName, double seconds = 20)
        {
            Assert.True(Until(() => Shows(typeName), seconds), "no " + typeName + " on the screen; errors: " + string.Join("\n", Errors));
            return All().OfType<FrameworkElement>().First(d => d.GetType().Name == typeName);
        }

        public void Wait(double seconds) { Until(() => false, seconds); }

        public IEnumerable<DependencyObject> All()
        {
            var roots = new List<DependencyObject>();
            if (App.RootVisual != null) roots.Add(App.RootVisual);
            roots.AddRange(VisualTreeHelper.GetOpenPopups().Where(p => p.Child != null).Select(p => (DependencyObject)p.Child));
            return roots.SelectMany(Walk);
        }

        static IEnumerable<DependencyObject> Walk(DependencyObject e)
        {
            yield return e;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(e); i++)
                foreach (var d in Walk(VisualTreeHelper.GetChild(e, i))) yield return d;
        }

        public bool Shows(string typeName) => All().Any(d => d.GetType().Name == typeName);

        /// <summary>The named element; one not there yet (a template's part is built when its control is loaded) is
        /// waited for a moment.</summary>
        public T Named<T>(string name, DependencyObject within = null) where T : FrameworkElement
        {
            Func<T> find = () => (within == null ? All() : Walk(within)).OfType<T>().FirstOrDefault(f => f.Name == name);
            T found = find();
            if (found == null && Until(() => find() != null, 5))
                found = find();
            return found ?? throw new Xunit.Sdk.XunitException("no " + typeof(T).Name + " " + name + " on the screen");
        }

        /// <summary>Clicks a button, hyperlink or menu item.</summary>
        public void Click(string name, DependencyObject within = null) => Click(Named<Control>(name, within));

        /// <summary>The mock desktop service's own panel (003's DebugViewer MockRemote): its button of that text clicked.</summary>
        public void OnTheMockRemote(string button)
            => Click(((Panel)new Calbelia.Harmony.Web.Library.Core.Controls.UserControls.DebugViewer.MockRemote().Content).Children.OfType<Button>().First(b => (string)b.Content == button));

        public void Click(Control button)
        {
            for (DependencyObject shown = button; shown != null; shown = VisualTreeHelper.GetParent(shown))
                if (shown is UIElement e && e.Visibility != Visibility.Visible || !button.IsEnabled)
                    throw new Xunit.Sdk.XunitException(button.Name + " can't be clicked: it is disabled or not shown");
            button.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, System.Type.EmptyTypes, null).Invoke(button, null);
        }

        /// <summary>A key pressed on the element with the modifiers held.</summary>
        public void Press(UIElement element, System.Windows.Input.Key key, System.Windows.Input.ModifierKeys modifiers = System.Windows.Input.ModifierKeys.None)
            => System.Windows.Input.PluginInput.Press(element, key, modifiers);

        public void RightClick(UIElement element) => System.Windows.Input.PluginInput.RightClick(element);

        /// <summary>A left click on an element that is no button (a panel, a text), only when it is shown.</summary>
        public void LeftClick(UIElement element)
        {
            for (DependencyObject shown = element; shown != null; shown = VisualTreeHelper.GetParent(shown))
                if (shown is UIElement e && e.Visibility != Visibility.Visible)
                    throw new Xunit.Sdk.XunitException(element + " can't be clicked: it is not shown");
            System.Windows.Input.PluginInput.LeftClick(element);
        }

        /// <summary>The element dragged and released over another.</summary>
        public void Drag(UIElement source, UIElement over) => System.Windows.Input.PluginInput.Drag(source, over);

        public void Type(string name, string text, DependencyObject within = null)
        {
            var field = Named<FrameworkElement>(name, within);
            if (field is PasswordBox p) p.Password = text;
            else if (field is AutoCompleteBox a) a.Text = text;
            else ((TextBox)field).Text = text;
        }

        /// <summary>Picks the first item of the named list that matches.</summary>
        public void Pick(string name, Func<object, bool> item, DependencyObject within = null)
        {
            var list = Named<Selector>(name, within);
            list.SelectedItem = list.Items.Cast<object>().First(item);
        }

        /// <summary>Clicks the first row of the named data grid whose item matches: a click on a row selects it (on an
        /// SDK DataGrid, a click on the row's cell of that column, which it makes current).</summary>
        public void PickRow(string name, Func<object, bool> item, DependencyObject within = null, int column = 0)
        {
            var found = Named<Control>(name, within);
            if (found is DataGrid sdk)
            {
                sdk.Select(sdk.ItemsSource.Cast<object>().First(item), sdk.Columns[column]);
                return;
            }
            var grid = (C1.Silverlight.DataGrid.C1DataGrid)found;
            grid.Select(grid.Rows.First(r => item(r.DataItem)));
        }

        /// <summary>Adds the first matching item to the selection of the named list of multiple selection, or takes
        /// it out (<paramref name="picked"/> false), as a click on it does.</summary>
        public void PickAlso(string name, Func<object, bool> item, DependencyObject within = null, bool picked = true)
        {
            // a click on an item of a list that takes several picks adds it to the picks, or takes it out
            var list = Named<ListBox>(name, within);
            object clicked = list.Items.Cast<object>().First(item);
            if (picked) list.SelectedItems.Add(clicked); else list.SelectedItems.Remove(clicked);
        }

        public string Text(string name, DependencyObject within = null)
        {
            var e = Named<FrameworkElement>(name, within);
            return e is TextBlock t ? t.Text : ((TextBox)e).Text;
        }

        public void Dispose()
        {
            plugin.Run(TimeSpan.FromSeconds(1));
            plugin.End();
            server.Close();
            SynchronizationContext.SetSynchronizationContext(runner);
        }
    }
}
