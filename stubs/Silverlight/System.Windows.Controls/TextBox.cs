// Stand-in for Silverlight's TextBox and PasswordBox: the text and the selection kept, TextChanged and
// PasswordChanged raised on each change.
using System.Windows.Media;

namespace System.Windows.Controls
{
    public partial class TextBox : Control
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(TextBox), new PropertyMetadata(string.Empty, OnTextChanged));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(TextBox), new PropertyMetadata(false));

        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(TextBox), new PropertyMetadata(TextAlignment.Left));

        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextBox), new PropertyMetadata(TextWrapping.NoWrap));

        /// <summary>
        /// This stub lacks Silverlight's MaxLength, so text of any length is kept.
        /// </summary>
        int _selectionStart, _selectionLength;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value ?? string.Empty); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }

        public int SelectionStart
        {
            get { return _selectionStart; }
            set { Select(value, _selectionLength); }
        }

        public int SelectionLength
        {
            get { return _selectionLength; }
            set { Select(_selectionStart, value); }
        }

        public string SelectedText
        {
            get { return Text.Substring(_selectionStart, _selectionLength); }
            set
            {
                var start = _selectionStart;
                Text = Text.Substring(0, start) + (value ?? "") + Text.Substring(start + _selectionLength);
                Select(start + (value ?? "").Length, 0);
            }
        }

        /// <summary>Selects a part of the text, kept within the text.</summary>
        public void Select(int start, int length)
        {
            if (start < 0 || length < 0)
            {
                throw new ArgumentOutOfRangeException(start < 0 ? "start" : "length");
            }
            var n = Text.Length;
            // This stub has no SelectionChanged event, which Silverlight's TextBox raises when the
            // selection moves.
            _selectionStart = Math.Min(start, n);
            _selectionLength = Math.Min(length, n - _selectionStart);
        }

        public void SelectAll()
        {
            Select(0, Text.Length);
        }

        public event TextChangedEventHandler TextChanged;

        static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var t = (TextBox)d;
            if (e.NewValue == null)
            {
                // a text box's text is never null: null reads as no text
                t.SetValue(TextProperty, string.Empty);
                return;
            }
            t.Select(Math.Min(t._selectionStart, t.Text.Length), 0);
            if (t.TextChanged != null)
            {
                t.TextChanged(t, new TextChangedEventArgs { OriginalSource = t });
            }
        }
    }

    public partial class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public sealed partial class PasswordBox : Control
    {
        /// <summary>
        /// This stub keeps only the password, without Silverlight's PasswordChar and MaxLength.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.Register("Password", typeof(string), typeof(PasswordBox), new PropertyMetadata(string.Empty, OnPasswordChanged));

        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value ?? string.Empty); }
        }

        public event RoutedEventHandler PasswordChanged;

        static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = (PasswordBox)d;
            if (p.PasswordChanged != null)
            {
                p.PasswordChanged(p, new RoutedEventArgs { OriginalSource = p });
            }
        }
    }
}
