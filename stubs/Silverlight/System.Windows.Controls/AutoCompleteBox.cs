// Stand-in for the Silverlight SDK's AutoCompleteBox (System.Windows.Controls.Input.dll): the text kept; each change
// of the text raises Populating with it; PopulateComplete opens the drop-down; nothing is drawn.
namespace System.Windows.Controls
{
    public partial class AutoCompleteBox : Control
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(AutoCompleteBox), new PropertyMetadata(string.Empty, OnTextChanged));

        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(AutoCompleteBox), new PropertyMetadata(false));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value ?? string.Empty); }
        }

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        public event PopulatingEventHandler Populating;

        /// <summary>Called by the handler of a cancelled Populating once the suggestions are in.</summary>
        public void PopulateComplete()
        {
            IsDropDownOpen = true;
        }

        /// <summary>
        /// Populating is raised at once for every non-empty text here, and PopulateComplete opens
        /// the drop-down even with no suggestions. The SDK control first applies
        /// MinimumPrefixLength and MinimumPopulateDelay, and opens the drop-down only when filtered
        /// items remain.
        /// </summary>
        static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (AutoCompleteBox)d;
            string text = box.Text;
            if (text.Length == 0)
            {
                box.IsDropDownOpen = false;
                return;
            }
            var args = new PopulatingEventArgs(text) { OriginalSource = box };
            if (box.Populating != null)
            {
                box.Populating(box, args);
            }
            if (!args.Cancel)
            {
                box.PopulateComplete();
            }
        }
    }

    public partial class PopulatingEventArgs : RoutedEventArgs
    {
        public PopulatingEventArgs(string parameter) { Parameter = parameter; }

        public string Parameter { get; private set; }

        public bool Cancel { get; set; }
    }

    public delegate void PopulatingEventHandler(object sender, PopulatingEventArgs e);
}
