/*
 * Tests for the HTML-to-rich-text conversion, the channel number box and its key filter, three
 * value converters, and the rating control's cancel path. Each test builds its control, filter or
 * converter directly, with no page around it. The HTML tests feed markup through HtmlRichTextBlock
 * or HtmlFilter and walk the resulting C1 document tree. The recursive Text helper flattens that
 * tree, so the tests can compare plain text alongside sizes, weights and URIs. The last two tests
 * touch shared statics: the service locator's modules and GlobalState.Account. The device icon
 * test puts the account back in a finally block.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using C1.Silverlight.RichTextBox;
using C1.Silverlight.RichTextBox.Documents;
using System.Windows.Input;
using System.Reflection;
using System.Windows.Controls.Primitives;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls;
using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.RatingControls.ViewModels;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.ActivityManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Common.Controls.Converters;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HtmlRichTextBox;
using MediaViewer = Calbelia.Harmony.Web.Library.Core.Controls.UserControls.MediaViewerPanel.MediaViewerPanel;
using Xunit;

// The program keeps its state in statics (GlobalState, the service locator's kernel, the channel
// validator's command list), as the plug-in's one page did: the test classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calbelia.Harmony.Web.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Flattens an element to its text. A C1Run gives its own Text, and any other element joins
        /// its children's text depth-first with nothing between them. A paragraph holding "a " and
        /// a bold span "b" therefore yields "a b", and an element with no children yields an empty
        /// string.
        /// </summary>
        static string Text(C1TextElement e)
        {
            return e is C1Run ? ((C1Run)e).Text : string.Concat(e.Children.Select(Text));
        }

        [Fact]
        public void FaqContentBecomesRichText()
        {
            var box = new HtmlRichTextBlock { HtmlFilterType = HtmlFilterType.FaqContentHtmlFilter };
            // The markup has a head with a title ahead of the heading. Because the first assertion
            // reads the h2's text from block 0, the title is expected to produce no block of its
            // own.
            box.Html = "<html><head><title>FAQ</title></head><body><h2>How do I sync?</h2>" +
                       "<p>Press   Sync.<br>Then wait.</p><p>It takes <b>minutes</b>.</p><img src=\"http://cdn.example/a.png\"></body></html>";
            var blocks = box.Document.Children;
            Assert.Equal("How do I sync?", Text(blocks[0]));
            var p = Assert.IsType<C1Paragraph>(blocks[1]);
            // The three spaces collapse to one, and the br becomes a newline inside the same
            // paragraph rather than starting a new block.
            Assert.Equal("Press Sync.\nThen wait.", Text(p));
            // The first paragraph after the heading is expected at size 14 and the next one at 11,
            // so these two paragraphs are not sized the same under the FAQ filter.
            Assert.Equal(14.0, p.FontSize);
            Assert.Equal(11.0, blocks[2].FontSize);
            Assert.Equal(FontWeights.Bold, blocks[2].Children.Single(c => Text(c) == "minutes").FontWeight);
            // The img is expected as a C1InlineUIContainer whose Content is a Grid with the Image
            // as its first child. Each cast throws if that nesting changes.
            var image = (Image)((Grid)((C1InlineUIContainer)blocks[3]).Content).Children[0];
            // The source was written with http, and the test expects the bitmap to load it over
            // https.
            Assert.Equal(new Uri("https://cdn.example/a.png"), ((BitmapImage)image.Source).UriSource);
        }

        [Fact]
        public void HelpContentVideoBecomesMediaViewer()
        {
            var box = new HtmlRichTextBlock();
            // The upper-case autoplay value still reads as true. Only width is given, so Height
            // keeps the framework's unset value, NaN.
            box.SetHtml("<p>Watch:</p><video src=\"http://cdn.example/v.mp4\" autoplay=\"TRUE\" width=\"320\"></video>", new Uri("http://help.example/"));
            var viewer = (MediaViewer)box.Document.Children.OfType<C1InlineUIContainer>().Single().Content;
            Assert.True(viewer.AutoPlay);
            Assert.Equal("http://cdn.example/v.mp4", viewer.Source);
            Assert.Equal(320.0, viewer.Width);
            Assert.True(double.IsNaN(viewer.Height));
        }

        [Fact]
        public void InlineStyleBeatsAttributeWhichBeatsStyleSheet()
        {
            // The style sheet gives the paragraph red and 10px. The three font elements test
            // precedence in turn: the first has both size 7 and an inline 30px, and the inline
            // value wins. The "+1" is expected to give 8. Size 9 is expected to give 10, the
            // sheet's value.
            var doc = new HtmlFilter().ConvertToDocument(
                "<html><head><style>p { color: red; font-size: 10px }</style></head><body>" +
                "<p><font size=\"7\" style=\"font-size: 30px\">a</font><font size=\"+1\">b</font><font size=\"9\">c</font></p></body></html>");
            var p = doc.Children.Single();
            Assert.Equal(Color.FromArgb(255, 255, 0, 0), ((SolidColorBrush)p.Foreground).Color);
            Assert.Equal(new[] { 30.0, 8.0, 10.0 }, p.Children.Select(c => c.FontSize).ToArray());
        }

        [Fact]
        public void WhitespaceCollapsesExceptUnderPre()
        {
            // Inside the div, the leading and trailing whitespace goes, and the run of space,
            // newline, tab and spaces between a and b becomes one space. The pre keeps its leading
            // space, its newline and its two-space indent.
            var doc = new HtmlFilter().ConvertToDocument("<div>  a \n\t b  </div><pre> x\n  y</pre>");
            Assert.Equal("a b", Text(doc.Children[0]));
            Assert.Equal(" x\n  y", Text(doc.Children[1]));
        }

        [Fact]
        public void TablesListsAndLinksConvert()
        {
            // The tfoot is written before the thead, yet the table's children are expected in the
            // order header, body, footer. The base Uri ends in a slash, so the relative href
            // resolves beneath doc/.
            var doc = new HtmlFilter().ConvertToDocument(
                "<table border=1><tfoot><tr><td>f</td></tr></tfoot><thead><tr><th>h</th></tr></thead><tr><td colspan=2>x</td></tr></table>" +
                "<ol start=3><li>one</li><li>two</ol><p><a href=\"faq/2.html\" title=\"More\">more</a></p>",
                new Uri("http://help.example/doc/"));
            var table = Assert.IsType<C1Table>(doc.Children[0]);
            Assert.Equal(new[] { "h", "x", "f" }, table.Children.Select(Text).ToArray());
            // Index 1 is the middle group, which holds the body row. This reaches that row's first
            // cell, where colspan=2 and border=1 are expected to land.
            var cell = (C1TableCell)table.Children[1].Children[0].Children[0];
            Assert.Equal(2, cell.ColumnSpan);
            Assert.Equal(1.0, cell.BorderThickness.Left);
            var list = Assert.IsType<C1List>(doc.Children[1]);
            // start=3 is kept as the list's start index. The second li is never closed but is
            // still expected as its own item.
            Assert.Equal(3, list.GetValue<int>(C1List.StartIndexProperty));
            Assert.Equal(new[] { "one", "two" }, list.Children.Select(Text).ToArray());
            var link = (C1Hyperlink)doc.Children[2].Children.Single();
            Assert.Equal(new Uri("http://help.example/doc/faq/2.html"), link.NavigateUri);
            // The anchor's title attribute becomes the hyperlink's tooltip.
            Assert.Equal("More", link.GetValue(C1TextElement.ToolTipProperty));
        }

        [Fact]
        public void DocumentWritesBackAsHtml()
        {
            var filter = new HtmlFilter();
            // A round trip through the writer. The output carries a generated style block with
            // classes c0 and c1 that the elements reference. The two spaces after a, collapsed on
            // reading, are written back as one non-breaking space entity.
            var html = filter.ConvertFromDocument(filter.ConvertToDocument("<p>a  <b>b</b></p>"));
            Assert.Equal("<html><head><style type=\"text/css\">.c0 { margin-left: 0px; margin-top: 0px; margin-right: 0px; margin-bottom: 12px } " +
                         ".c1 { font-weight: bold } </style></head><body><p class=\"c0\">a&#160;<span class=\"c1\">b</span></p></body></html>", html);
            // Reading the written HTML back gives the same text and the same bold last child, so
            // the class-based styles survive the trip.
            var again = filter.ConvertToDocument(html).Children.Single();
            Assert.Equal("a b", Text(again));
            Assert.Equal(FontWeights.Bold, again.Children.Last().FontWeight);
            // An empty document writes an empty string, not an empty html skeleton.
            Assert.Equal("", filter.ConvertFromDocument(new C1Document()));
        }

        [Fact]
        public void ChannelNumberBoxFlagsAMissingDigitWhenFocusLeaves()
        {
            // The button list has 1, 2, a dash and a non-digit command, but no 3. The warning's
            // {0} receives the digit that has no command.
            var commands = new ObservableCollection<LanguageCommand>();
            foreach (var name in new[] { "1", "2", "-", "Mute" })
                commands.Add(new LanguageCommand { Name = name });
            var box = new ChannelNumberControl { CommandsList = commands, CommandDoesNotExistWarning = "No {0} button" };
            var next = new TextBox();

            box.Focus();
            box.Text = "13";
            // Moving focus to another control is what triggers the check. Setting Text alone is
            // not expected to flag anything.
            next.Focus();
            // The control binds its Tag to a FrameworkElementValidator, which is read through the
            // binding's DataItem.
            var validator = (FrameworkElementValidator)box.GetBindingExpression(FrameworkElement.TagProperty).DataItem;
            Assert.False(box.IsChannelNumberValidationSuccess);
            Assert.True(validator.ShowErrorMessage);
            Assert.Equal("No 3 button", validator.Message);

            box.Focus();
            box.Text = "12";
            next.Focus();
            Assert.True(box.IsChannelNumberValidationSuccess);
            // The validator is read again from the binding rather than reusing the earlier
            // reference, so the assertion holds whichever validator object the binding now
            // carries.
            Assert.False(((FrameworkElementValidator)box.GetBindingExpression(FrameworkElement.TagProperty).DataItem).ShowErrorMessage);
        }

        [Fact]
        public void ChannelKeysAreDigitsDashDotAndEditingKeys()
        {
            // The top-row digits, the numeric pad digits, the keypad minus and Backspace are
            // accepted, while letters and space are refused.
            Assert.True(FavouriteChannelKeyPressVerifier.IsValid(Key.D7, 0));
            Assert.True(FavouriteChannelKeyPressVerifier.IsValid(Key.NumPad0, 0));
            Assert.True(FavouriteChannelKeyPressVerifier.IsValid(Key.Subtract, 0));
            Assert.True(FavouriteChannelKeyPressVerifier.IsValid(Key.Back, 0));
            Assert.False(FavouriteChannelKeyPressVerifier.IsValid(Key.A, 0));
            Assert.False(FavouriteChannelKeyPressVerifier.IsValid(Key.Space, 0));
        }

        [Fact]
        public void PowerStepsReadAsOnOrOff()
        {
            var converter = new WebActionToActionNameConverter();
            // The step's PowerType alone picks the text. A null value gives an empty string
            // instead of throwing.
            Assert.Equal("Power On", converter.Convert(new PowerActivityAction { PowerType = PowerActionType.PowerOn }, typeof(string), null, null));
            Assert.Equal("Power Off", converter.Convert(new PowerActivityAction { PowerType = PowerActionType.PowerOff }, typeof(string), null, null));
            Assert.Equal(string.Empty, converter.Convert(null, typeof(string), null, null));
        }

        /// <summary>The account manager's setup rating call, kept in Sent and not answered.</summary>
        public class SetupRatings : DispatchProxy
        {
            /// <summary>
            /// Stays null until AddSetupRatingAsync is called, and each later call overwrites it
            /// with that call's arguments.
            /// </summary>
            public object[] Sent;

            /// <summary>
            /// Matches by method name only, so any overload with that name is recorded. Every call
            /// returns null, whatever the method's return type.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                if (method.Name == "AddSetupRatingAsync")
                    Sent = args;
                return null;
            }
        }

        /// <summary>Cancel on the comment box of a low rating saves the rating alone, without the category and the
        /// comment picked in the box.</summary>
        [Fact]
        public void CancellingALowRatingsCommentSavesTheRatingAlone()
        {
            // the control's own locator gives its layout the program's (mock) view model
            Library.WFM.Silverlight.Data.ServiceLocator.SetModules(new Data.MockHarmonyPlatform.Module.MockHarmonyPlatformModule(), new HarmonyMockWebModule());
            // DispatchProxy.Create hands back an IWebAccountManager whose runtime type is
            // SetupRatings. That is why the assertion can cast it back through object to read
            // Sent.
            var manager = DispatchProxy.Create<IWebAccountManager, SetupRatings>();
            var model = new RatingControlViewModel { AccountManager = manager };
            var control = new RatingControl { ViewModel = model };
            // Index 0 is expected to open the comment box, and the rating later sent is the byte
            // 1, one above the index.
            model.SelectedRatingIndex = 0;
            Assert.True(model.CommentBoxVisibility);
            model.SelectedCategory = model.CategoryList[1];
            model.Comment = "Hard to set up";

            // OnClick is protected on ButtonBase. Invoking it by reflection on the Cancel element
            // found in the control's name scope runs the button's click handling without any
            // input.
            typeof(ButtonBase).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(control.FindName("Cancel"), null);

            // Only the first three arguments are compared. The expected values are rating 1, an
            // empty comment and category None, even though a category and a comment were chosen
            // above.
            Assert.Equal(new object[] { (byte)1, "", SetupRatingCommentCategoryType.None }, ((SetupRatings)(object)manager).Sent.Take(3));
            Assert.False(model.CommentBoxVisibility);
        }

        [Fact]
        public void DevicesShowTheIconOfTheirType()
        {
            // Both devices are placed in the global account before converting. The finally block
            // clears it so that later tests start without an account.
            var tv = new Device { DeviceType = DeviceType.Television, Id = new DeviceId { Value = 5L } };
            var stick = new Device { DeviceType = DeviceType.Roku, ModelNumber = "Streaming Stick", Id = new DeviceId { Value = 6L } };
            MartiniWeb.Common.State.GlobalState.Account = new Account { Devices = new ObservableCollection<Device> { tv, stick } };
            try
            {
                var converter = new WebDeviceToDeviceImageConverter();
                Assert.Equal("DeviceIcon_01_TV.png", converter.Convert(tv, typeof(string), null, null));
                // A device of the streaming type whose model number is "Streaming Stick" gets a
                // separate icon from the generic one for its type.
                Assert.Equal("DeviceIcon_RokuStick.png", converter.Convert(stick, typeof(string), null, null));
                // Input that is not a Device gives an empty string.
                Assert.Equal(string.Empty, converter.Convert("not a device", typeof(string), null, null));
            }
            finally
            {
                MartiniWeb.Common.State.GlobalState.Account = null;
            }
        }
    }
}
