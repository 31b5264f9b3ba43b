using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Resources;

namespace Calbelia.Harmony.Web.MartiniWeb.Downloader
{
    /// <summary>
    /// Downloads a Xap by uri and then loads it.
    /// </summary>
    /// <remarks>
    /// Only implements a non-generic Package Downloaded Delegate which is not consistent
    /// with the regular WPF framework design pattern.
    /// </remarks>
    public class XapDownloader
    {
        /// <summary>
        /// Handler type to represent events thrown when a package has finish downloading
        /// </summary>
        public delegate void PackageEventHandler(object sender, PackageDownloadedArgs e);
        
        /// <summary>
        /// EventHandler that is thrown when the package has downloaded and loaded
        /// </summary>
        public event PackageEventHandler PackageDownloaded = delegate { };

        /// <summary>
        /// DownloadprogressChangedEventHandler for passing the WebClient.DownloadProgressChange event
        /// </summary>
        public event DownloadProgressChangedEventHandler DownloadProgress = delegate { };
        
        /// <summary>
        /// Constructor to set up the XapDownloader is set up with a file URI. This Uri is used to
        /// find the resource online
        /// </summary>
        /// <param name="uri">file URI to download</param>
        public XapDownloader(Uri uri)
        {
            m_packageUri = uri;
        }
        
        /// <summary>
        /// Download the package and load it. 
        /// </summary>
        /// <remarks>
        /// OpenReadCompleted does the pulling off of the downloaded Xap. When finished
        /// the OpenReadCompletedHander calls the LoadPackage. LoadPackage gets the strem
        /// and pulls apart the AppManifest, pulls the dlls from the stream and calls the
        /// Load method on the AssemblyParts.
        /// </remarks>
        public void DownloadAndLoadXap()
        {
            // A new WebClient is created on every call, so calling twice starts two downloads and
            // raises PackageDownloaded twice.
            WebClient wClient = new WebClient();
            // Handlers are attached before OpenReadAsync starts, so no completion or progress
            // event can be raised before they exist.
            wClient.OpenReadCompleted += new OpenReadCompletedEventHandler(webClient_OpenReadCompleted);
            wClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
            wClient.OpenReadAsync(m_packageUri);
        }

        // Pass the webclient download progress change event on
        void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The arguments are forwarded unchanged, but the sender becomes this downloader
            // instead of the WebClient.
            DownloadProgress(this, e);
        }

        /// <summary>
        /// Handler for OpenReadCompleted. Pulls the completed stream/ package and
        /// passes it to the LoadPackage method. Throws the PackageDownloaded delegate
        /// with an error if the Xap downloaded has a WebClient error.
        /// </summary>
        /// <param name="sender">webClient that is raising the event</param>
        /// <param name="e">OpenReadComplete event which holds a stream for access to the
        /// binary data pulled on the server (Xap)</param>
        protected void webClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            // Load the Package if not an error
            if (e.Error == null)
                LoadPackage(e.Result);
            else
                PackageDownloaded(this, new PackageDownloadedArgs(false));
        }


        /// <summary>
        /// Load the Binary Xap
        /// </summary>
        /// <param name="packageStream">stream containing the binary Xap</param>
        protected void LoadPackage(Stream packageStream)
        {
            // Any exception from reading the manifest or loading a library ends here, so
            // subscribers always get exactly one PackageDownloaded call per completed download.
            try
            {
                // Get the AppManifest .Xaml Document from the package.
                XDocument xdoc = GetApplicationManifestDocument(packageStream);

                // Load each Dll
                foreach (XElement element in xdoc.Root.Elements().Elements())
                {
                    // Each manifest child element must carry a Source attribute; a missing one
                    // makes Value throw on null, which the catch below reports as a failed load.
                    string source = element.Attribute("Source").Value;
                    Stream dllStream = LoadBinaryStream(packageStream, source);

                    AssemblyPart asmPart = new AssemblyPart();
                    // Assemblies are loaded one at a time in manifest order; if a later one fails,
                    // the ones already loaded stay in the application even though the event
                    // reports false.
                    asmPart.Load(dllStream);
                }
                
                // Tell the event handler passing true that the download finished
                PackageDownloaded(this, new PackageDownloadedArgs(true));
            }
            catch
            {
                 // Tell the event handler passing false to signal that we failed to laod the 
                 // Xap.
                 PackageDownloaded(this, new PackageDownloadedArgs(false));
            }
        }

        /* obtains the binary data of a control from the Xap Package */
        private static Stream LoadBinaryStream(Stream packageStream, String source)
        {
            Uri partUri = new Uri(source, UriKind.Relative);
            // The same package stream is wrapped again for every part, so it is read repeatedly
            // after the manifest has been read from it.
            StreamResourceInfo streamInfo = new StreamResourceInfo(packageStream, "application/binary");
            StreamResourceInfo partInfo = Application.GetResourceStream(streamInfo, partUri);

            // If the part named by source is not in the package, GetResourceStream yields null and
            // this dereference throws, which LoadPackage turns into a false result.
            return partInfo.Stream;
        }


        /* obtains the Application manifest from the package which is stored as XAML */
        public static XDocument GetApplicationManifestDocument(Stream packageStream)
        {
            // A null content type is accepted here because only the manifest's text is read, not
            // its type.
            StreamResourceInfo streamInfo = new StreamResourceInfo(packageStream, null);
            StreamResourceInfo appManifestInfo = Application.GetResourceStream(streamInfo, new Uri("AppManifest.xaml", UriKind.Relative));
            // The whole manifest is read into a string before parsing; the reader is not disposed,
            // so the package stream stays open for the library lookups that follow.
            return XDocument.Parse(new StreamReader(appManifestInfo.Stream).ReadToEnd());
        }

        /* the uri of the downloaded plugin */
        private Uri m_packageUri;
    }

    /// <summary>
    /// PackageDownloadedArgs is where the event args of the delegate package
    /// are held
    /// </summary>
    public class PackageDownloadedArgs : EventArgs
    {
        /// <summary>
        /// PackageDownLoadedArgs ctor. Need to tell the delegate
        /// if it was loaded.
        /// </summary>
        /// <param name="loaded">true if the XAP Loaded, false if failed to load</param>
        public PackageDownloadedArgs(bool loaded)
        {
            Loaded = loaded;
        }

        /// <summary>
        /// True if the XAP was downloaded and successfully loaded, otherwise
        /// false.
        /// </summary>
        public bool Loaded
        {
            get;
            private set;
        }
    }
}
