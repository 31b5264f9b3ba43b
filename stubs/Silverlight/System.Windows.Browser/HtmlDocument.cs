// Stands in for System.Windows.Browser.HtmlDocument (and the ScriptObject properties it carries):
// the page's properties and cookies are held as set; a page with no script has none at first.
namespace System.Windows.Browser
{
    using System.Collections.Generic;

    public partial class HtmlDocument
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public HtmlDocument()
        {
            Cookies = string.Empty;
        }

        public string Cookies { get; set; }

        public object GetProperty(string name)
        {
            object value;
            return properties.TryGetValue(name, out value) ? value : null;
        }

        public void SetProperty(string name, object value)
        {
            properties[name] = value;
        }
    }
}
