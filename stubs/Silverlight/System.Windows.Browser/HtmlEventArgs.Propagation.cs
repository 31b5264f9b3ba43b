// Stand-in for Silverlight's HtmlEventArgs.StopPropagation: a page with no script has no event to stop.
namespace System.Windows.Browser
{
    public sealed partial class HtmlEventArgs
    {
        public void StopPropagation()
        {
        }
    }
}
