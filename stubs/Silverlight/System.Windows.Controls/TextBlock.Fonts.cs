// Stand-in for Silverlight's TextBlock (continued): the font and line members and the Inlines (a left click on the text
// clicks the Hyperlink among them); nothing is measured.
using System.Linq;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public sealed partial class TextBlock
    {
        public static readonly DependencyProperty FontFamilyProperty =
            DependencyProperty.Register("FontFamily", typeof(FontFamily), typeof(TextBlock), new PropertyMetadata(new FontFamily("Portable User Interface")));

        public static readonly DependencyProperty FontWeightProperty =
            DependencyProperty.Register("FontWeight", typeof(FontWeight), typeof(TextBlock), new PropertyMetadata(FontWeights.Normal));

        public static readonly DependencyProperty FontStyleProperty =
            DependencyProperty.Register("FontStyle", typeof(FontStyle), typeof(TextBlock), new PropertyMetadata(FontStyles.Normal));

        public static readonly DependencyProperty FontStretchProperty =
            DependencyProperty.Register("FontStretch", typeof(FontStretch), typeof(TextBlock), new PropertyMetadata(FontStretches.Normal));

        public static readonly DependencyProperty LineStackingStrategyProperty =
            DependencyProperty.Register("LineStackingStrategy", typeof(LineStackingStrategy), typeof(TextBlock), new PropertyMetadata(LineStackingStrategy.MaxHeight));

        public static readonly DependencyProperty LineHeightProperty =
            DependencyProperty.Register("LineHeight", typeof(double), typeof(TextBlock), new PropertyMetadata(double.NaN));

        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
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

        public FontStretch FontStretch
        {
            get { return (FontStretch)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        public LineStackingStrategy LineStackingStrategy
        {
            get { return (LineStackingStrategy)GetValue(LineStackingStrategyProperty); }
            set { SetValue(LineStackingStrategyProperty, value); }
        }

        public double LineHeight
        {
            get { return (double)GetValue(LineHeightProperty); }
            set { SetValue(LineHeightProperty, value); }
        }

        /// <summary>
        /// Inlines and Text are kept apart here: setting Text leaves Inlines as they are, and
        /// adding a Run leaves Text as it is, while in Silverlight each reflects the other.
        /// </summary>
        readonly System.Windows.Documents.InlineCollection _inlines = new System.Windows.Documents.InlineCollection();

        public System.Windows.Documents.InlineCollection Inlines { get { return _inlines; } }

        /// <summary>
        /// Any left-button release on the TextBlock clicks the first Hyperlink among the top-level
        /// Inlines, whatever part of the text was hit, while Silverlight clicks the link under the
        /// pointer.
        /// </summary>
        internal override void RaiseMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.RaiseMouseLeftButtonUp(e);
            Hyperlink link = _inlines.OfType<Hyperlink>().FirstOrDefault();
            if (link != null && !e.Handled)
            {
                e.Handled = true;
                link.OnClick();
            }
        }

        /// <summary>Nothing is laid out, so the baseline is at the top.</summary>
        public double BaselineOffset { get { return 0.0; } }
    }
}
