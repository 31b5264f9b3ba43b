// Stand-in for the Silverlight SDK's TabControl and TabItem (System.Windows.Controls.dll): the tab control keeps
// its selected index and item in step with its tab items and raises SelectionChanged; nothing is drawn.
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public partial class TabControl : Selector
    {
    }

    public partial class TabItem : HeaderedContentControl
    {
    }
}
