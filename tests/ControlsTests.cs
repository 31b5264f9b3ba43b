using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using C1.Silverlight.RichTextBox;
using C1.Silverlight.RichTextBox.Documents;
using Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HtmlRichTextBox;
using MediaViewer = Calbelia.Harmony.Web.Library.Core.Controls.UserControls.MediaViewerPanel.MediaViewerPanel;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    public class ControlsTests
    {
        static string Text(C1TextElement e)
        {
            return e is C1Run ? ((C1Run)e).Text : string.Concat(e.Children.Select(Text));
        }

        [Fact]
        public void FaqContentBecomesRichText()
        {
            var box = new HtmlRichTextBlock { HtmlFilterType = HtmlFilterType.FaqContentHtmlFilter };
            box.Html = "<html><head><title>FAQ</title></head><body><h2>How do I sync?</h2>" +
                       "<p>Press   Sync.<br>Then wait.</p><p>It takes <b>minutes</b>.</p><img src=\"http://cdn.example/a.png\"></body></html>";
            var blocks = box.Document.Children;
            Assert.Equal("How do I sync?", Text(blocks[0]));
            var p = Assert.IsType<C1Paragraph>(blocks[1]);
            Assert.Equal("Press Sync.\nThen wait.", Text(p));
            Assert.Equal(14.0, p.FontSize);
            Assert.Equal(11.0, blocks[2].FontSize);
            Assert.Equal(FontWeights.Bold, blocks[2].Children.Single(c => Text(c) == "minutes").FontWeight);
            var image = (Image)((Grid)((C1InlineUIContainer)blocks[3]).Content).Children[0];
            Assert.Equal(new Uri("https://cdn.example/a.png"), ((BitmapImage)image.Source).UriSource);
        }

        [Fact]
        public void HelpContentVideoBecomesMediaViewer()
        {
            var box = new HtmlRichTextBlock();
            box.SetHtml("<p>Watch:</p><video src=\"http://cdn.example/v.mp4\" autoplay=\"TRUE\" width=\"320\"></video>", new Uri("http://help.example/"));
            var viewer = (MediaViewer)box.Document.Children.OfType<C1InlineUIContainer>().Single().Content;
            Assert.True(viewer.AutoPlay);
            Assert.Equal("http://cdn.example/v.mp4", viewer.Source);
            Assert.Equal(320.0, viewer.Width);
            Assert.True(double.IsNaN(viewer.Height));
        }
    }
}
