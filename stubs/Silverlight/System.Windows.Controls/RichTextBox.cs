// Stand-in for Silverlight's RichTextBox: the content, set and read as XAML, and the read-only flag kept; nothing drawn.
namespace System.Windows.Controls
{
    public partial class RichTextBox : Control
    {
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(RichTextBox), new PropertyMetadata(false));

        private string _xaml = string.Empty;

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public string Xaml
        {
            get { return _xaml; }
            set { _xaml = value ?? string.Empty; }
        }
    }
}
