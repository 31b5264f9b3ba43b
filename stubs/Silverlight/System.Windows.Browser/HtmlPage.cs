// Stands in for System.Windows.Browser.HtmlPage of the Silverlight plug-in: a page with no script.
namespace System.Windows.Browser
{
    public static partial class HtmlPage
    {
        private static HtmlDocument document = new HtmlDocument();

        public static HtmlDocument Document
        {
            get { return document; }
        }
    }
}
