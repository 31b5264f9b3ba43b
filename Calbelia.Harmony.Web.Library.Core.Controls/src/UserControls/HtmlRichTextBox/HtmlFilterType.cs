/*
 * Names the two HTML filter kinds: FAQ content and help content.
 */
namespace Calbelia.Harmony.Web.Library.Core.Controls.UserControls.HtmlRichTextBox
{
    public enum HtmlFilterType
    {
        FaqContentHtmlFilter,
        HelpContentHtmlFilter,
    }
}
