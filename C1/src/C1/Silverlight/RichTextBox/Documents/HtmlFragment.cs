namespace C1.Silverlight.RichTextBox.Documents
{
    /// <summary>
    /// The HTML element that HtmlFilter.ParseTag is asked to turn into a document element.
    /// </summary>
    public class HtmlFragment
    {
        public HtmlFragment(C1HtmlElement node)
        {
            Node = node;
        }

        /// <summary>
        /// The element, with its name, attributes, computed style and children.
        /// </summary>
        public C1HtmlElement Node { get; private set; }
    }
}
