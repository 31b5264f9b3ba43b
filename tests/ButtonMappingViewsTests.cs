using System;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

namespace Calbelia.Harmony.Web.Tests
{
    [Collection("GlobalState")]
    public class ButtonMappingViewsTests
    {
        readonly ITestOutputHelper output;
        public ButtonMappingViewsTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Probe()
        {
            MockProgram.SignIn();
            Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.Product = new Calbelia.Harmony.Web.Data.Web.Product { HarmonyModelName = "Harmony700" };
            var asm = typeof(Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data.TaskServiceLocator).Assembly;
            foreach (var t in asm.GetTypes().Where(t => t.Namespace != null && t.Namespace.StartsWith("Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping") && typeof(System.Windows.FrameworkElement).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
            {
                try { Activator.CreateInstance(t); output.WriteLine("ok " + t.Name); }
                catch (Exception e) { output.WriteLine("FAIL " + t.Name + ": " + (e.InnerException ?? e).GetType().Name + " " + (e.InnerException ?? e).Message + "\n" + (e.InnerException ?? e).StackTrace?.Split('\n').FirstOrDefault()); }
            }
        }
    }
}
