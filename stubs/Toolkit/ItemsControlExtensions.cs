// Stand-in for the Silverlight Toolkit's ItemsControlExtensions.GetItemsHost: the panel that hosts an items
// control's containers. The items control stand-in keeps its containers without a panel, so there is none.
using System.Windows.Controls;

namespace System.Windows.Controls
{
    public static partial class ItemsControlExtensions
    {
        public static Panel GetItemsHost(this ItemsControl control)
        {
            return null;
        }
    }
}
