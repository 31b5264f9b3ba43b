// Stand-in for Silverlight's System.Windows.Application: Current, Startup/Exit/UnhandledException,
// RootVisual, Resources, Host, LoadComponent (builds a page's tree plainly from its embedded XAML) and
// GetResourceStream (a part of a zip package, or an assembly's embedded resource).
// The host starts an application with RaiseStartup(initParams) and ends it with RaiseExit().
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Interop;
using System.Windows.Resources;

namespace System.Windows
{
    public partial class Application
    {
        static Application current;
        ResourceDictionary resources;
        UIElement rootVisual;
        readonly SilverlightHost host = new SilverlightHost();

        public Application()
        {
            current = this;
            if (SynchronizationContext.Current == null)
                SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext());
        }

        public static Application Current { get { return current; } }

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public ResourceDictionary Resources
        {
            get { return resources ?? (resources = new ResourceDictionary()); }
            set { resources = value; }
        }

        public SilverlightHost Host { get { return host; } }

        /// <summary>Set once, as in Silverlight; the tree is loaded (Loaded raised) on the dispatcher.</summary>
        public UIElement RootVisual
        {
            get { return rootVisual; }
            set
            {
                if (rootVisual != null)
                    throw new InvalidOperationException("RootVisual can be set only once.");
                rootVisual = value;
                var fe = value as FrameworkElement;
                if (fe != null)
                    fe.Dispatcher.BeginInvoke(fe.RaiseLoaded);
            }
        }

        /// <summary>The host's part: raises Startup with the page's init parameters.</summary>
        public void RaiseStartup(IDictionary<string, string> initParams)
        {
            host.InitParams = initParams ?? new Dictionary<string, string>();
            StartupEventHandler h = Startup;
            try
            {
                if (h != null)
                    h(this, new StartupEventArgs(host.InitParams));
            }
            catch (Exception e)
            {
                // As in the plug-in: an exception out of Startup goes to UnhandledException.
                if (!RaiseUnhandledException(e))
                    throw;
            }
        }

        /// <summary>The host's part: raises Exit.</summary>
        public void RaiseExit()
        {
            EventHandler h = Exit;
            if (h != null)
                h(this, EventArgs.Empty);
        }

        /// <summary>Raises UnhandledException; true when a handler marked it handled.</summary>
        internal bool RaiseUnhandledException(Exception e)
        {
            EventHandler<ApplicationUnhandledExceptionEventArgs> h = UnhandledException;
            if (h == null)
                return false;
            var args = new ApplicationUnhandledExceptionEventArgs(e);
            h(this, args);
            return args.Handled;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Stream s = OpenResource(resourceLocator);
            if (s == null)
                throw new ArgumentException("No resource " + resourceLocator, "resourceLocator");
            using (s)
                Markup.XamlBuilder.Load(component, s);
        }

        /// <summary>A resource of the program: "/Assembly;component/path" or a path relative to the application.</summary>
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            Stream s = OpenResource(uriResource);
            return s == null ? null : new StreamResourceInfo(s, null);
        }

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Stream, MemoryStream> bufferedPackages =
            new System.Runtime.CompilerServices.ConditionalWeakTable<Stream, MemoryStream>();

        /// <summary>A part of a zip package (a XAP): null when the package holds no such part.</summary>
        public static StreamResourceInfo GetResourceStream(StreamResourceInfo zipPackageStreamResourceInfo, Uri uriResource)
        {
            Stream zip = zipPackageStreamResourceInfo.Stream;
            if (!zip.CanSeek)
            {
                // The plug-in hands a download over whole; a network stream is read once and kept,
                // so that each part asked for afterwards is found in the same package.
                lock (bufferedPackages)
                {
                    MemoryStream copy;
                    if (!bufferedPackages.TryGetValue(zip, out copy))
                    {
                        copy = new MemoryStream();
                        zip.CopyTo(copy);
                        bufferedPackages.Add(zip, copy);
                    }
                    zip = copy;
                }
            }
            zip.Position = 0;
            string name = uriResource.OriginalString.Replace('\\', '/').TrimStart('/');
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Read, true))
            {
                ZipArchiveEntry entry = archive.Entries.FirstOrDefault(e => string.Equals(e.FullName.Replace('\\', '/'), name, StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                    return null;
                var part = new MemoryStream();
                using (Stream es = entry.Open())
                    es.CopyTo(part);
                part.Position = 0;
                return new StreamResourceInfo(part, null);
            }
        }

        static Stream OpenResource(Uri uri)
        {
            string text = uri.OriginalString.Replace('\\', '/');
            string path = text;
            IEnumerable<Assembly> assemblies;
            int component = text.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
            if (component >= 0)
            {
                string asm = text.Substring(0, component).TrimStart('/');
                path = text.Substring(component + ";component/".Length);
                assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => string.Equals(a.GetName().Name, asm, StringComparison.OrdinalIgnoreCase));
                // the parts' own assemblies are one assembly here: a part's name finds it by its path
                if (!assemblies.Any())
                    assemblies = AppDomain.CurrentDomain.GetAssemblies();
            }
            else
            {
                path = text.TrimStart('/');
                var list = new List<Assembly>();
                if (current != null)
                    list.Add(current.GetType().Assembly);
                if (Assembly.GetEntryAssembly() != null)
                    list.Add(Assembly.GetEntryAssembly());
                list.AddRange(AppDomain.CurrentDomain.GetAssemblies());
                assemblies = list.Distinct();
            }
            foreach (Assembly a in assemblies)
            {
                if (a.IsDynamic)
                    continue;
                string[] names = a.GetManifestResourceNames();
                string found = names.FirstOrDefault(n => string.Equals(n, path, StringComparison.OrdinalIgnoreCase))
                    ?? names.FirstOrDefault(n => n.Replace('\\', '/').EndsWith("src/" + path, StringComparison.OrdinalIgnoreCase));
                if (found != null)
                    return a.GetManifestResourceStream(found);
            }
            return null;
        }
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public partial class StartupEventArgs : EventArgs
    {
        internal StartupEventArgs(IDictionary<string, string> initParams)
        {
            InitParams = initParams;
        }

        public IDictionary<string, string> InitParams { get; private set; }
    }

    public partial class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled = false)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public partial class Deployment : DependencyObject
    {
        static readonly Deployment current = new Deployment();

        public static Deployment Current { get { return current; } }
    }

    public partial class AssemblyPart : DependencyObject
    {
        public string Source { get; set; }

        /// <summary>Loads the assembly in the stream; when one of the same full name is loaded already, that one.</summary>
        public Assembly Load(Stream assemblyStream)
        {
            var bytes = new MemoryStream();
            assemblyStream.CopyTo(bytes);
            byte[] image = bytes.ToArray();
            string fullName;
            using (var pe = new System.Reflection.PortableExecutable.PEReader(new MemoryStream(image)))
            {
                System.Reflection.Metadata.MetadataReader md = System.Reflection.Metadata.PEReaderExtensions.GetMetadataReader(pe);
                fullName = md.GetAssemblyDefinition().GetAssemblyName().FullName;
            }
            Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == fullName);
            return loaded ?? Assembly.Load(image);
        }
    }

    public enum MessageBoxButton { OK = 0, OKCancel = 1 }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    /// <summary>No one to click: the message is written to the console and answered OK.</summary>
    public static partial class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, string.Empty, MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("MessageBox: " + caption + (string.IsNullOrEmpty(caption) ? "" : ": ") + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Interop
{
    // Stand-in for Silverlight's System.Windows.Interop.SilverlightHost, Content and Settings.
    public partial class SilverlightHost
    {
        readonly Content content = new Content();
        readonly Settings settings = new Settings();

        /// <summary>The URI of the package (XAP) the plug-in runs; the host sets it.</summary>
        public Uri Source { get; set; }

        public Content Content { get { return content; } }

        public Settings Settings { get { return settings; } }

        public IDictionary<string, string> InitParams { get; internal set; }
    }

    public partial class Content
    {
        bool fullScreen;

        public double ActualWidth { get; set; }

        public double ActualHeight { get; set; }

        public bool IsFullScreen
        {
            get { return fullScreen; }
            set
            {
                fullScreen = value;
                EventHandler h = FullScreenChanged;
                if (h != null)
                    h(this, EventArgs.Empty);
            }
        }

        public event EventHandler Resized;
        public event EventHandler FullScreenChanged;
    }

    public partial class Settings
    {
        public bool EnableFrameRateCounter { get; set; }

        public bool EnableCacheVisualization { get; set; }
    }
}
