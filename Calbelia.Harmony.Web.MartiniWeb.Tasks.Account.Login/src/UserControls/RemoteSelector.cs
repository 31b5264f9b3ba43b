/*
 * A list box that selects whichever item the mouse moves over, with no click needed. When each
 * item container is prepared it gets a MouseMove handler, and the handler is removed when the
 * container is cleared. The handler maps the container back to its data item and makes that item
 * the selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.UserControls
{
    public class RemoteSelector: ListBox
    {
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element as FrameworkElement != null)
                (element as FrameworkElement).MouseMove += new MouseEventHandler(RemoteSelectorItem_MouseMove);
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            base.ClearContainerForItemOverride(element, item);
            if (element as FrameworkElement != null)
                (element as FrameworkElement).MouseMove -= new MouseEventHandler(RemoteSelectorItem_MouseMove);
        }

        private void RemoteSelectorItem_MouseMove(object sender, MouseEventArgs e)
        {
            // Items that are not strings become null through the cast, so moving over them clears
            // the selection.
            this.SelectedItem = this.ItemContainerGenerator.ItemFromContainer(sender as DependencyObject) as string;
        }
    }
}
