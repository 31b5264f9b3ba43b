/*
 * Unit tests that build the button-mapping library's grid calculators, converters,
 * favourite-channel validator and controls directly, with no program running. The grid tests check
 * how cells are ordered and how hit bounds meet, and compare neighbours instead of fixed pixel
 * values. The converter tests pass object arrays as a multi-value binding would. The last test
 * creates every parameterless control that has a public InitializeComponent, to show that its XAML
 * loads. The validator's command list, GlobalState and the service locator are static, so the
 * class joins the GlobalState collection and xUnit never runs it alongside other classes that set
 * them.
 */
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
using Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RemoteScreenPanel;
using Calbelia.Harmony.Web.Library.Common.Controls.WrapFavoriteChannelListBox;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Animations;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    // GlobalState and the service locator are one per process, so these run one at a time.

    // GlobalState and the service locator are one per process, so these run one at a time with the others that set them.
    [Collection("GlobalState")]
    public class ButtonMappingTests
    {
        [Fact]
        public void FavoriteGridFillsOneScreenBeforeTheNext()
        {
            // 2 x 2 screens: index 2 is the first cell of the second row, index 5 the second cell
            // of the second screen.
            var calculator = new FavoriteListBoxGridPositionCalculator(400, 200, 4, 2, 2, 2, 0, 0, 0, 100, 100, 0);
            // Index 2 is expected at column 0, row 1. With two columns per screen, the third index
            // wraps to the first screen's second row instead of opening a third column.
            var second = calculator.GetCellFromCellIndex(2);
            // Index 5 is expected at column 3, row 0. The first screen holds indices 0 to 3, so 4
            // starts the second screen at column 2 and 5 is its second cell.
            var sixth = calculator.GetCellFromCellIndex(5);
            Assert.Equal((0, 1), (second.Column, second.Row));
            Assert.Equal((3, 0), (sixth.Column, sixth.Row));
        }

        [Fact]
        public void WrapGridHitBoundsTileWithoutGaps()
        {
            // The calculator is given two pages through PageCount. The asserts compare
            // neighbouring items' bounds, so they hold whatever the size and spacing arguments
            // are.
            var calculator = new WrapFavoriteListBoxGridPositionCalculator(400, 200, 4, 2, 2, 2, 0, 0, 0, 100, 50, 10) { PageCount = 2 };
            var first = calculator.GetItemPositionInfo(0);
            var right = calculator.GetItemPositionInfo(1);
            var below = calculator.GetItemPositionInfo(2);
            // Item 1 is item 0's right-hand neighbour and item 2 the one below it. Equal end and
            // start edges mean there is no strip between two items where a hit finds neither.
            Assert.Equal(first.XEndPosition, right.XStartPosition);
            Assert.Equal(first.YEndPosition, below.YStartPosition);
        }

        [Fact]
        public void RemoteScreenCellIndexRoundTrips()
        {
            // Each of the first 18 indices must survive the trip to a cell and back, so
            // GetCellFromCellIndex and GetIndexFromCell stay exact inverses over that range.
            var calculator = new GridPositionCalculator(300, 6, 3, 3, 3, 200, 5, 10, 10);
            for (int i = 0; i < 18; i++)
                Assert.Equal(i, calculator.GetIndexFromCell(calculator.GetCellFromCellIndex(i)));
        }

        [Fact]
        public void StringFormatConverterFillsNullArgumentsWithEmptyText()
        {
            var converter = new StringFormatConverter();
            // The first element is the format and the rest are its arguments. A null argument
            // formats as empty text, so the result ends at the slash.
            Assert.Equal("Page 2/", converter.Convert(new object[] { "Page {0}/{1}", 2, null }, typeof(string), null, null));
            // A lone format string with no arguments comes back unchanged.
            Assert.Equal("plain", converter.Convert(new object[] { "plain" }, typeof(string), null, null));
        }

        [Fact]
        public void DesignerFindsItsEmbeddedResources()
        {
            // The expected text equals the resource key, so this checks that the generated class
            // finds its embedded resources, not any wording.
            Assert.Equal("btnAssignText", Library.ButtonMappingUtils.Resources.LongPressToolTipUserControl.btnAssignText);
        }

        [Fact]
        public void CallOutCopiesItsTextAndHidesItsArrow()
        {
            // the callout's XAML gives the text block and the arrow its properties drive
            var callOut = new CallOutControl();
            // Both properties are set after construction, so the asserts check that setting them
            // updates the named XAML elements, not just their initial values.
            callOut.CallOutText = "Press OK";
            callOut.HideArrow = true;
            Assert.Equal("Press OK", ((System.Windows.Controls.TextBlock)callOut.FindName("CallOutTextBlock")).Text);
            Assert.Equal(System.Windows.Visibility.Collapsed, ((System.Windows.FrameworkElement)callOut.FindName("arrow")).Visibility);
            // Switching HideArrow back must show the arrow again, so the property works in both
            // directions.
            callOut.HideArrow = false;
            Assert.Equal(System.Windows.Visibility.Visible, ((System.Windows.FrameworkElement)callOut.FindName("arrow")).Visibility);
        }

        [Fact]
        public void ChannelNumberIsCheckedAgainstTheDevicesDigitCommands()
        {
            var commands = new ObservableCollection<LanguageCommand>();
            foreach (var name in new[] { "1", "2", "-", "Mute" })
                commands.Add(new LanguageCommand { Name = name });
            // The list is held statically by the validator, so it affects every later Validate
            // call in the process.
            CommonFavouriteChannelNumberValidator.SetCommandList(commands);

            // Every character of 121 has a command of that name, so a repeated digit is still
            // valid.
            Assert.Equal(CommonFavouriteChannelNumberValidatorStatus.Valid, CommonFavouriteChannelNumberValidator.Validate("121").Status);
            // There is no command named 4, so the result reports that character as the illegal
            // command.
            var missing = CommonFavouriteChannelNumberValidator.Validate("14");
            Assert.Equal((CommonFavouriteChannelNumberValidatorStatus.CommandDoesNotExist, "4"), (missing.Status, missing.IllegalCommand));
            // The hyphen is a listed command, yet a number starting with it gets its own status,
            // so the first character is checked apart from the rest.
            Assert.Equal(CommonFavouriteChannelNumberValidatorStatus.StartsWithInvalidCharacter, CommonFavouriteChannelNumberValidator.Validate("-1").Status);
            // An empty number is reported as a missing command, not as valid.
            Assert.Equal(CommonFavouriteChannelNumberValidatorStatus.CommandDoesNotExist, CommonFavouriteChannelNumberValidator.Validate("").Status);
        }

        [Fact]
        public void DeviceStateBecomesItsMessageWhateverTheCase()
        {
            var converter = new DeviceStateToMessageConverter();
            // The state given as lower-case text still maps to its message, so the converter
            // accepts strings as well as the enum value.
            Assert.Equal("SkippedStateText", converter.Convert("skipped", typeof(string), null, null));
            Assert.Equal("MulticodeDeviceText", converter.Convert(ContinuedSetupHelpDeviceSetupState.MultipleCodeset, typeof(string), null, null));
            // A state with no message converts to an empty string, not null.
            Assert.Equal(string.Empty, converter.Convert(ContinuedSetupHelpDeviceSetupState.NotApplicable, typeof(string), null, null));
        }

        [Fact]
        public void EveryControlOfThePartsLoadsItsXaml()
        {
            // each code-behind's InitializeComponent finds its .xaml and the named elements and
            // handlers that the XAML names
            // the controls are shown with a remote product signed in and the program's mock modules loaded
            Calbelia.Harmony.Web.MartiniWeb.Common.State.GlobalState.Product = new Product();
            Calbelia.Harmony.Web.Library.WFM.Silverlight.Data.ServiceLocator.SetModules(
                new Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Module.MockHarmonyPlatformModule(),
                new Calbelia.Harmony.Web.Data.MockDesktopServices.Module.MockDesktopServicesModule(),
                new Calbelia.Harmony.Web.Data.Access.HarmonyMockWebModule(),
                new Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator.RemoteCommunicatorModel());
            // Every type in the control library's assembly is considered. Type.GetMethod with only
            // a name finds public methods, so controls whose InitializeComponent is not public are
            // skipped, as are abstract types and types with no parameterless constructor.
            var asm = typeof(CallOutControl).Assembly;
            foreach (var t in asm.GetTypes())
            {
                // A type outside any namespace gives null. The empty string keeps StartsWith from
                // throwing and filters the type out.
                string ns = t.Namespace ?? "";
                if (!(ns.StartsWith("Calbelia.Harmony.Web.Library.Common.Controls") || ns.StartsWith("Calbelia.Harmony.Web.Library.ButtonMappingUtils"))
                    || t.IsAbstract || t.GetMethod("InitializeComponent") == null || t.GetConstructor(System.Type.EmptyTypes) == null)
                    continue;
                // A failing constructor is rethrown with the type's full name as the message and
                // the original as the inner exception, so the failure names the broken control.
                // The loop stops at the first one.
                try { System.Activator.CreateInstance(t); } catch (System.Exception e) { throw new System.Exception(t.FullName, e); }
            }
        }
    }
}
