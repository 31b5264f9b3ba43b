/*
 * Converts help HTML into rich-text elements, turning each video tag into an inline
 * MediaViewerPanel configured from its autoplay, src, width and height attributes; every other tag
 * goes to the base filter. The attribute helpers never throw. A missing or unparsable attribute
 * falls back to false, an empty string or NaN.
 */
using C1.Silverlight.RichTextBox.Documents;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HtmlRichTextBox
{
    public class HelpContentHtmlFilter : HtmlFilter
    {

        protected override C1TextElement ParseTag(HtmlFragment hf, System.Uri baseUri, C1TextElement parent)
        {
            string tagName = hf.Node.Name;

            switch (tagName)
            {
                case "video":

                    var mediaViewer = new MediaViewerPanel.MediaViewerPanel();

                    // bool.Parse accepts only "true" or "false", ignoring case, so
                    // autoplay="autoplay" yields false.
                    mediaViewer.AutoPlay = ParseBool(hf, "autoplay");
                    mediaViewer.Source = ParseString(hf, "src");
                    // A missing or non-numeric size such as "320px" becomes NaN, which a
                    // Silverlight element treats as automatic sizing, while "320" gives 320.0.
                    mediaViewer.Width = ParseNumber(hf, "width");
                    mediaViewer.Height = ParseNumber(hf, "height");

                    var media = new C1InlineUIContainer { Content = mediaViewer };

                    return media;
            }

            return base.ParseTag(hf, baseUri, parent);
        }


        private bool ParseBool(HtmlFragment hf, string attributeName)
        {
            string stringValue = hf.Node.Attributes[attributeName];
            if (!string.IsNullOrEmpty(stringValue))
            {
                try
                {
                    return bool.Parse(stringValue);
                }
                catch { }
            }
            return false;
        }
        private string ParseString(HtmlFragment hf, string attributeName)
        {
            string stringValue = hf.Node.Attributes[attributeName];
            if (!string.IsNullOrEmpty(stringValue))
            {
                try
                {
                    return stringValue;
                }
                catch { }
            }
            return "";
        }

        private double ParseNumber(HtmlFragment hf, string attributeName)
        {
            string stringValue = hf.Node.Attributes[attributeName];
            if (!string.IsNullOrEmpty(stringValue))
            {
                try
                {
                    // double.Parse reads the value using the current culture's number format.
                    return double.Parse(stringValue);
                }
                catch { }
            }
            return double.NaN;
        }
    }
}
