/*
 * Holds one help document's title, HTML body, font settings and header as plain, unvalidated
 * string properties.
 */
namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HelpLinkControl
{
    public class HelpDocument
    {
        public string Title { get; set; }
        public string HtmlContent { get; set; }
        public string FontSize { get; set; }
        public string FontFamily { get; set; }
        public string HelpHeader { get; set; }
    }
}
