// Stand-in for the Silverlight Toolkit's ContextMenu, MenuItem and ContextMenuService (the ContextMenu attached
// property). A right click on the element that holds the menu opens it (IsOpen) in a popup over the page, which
// raises Opened; a menu item's click closes it (Closed).
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public partial class ContextMenu : ItemsControl
    {
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(ContextMenu), new PropertyMetadata(false, OnIsOpenChanged));

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public event RoutedEventHandler Opened;
        public event RoutedEventHandler Closed;

        Popup popup;

        static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var m = (ContextMenu)d;
            if (m.popup == null)
                m.popup = new Popup { Child = m };
            // The popup gets no position, where the Toolkit places the menu at the mouse point,
            // moved by its HorizontalOffset and VerticalOffset.
            m.popup.IsOpen = (bool)e.NewValue;
            var handler = (bool)e.NewValue ? m.Opened : m.Closed;
            if (handler != null)
            {
                handler(m, new RoutedEventArgs { OriginalSource = m });
            }
        }
    }

    public partial class MenuItem : HeaderedItemsControl
    {
        public event RoutedEventHandler Click;

        /// <summary>Raises Click (a menu item is only clicked by code here).</summary>
        protected virtual void OnClick()
        {
            // Only Click is raised and no Command runs, unlike the Toolkit's MenuItem, which also
            // executes its Command with its CommandParameter.
            if (Click != null)
            {
                Click(this, new RoutedEventArgs { OriginalSource = this });
            }
            var menu = Parent as ContextMenu;
            if (menu != null)
                menu.IsOpen = false;
        }
    }

    public partial class HeaderedItemsControl : ItemsControl
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(HeaderedItemsControl), null);

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }

    public static partial class ContextMenuService
    {
        public static readonly DependencyProperty ContextMenuProperty =
            DependencyProperty.RegisterAttached("ContextMenu", typeof(ContextMenu), typeof(ContextMenuService), new PropertyMetadata(null, OnContextMenuChanged));

        static void OnContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as UIElement;
            if (owner != null && e.OldValue == null)
                owner.MouseRightButtonDown += (s, args) =>
                {
                    var menu = GetContextMenu(owner);
                    if (menu != null)
                    {
                        args.Handled = true;
                        menu.IsOpen = true;
                    }
                };
        }

        public static ContextMenu GetContextMenu(DependencyObject element)
        {
            return (ContextMenu)element.GetValue(ContextMenuProperty);
        }

        public static void SetContextMenu(DependencyObject element, ContextMenu value)
        {
            element.SetValue(ContextMenuProperty, value);
        }
    }
}
