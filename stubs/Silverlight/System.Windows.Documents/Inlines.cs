// Stand-in for Silverlight's text elements: TextElement (font, decorations and foreground), Inline, Run, LineBreak,
// Hyperlink (its Inlines, and Click, raised by a left click on the TextBlock that holds it) and InlineCollection (a
// TextBlock's Inlines).
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace System.Windows.Documents
{
    public abstract partial class TextElement : DependencyObject
    {
        public static readonly DependencyProperty FontSizeProperty =
            DependencyProperty.Register("FontSize", typeof(double), typeof(TextElement), new PropertyMetadata(11.0));

        public static readonly DependencyProperty FontWeightProperty =
            DependencyProperty.Register("FontWeight", typeof(FontWeight), typeof(TextElement), new PropertyMetadata(FontWeights.Normal));

        public static readonly DependencyProperty FontStyleProperty =
            DependencyProperty.Register("FontStyle", typeof(FontStyle), typeof(TextElement), new PropertyMetadata(FontStyles.Normal));

        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Brush), typeof(TextElement), null);

        public static readonly DependencyProperty FontStretchProperty =
            DependencyProperty.Register("FontStretch", typeof(FontStretch), typeof(TextElement), new PropertyMetadata(FontStretches.Normal));

        public static readonly DependencyProperty TextDecorationsProperty =
            DependencyProperty.Register("TextDecorations", typeof(TextDecorationCollection), typeof(TextElement), null);

        public FontStretch FontStretch
        {
            get { return (FontStretch)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        public TextDecorationCollection TextDecorations
        {
            get { return (TextDecorationCollection)GetValue(TextDecorationsProperty); }
            set { SetValue(TextDecorationsProperty, value); }
        }

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        public FontStyle FontStyle
        {
            get { return (FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }
    }

    public abstract partial class Inline : TextElement
    {
    }

    public sealed partial class Run : Inline
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(Run), new PropertyMetadata(string.Empty));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }

    public sealed partial class LineBreak : Inline
    {
    }

    public sealed partial class Hyperlink : Inline
    {
        readonly InlineCollection _inlines = new InlineCollection();

        public InlineCollection Inlines { get { return _inlines; } }

        public event RoutedEventHandler Click;

        /// <summary>
        /// Only Click is raised here, and nothing is navigated to, unlike Silverlight's Hyperlink.
        /// </summary>
        internal void OnClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs { OriginalSource = this });
        }
    }

    public sealed partial class InlineCollection : Collection<Inline>
    {
    }
}
