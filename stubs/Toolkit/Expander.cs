// Stand-in for the Silverlight Toolkit's Expander (a headered content control that opens and closes).
namespace System.Windows.Controls
{
    public partial class Expander : HeaderedContentControl
    {
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(Expander), new PropertyMetadata(false, OnIsExpandedChanged));

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public event RoutedEventHandler Expanded;
        public event RoutedEventHandler Collapsed;

        static void OnIsExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var x = (Expander)d;
            // The handlers are called directly, where the Toolkit's Expander raises these events
            // through its overridable OnExpanded and OnCollapsed methods.
            var handler = (bool)e.NewValue ? x.Expanded : x.Collapsed;
            if (handler != null)
            {
                handler(x, new RoutedEventArgs { OriginalSource = x });
            }
        }
    }

    public partial class HeaderedContentControl : ContentControl
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(HeaderedContentControl), null);

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }
}
