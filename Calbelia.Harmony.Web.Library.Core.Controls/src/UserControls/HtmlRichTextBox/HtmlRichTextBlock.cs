/*
 * Rich text box whose HTML is read and written through a filter chosen by HtmlFilterType. It uses
 * the FAQ filter when that property is FaqContentHtmlFilter, and otherwise the help filter, which
 * is also the default. Every conversion builds a new filter, so per-filter state such as the FAQ
 * h2 flag never carries over between calls.
 */
using System.Windows;
using C1.Silverlight.RichTextBox;
using C1.Silverlight.RichTextBox.Documents;

namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HtmlRichTextBox
{
    public class HtmlRichTextBlock : C1RichTextBox
    {

        public string GetHtml(HtmlEncoding encoding)
        {
            return CreateHtmlFilter().ConvertFromDocument(Document, encoding);
        }

        /// <summary>
        /// baseUri is handed to the filter, where the FAQ filter uses it to resolve relative image
        /// paths.
        /// </summary>
        public void SetHtml(string html, System.Uri baseUri)
        {
            Document = CreateHtmlFilter().ConvertToDocument(html, baseUri);
        }

        public static readonly DependencyProperty HtmlFilterTypeProperty =
           DependencyProperty.Register("HtmlFilterType", typeof(HtmlFilterType), typeof(HtmlRichTextBlock),
            new PropertyMetadata(HtmlFilterType.HelpContentHtmlFilter));

        // Override html setter\getter
        public new string Html
        {
            get
            {
                // return html from document
                return CreateHtmlFilter().ConvertFromDocument(Document);
            }
            set
            {
                // create new document from html
                Document = CreateHtmlFilter().ConvertToDocument(value);
            }
        }

        // Return custom HTML filter
        protected HtmlFilter CreateHtmlFilter()
        {
            // Changing HtmlFilterType affects only later conversions; the current Document is not
            // re-parsed.
            if (HtmlFilterType == HtmlFilterType.FaqContentHtmlFilter)
            {
                return new FaqContentHtmlFilter();
            }
            else
            {
                return new HelpContentHtmlFilter();
            }
        }

        public HtmlFilterType HtmlFilterType
        {
            get
            {
                return (HtmlFilterType)GetValue(HtmlFilterTypeProperty);
            }
            set
            {
                SetValue(HtmlFilterTypeProperty, value);
            }
        }
    }
}
