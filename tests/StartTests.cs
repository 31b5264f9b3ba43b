using System.IO;
using System.Xml.Linq;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    public class BuildTests
    {
        [Fact]
        public void TheProgramsAssemblyCarriesItsXaml()
        {
            var asm = System.Reflection.Assembly.Load("Calbelia.Harmony.Web.MartiniWeb");
            Assert.Contains("018_CalbeliaHarmonyWebMartiniWebBoot/src/App.xaml", asm.GetManifestResourceNames());
        }
    }
}
