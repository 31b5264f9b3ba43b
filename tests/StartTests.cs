using System;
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
        const string Manifest = "<Deployment xmlns=\"http://schemas.microsoft.com/client/2007/deployment\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">"
            + "<Deployment.Parts><AssemblyPart x:Name=\"Calbelia.Harmony.Web.MartiniWeb\" Source=\"Calbelia.Harmony.Web.MartiniWeb.dll\" /></Deployment.Parts></Deployment>";

        static Uri Package(bool withManifest, bool withAssembly)
        {
            string path = Path.Combine(Path.GetTempPath(), "xap-" + Guid.NewGuid().ToString("N") + ".xap");
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                if (withManifest)
                    using (var w = new StreamWriter(zip.CreateEntry("AppManifest.xaml").Open(), Encoding.UTF8))
                        w.Write(Manifest);
                if (withAssembly)
                    zip.CreateEntryFromFile(typeof(XapDownloader).Assembly.Location, "Calbelia.Harmony.Web.MartiniWeb.dll");
            }
            return new Uri(path);
        }

        static PackageDownloadedArgs Download(Uri uri)
        {
            PackageDownloadedArgs result = null;
            var downloader = new XapDownloader(uri);
            downloader.PackageDownloaded += (s, e) => Volatile.Write(ref result, e);
            downloader.DownloadAndLoadXap();
            DateTime until = DateTime.UtcNow.AddSeconds(20);
            while (Volatile.Read(ref result) == null && DateTime.UtcNow < until)
            {
                Dispatcher.Main.RunPending();
                Thread.Sleep(10);
            }
            return result;
        }

        [Fact]
        public void APackageWithItsManifestAndAssemblyIsLoaded()
        {
            PackageDownloadedArgs e = Download(Package(true, true));
            Assert.NotNull(e);
            Assert.True(e.Loaded);
        }

        [Fact]
        public void APackageWithoutAppManifestIsNotLoaded()
        {
            PackageDownloadedArgs e = Download(Package(false, true));
            Assert.NotNull(e);
            Assert.False(e.Loaded);
        }

        [Fact]
        public void APackageMissingAPartTheManifestNamesIsNotLoaded()
        {
            PackageDownloadedArgs e = Download(Package(true, false));
            Assert.NotNull(e);
            Assert.False(e.Loaded);
        }

        [Fact]
        public void APackageThatCannotBeDownloadedIsNotLoaded()
        {
            PackageDownloadedArgs e = Download(new Uri(Path.Combine(Path.GetTempPath(), "no-such-" + Guid.NewGuid().ToString("N") + ".xap")));
            Assert.NotNull(e);
            Assert.False(e.Loaded);
        }

        [Fact]
        public void TheManifestIsReadFromThePackage()
        {
            using (Stream s = File.OpenRead(Package(true, false).LocalPath))
            {
                XDocument manifest = XapDownloader.GetApplicationManifestDocument(s);
                Assert.Equal("Deployment", manifest.Root.Name.LocalName);
            }
        }
    }

    public class XamlPageTests
    {
        [Fact]
        public void APageIsBuiltFromItsXamlWithItsNamedElements()
        {
            var tip = new SliderToolTip();
            tip.UpdateTextValue("42");
            var text = (TextBlock)tip.FindName("SliderValueTextBlock");
            Assert.Equal("42", text.Text);
            var root = (Grid)tip.FindName("LayoutRoot");
            Assert.Same(root, tip.Content);
            Assert.Same(root, text.Parent);
        }
    }
}
