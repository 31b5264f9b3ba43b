// Stand-in for C1.Silverlight.RichTextBox.HtmlEncoding: how styles are written in the HTML made from a document.
namespace C1.Silverlight.RichTextBox
{
    public enum HtmlEncoding
    {
        /// <summary>One style sheet of classes in the head.</summary>
        StyleSheet,
        /// <summary>A style attribute on each element.</summary>
        Inline,
    }
}
