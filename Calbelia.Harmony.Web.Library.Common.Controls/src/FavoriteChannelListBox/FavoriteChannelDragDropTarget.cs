using System.Windows.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls.FavoriteChannelListBox
{
    /// <summary>
    /// The area around a FavoriteChannelListBox that the view registers as a drop target, so that
    /// a drop anywhere on the list (not only on an item) reaches the view's DragDrop handler; it
    /// tells of item drags starting and ending (ItemDragStarting, ItemDragCompleted).
    /// </summary>
    public class FavoriteChannelDragDropTarget : ItemsControlDragDropTarget<FavoriteChannelListBox, ListBoxItem>
    {
    }
}
