/*
 * Converts FAQ HTML into rich-text elements by overriding how video, title, h2 and img tags are
 * parsed, and passes every other tag to the base filter. A video becomes an empty inline
 * container. A title is kept but hidden. An image becomes a Grid holding an Image whose source
 * comes from ParseImg. An h2 only raises a flag: the next tag that reaches the default path gets a
 * 14-point font and clears it, so the flag lives across calls on the same filter instance.
 */
using C1.Silverlight.RichTextBox.Documents;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HtmlRichTextBox
{
    public class FaqContentHtmlFilter : HtmlFilter
    {
        /// <summary>
        /// Overwritten by each video or img tag, so it only ever refers to the latest container
        /// returned.
        /// </summary>
        C1InlineUIContainer container;
        bool h2FontChanged;

        protected override C1TextElement ParseTag(HtmlFragment hf, System.Uri baseUri, C1TextElement parent)
        {
            string tagName = hf.Node.Name;

            switch (tagName)
            {
                case "video":
                    container = new C1InlineUIContainer();
                    return container;
                case "title":
                    var parsedElement = base.ParseTag(hf, baseUri, parent);
                    parsedElement.Visibility = C1Visibility.Collapsed;
                    return parsedElement;
                case "h2":
                    h2FontChanged = true;
                    return base.ParseTag(hf, baseUri, parent);
                case "img":

                    base.ParseTag(hf, baseUri, parent);

                    container = new C1InlineUIContainer();
                    var imageGrid = new System.Windows.Controls.Grid();
                    var image = new System.Windows.Controls.Image();
                    // An empty src yields an empty string, so no image source is set; a relative
                    // src is resolved against baseUri when one is given.
                    string src = ParseImg(hf, "src");
                    System.Uri imgUri;
                    if (src.Length > 0 && (System.Uri.TryCreate(src, System.UriKind.Absolute, out imgUri) || (baseUri != null && System.Uri.TryCreate(baseUri, src, out imgUri))))
                        image.Source = new System.Windows.Media.Imaging.BitmapImage(imgUri);
                    imageGrid.Children.Add(image);
                    container.Content = imageGrid;
                    return container;
            }

            var p = base.ParseTag(hf, baseUri, parent);
            // Set by a preceding h2 and applied once, then cleared so that only one following
            // element is resized.
            if (h2FontChanged)
            {
                p.FontSize = 14.0;
                h2FontChanged = false;
            }
            return p;
        }

        string ParseImg(HtmlFragment hf, string attributeName)
        {
            string stringValue = hf.Node.Attributes[attributeName];

            if (!string.IsNullOrEmpty(stringValue))
            {
                if (stringValue.Contains("http"))
                {
                    return stringValue.Replace("http:", "https:");
                }
                else
                    return stringValue;
            }
            return "";
        }
    }
}
