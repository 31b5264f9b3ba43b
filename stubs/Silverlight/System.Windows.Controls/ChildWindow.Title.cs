// Stand-in for Silverlight's ChildWindow.Title: the caption of the window, kept as a dependency property.
namespace System.Windows.Controls
{
    public partial class ChildWindow
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(ChildWindow), null);

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
    }
}
