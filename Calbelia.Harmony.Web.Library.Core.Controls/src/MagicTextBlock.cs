/*
 * Renders a string containing simple tags such as <b>, <i>, <c1>, <c2>, <bc> and <br> as formatted
 * runs in a templated text block. It trims that text with an ellipsis until it fits the space
 * offered during layout, and on mouse over it shows the full formatted text in a popup if trimming
 * took place. Property changes and template application feed ParseText and
 * applyTextBlockProperties. MeasureOverride then reparses the text, records the untrimmed size in
 * FullDesiredSize, removes a large estimated chunk through RemoveBulk and finishes one character
 * at a time with MinusMinusText. The IsTextTrimmed flag it sets decides whether ShowPopup opens
 * anything.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Calbelia.Harmony.Web.Library.Core.Controls
{
    /// <summary>
    /// Its default template supplies a TextBlock named PART_TextBlock and, for the popup, a Popup
    /// named PART_Popup and a TextBlock named PART_FullContent_TextBlock; nothing is displayed or
    /// parsed until OnApplyTemplate has looked these up.
    /// </summary>
    public class MagicTextBlock : ContentControl
    {
        #region fields

        /// <summary>
        /// Displayed template part; on the Wrap path MeasureOverride points m_measureTextBlock at
        /// it, so it is trimmed in place.
        /// </summary>
        private TextBlock m_textBlock;
        /// <summary>
        /// Block parsed and trimmed while measuring: the same instance as m_textBlock under Wrap,
        /// or a fresh detached TextBlock for each non-Wrap measure whose runs are then copied to
        /// m_textBlock.
        /// </summary>
        private TextBlock m_measureTextBlock;
        /// <summary>
        /// Popup text block, filled with the full parsed text by ShowPopup and emptied again by
        /// HidePopup.
        /// </summary>
        private TextBlock m_popupTextBlock;
        private Popup m_popup;

        /// <summary>
        /// Size of one "M" measured with the settings of whichever instance gets there first; being
        /// static, it is shared by every MagicTextBlock and measured only while its width is still
        /// 0.
        /// </summary>
        private static Size m_cachedCharSize;

        /// <summary>
        /// Multiplier on RemoveBulk's estimate of how many characters fit; each time a bulk cut
        /// leaves text that already fits, MeasureOverride raises it by 0.05 and retries, and it is
        /// never lowered.
        /// </summary>
        private double m_removeBulkPaddingPercentage = 1.2;

        #endregion

        #region Dependency Properties

        public static readonly DependencyProperty TextProperty =
                DependencyProperty.Register("Text",
                    typeof(string),
                    typeof(MagicTextBlock),
                        new PropertyMetadata(string.Empty, OnTextChanged));

        /// <summary>
        /// Copied onto the displayed, popup and measuring blocks by applyTextBlockProperties; a
        /// null style leaves their existing style in place.
        /// </summary>
        public static readonly DependencyProperty TextBlockStyleProperty =
                DependencyProperty.Register("TextBlockStyle",
                    typeof(Style),
                    typeof(MagicTextBlock),
                        new PropertyMetadata(null, OnTextBlockStyleChanged));

        /// <summary>
        /// Foreground for runs opened by &lt;c&gt;, &lt;c1&gt; and &lt;bc&gt;; the colour is read
        /// only while parsing, so a change shows at the next parse, such as the one every measure
        /// pass performs.
        /// </summary>
        public static readonly DependencyProperty HighLightColor1Property =
                DependencyProperty.Register("HighLightColor1",
                    typeof(Color),
                    typeof(MagicTextBlock),
                        new PropertyMetadata(Colors.Yellow, OnHighLightColor1Changed));

        /// <summary>
        /// Foreground for runs opened by &lt;c2&gt;, read only while parsing like HighLightColor1.
        /// </summary>
        public static readonly DependencyProperty HighLightColor2Property =
                DependencyProperty.Register("HighLightColor2",
                    typeof(Color),
                    typeof(MagicTextBlock),
                        new PropertyMetadata(Colors.Green, OnHighLightColor2Changed));

        public static readonly DependencyProperty TextAlignmentProperty =
                DependencyProperty.Register("TextAlignment",
                    typeof(TextAlignment),
                    typeof(MagicTextBlock),
                        new PropertyMetadata(TextAlignment.Left, OnTextAlignmentChanged));

        /// <summary>
        /// Font size for runs opened by &lt;b&gt; or &lt;i&gt;; the default 0 leaves those runs at
        /// the inherited size, and with no change callback it is read only while parsing.
        /// </summary>
        public static readonly DependencyProperty SubstringFontSizeProperty =
                DependencyProperty.Register("SubstringFontSize",
                    typeof(double),
                    typeof(MagicTextBlock),
                        new PropertyMetadata((double)0));

        /// <summary>
        /// Wrap makes MeasureOverride trim on height against a width-bounded measure; any other
        /// value trims on width against a single line of unbounded width.
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty =
                DependencyProperty.Register("TextWrapping",
                    typeof(TextWrapping),
                    typeof(MagicTextBlock),
                        new PropertyMetadata(TextWrapping.Wrap, OnTextWrappingChanged));

        /// <summary>
        /// Copied to the text blocks only when set locally; RemoveBulk also takes the text block's
        /// line height as a lower bound for the height of one row.
        /// </summary>
        public static readonly DependencyProperty LineHeightProperty =
                DependencyProperty.Register("LineHeight",
                    typeof(double),
                    typeof(MagicTextBlock),
                        new PropertyMetadata((double)0, OnLineHeightChanged));

        public static readonly DependencyProperty LineStackingStrategyProperty =
                DependencyProperty.Register("LineStackingStrategy",
                    typeof(LineStackingStrategy),
                    typeof(MagicTextBlock),
                        new PropertyMetadata(LineStackingStrategy.BlockLineHeight, OnLineStackingStrategyChanged));

        public static readonly DependencyProperty PopupBackgroundProperty =
            DependencyProperty.Register("PopupBackground",
                typeof(Brush),
                typeof(MagicTextBlock),
                    new PropertyMetadata(null, OnPopupBackgroundChanged));
        #endregion

        #region Dependency Property Accessors

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { ((MagicTextBlock)d).OnTextChanged(e); }
        /// <summary>
        /// Does nothing until OnApplyTemplate has found the text block; OnApplyTemplate parses the
        /// current Text itself, so an earlier change is not lost.
        /// </summary>
        protected virtual void OnTextChanged(DependencyPropertyChangedEventArgs e)
        {
            if (m_textBlock != null)
            {
                execOnTextChanged();
                InvalidateMeasure();
            }
        }
        private void execOnTextChanged()
        { ParseText(m_textBlock, Text); }

        public Style TextBlockStyle
        {
            get { return (Style)GetValue(TextBlockStyleProperty); }
            set { SetValue(TextBlockStyleProperty, value); }
        }
        private static void OnTextBlockStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { ((MagicTextBlock)d).OnTextBlockStyleChanged(e); }
        protected virtual void OnTextBlockStyleChanged(DependencyPropertyChangedEventArgs e)
        { updateTextBlocks(); }

        public Color HighLightColor1
        {
            get { return (Color)GetValue(HighLightColor1Property); }
            set { SetValue(HighLightColor1Property, value); }
        }
        private static void OnHighLightColor1Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { ((MagicTextBlock)d).OnHighLightColor1Changed(e); }
        protected virtual void OnHighLightColor1Changed(DependencyPropertyChangedEventArgs e)
        { }

        public Color HighLightColor2
        {
            get { return (Color)GetValue(HighLightColor2Property); }
            set { SetValue(HighLightColor2Property, value); }
        }
        private static void OnHighLightColor2Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { ((MagicTextBlock)d).OnHighLightColor2Changed(e); }
        protected virtual void OnHighLightColor2Changed(DependencyPropertyChangedEventArgs e)
        { }

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
        private static void OnTextAlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { ((MagicTextBlock)d).OnTextAlignmentChanged(e); }
        protected virtual void OnTextAlignmentChanged(DependencyPropertyChangedEventArgs e)
        { updateTextBlocks(); }

        public double SubstringFontSize
        {
            get { return (double)GetValue(SubstringFontSizeProperty); }
            set { SetValue(SubstringFontSizeProperty, value); }
        }

        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }
        private static void OnTextWrappingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { ((MagicTextBlock)d).OnTextWrappingChanged(e); }
        protected virtual void OnTextWrappingChanged(DependencyPropertyChangedEventArgs e)
        { updateTextBlocks(); }

        public double LineHeight
        {
            get { return (double)GetValue(LineHeightProperty); }
            set { SetValue(LineHeightProperty, value); }
        }
        private static void OnLineHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { ((MagicTextBlock)d).OnLineHeightChanged(e); }
        protected virtual void OnLineHeightChanged(DependencyPropertyChangedEventArgs e)
        { updateTextBlocks(); }

        public LineStackingStrategy LineStackingStrategy
        {
            get { return (LineStackingStrategy)GetValue(LineStackingStrategyProperty); }
            set { SetValue(LineStackingStrategyProperty, value); }
        }
        private static void OnLineStackingStrategyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { ((MagicTextBlock)d).OnLineStackingStrategyChanged(e); }
        protected virtual void OnLineStackingStrategyChanged(DependencyPropertyChangedEventArgs e)
        { updateTextBlocks(); }

        public Brush PopupBackground
        {
            get { return (Brush)GetValue(PopupBackgroundProperty); }
            set { SetValue(PopupBackgroundProperty, value); }
        }
        private static void OnPopupBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { ((MagicTextBlock)d).OnPopupBackgroundChanged(e); }
        protected virtual void OnPopupBackgroundChanged(DependencyPropertyChangedEventArgs e)
        { }
        #endregion

        #region Parsing and trimming

        /// <summary>
        /// Appended when the text is trimmed and stripped again by MinusMinusText before each
        /// further cut; the constructor sets it to the ellipsis character, and it must not be null
        /// while measuring.
        /// </summary>
        public string Ellipsis { get; set; }

        public bool IsShowFullContentOnMouseOverEnabled { get; set; }

        /// <summary>
        /// Set by every MeasureOverride to whether the text had to be shortened; ShowPopup does
        /// nothing while it is false.
        /// </summary>
        public bool IsTextTrimmed { get; set; }

        /// <summary>
        /// Reads the displayed block's Text, which reflects any trimming; null before the template
        /// is applied.
        /// </summary>
        public string DisplayedText
        {
            get
            {
                if (m_textBlock == null)
                {
                    return null;
                }

                return m_textBlock.Text;
            }
        }

        /// <summary>
        /// Fills the supplied textblock with runs formatted from the markup tags in the string.
        /// </summary>
        private string ParseText(TextBlock textBlock, string unparsed)
        {
            if (textBlock == null)
            {
                return null;
            }
            // Setting Text to empty clears the block's existing runs, so a reparse never appends
            // to stale content.
            textBlock.Text = string.Empty;
            if (unparsed == null)
            {
                return null;
            }
            //return value
            string XAML = "";
            //temporary run to be appended to textblock
            Run TempRun = new Run();
            TempRun.Text = string.Empty;

            //while there is unparsed code
            while (unparsed.Length > 0)
            {
                //find the next tag and set it to strTag.
                string strTag = FindNextTagInString(unparsed);

                // Each pass splits off the text before the next tag. Example: "Hi <b>there</b>!"
                // gives a plain run "Hi ", a bold run "there" and a plain run "!". Formatting does
                // not nest: every recognised tag, opening or closing, starts a fresh run carrying
                // only that tag's own formatting.
                switch (strTag)
                {
                    case "<b>":
                        ConsumeTag(textBlock, ref unparsed, ref TempRun, strTag);
                        TempRun.FontWeight = FontWeights.Bold;
                        if (SubstringFontSize == 0)
                        {
                            break;
                        }
                        TempRun.FontSize = SubstringFontSize;
                        break;

                    case "<i>":
                        ConsumeTag(textBlock, ref unparsed, ref TempRun, strTag);
                        TempRun.FontStyle = FontStyles.Italic;
                        if (SubstringFontSize == 0)
                        {
                            break;
                        }
                        TempRun.FontSize = SubstringFontSize;
                        break;

                    //Highlight color 1
                    case "<c>":
                    // <c> is handled exactly like <c1>.
                    case "<c1>":
                        ConsumeTag(textBlock, ref unparsed, ref TempRun, strTag);
                        TempRun.Foreground = new SolidColorBrush(HighLightColor1);
                        break;

                    //Highlight color 2
                    case "<c2>":
                        ConsumeTag(textBlock, ref unparsed, ref TempRun, strTag);
                        TempRun.Foreground = new SolidColorBrush(HighLightColor2);
                        break;

                    //Highlight bold
                    case "<bc>":
                        ConsumeTag(textBlock, ref unparsed, ref TempRun, strTag);
                        TempRun.FontWeight = FontWeights.Bold;
                        TempRun.Foreground = new SolidColorBrush(HighLightColor1);
                        break;

                    // The newline goes at the start of the fresh run after the tag, so following
                    // text begins on the next line; </br> only starts another plain run.
                    case "<br>":
                        ConsumeTag(textBlock, ref unparsed, ref TempRun, strTag);
                        TempRun.Text += System.Environment.NewLine;
                        break;

                    //CLOSING TAGS
                    case "</b>":
                    case "</i>":
                    case "</c>":
                    case "</c1>":
                    case "</c2>":
                    case "</bc>":
                    case "</br>":
                        // A closing tag just ends the current run; the next run has default
                        // formatting whichever tag closed.
                        ConsumeTag(textBlock, ref unparsed, ref TempRun, strTag);
                        break;

                    //End of String
                    case null:

                        // No complete tag remains, which includes a '<' with no later '>', so the
                        // rest is literal text and the loop ends.
                        TempRun.Text += unparsed;
                        textBlock.Inlines.Add(TempRun);
                        unparsed = "";
                        break;

                    //Run of Text
                    default:
                        // An unrecognised tag stays as literal text: for "a<x>b" the run gets
                        // "a<x>", the loop continues on "b", and the result is one run "a<x>b".
                        TempRun.Text += unparsed.Substring(0, unparsed.IndexOf(strTag) + strTag.Length);
                        unparsed = unparsed.Substring(unparsed.IndexOf(strTag) + strTag.Length);
                        break;
                } //End Switch
                XAML += TempRun.Text;
            }
            // Adds the last run when the loop ended after a tag step rather than in the null case;
            // for "x<br>" the pending newline run is added here, while an empty trailing run is
            // skipped.
            if (TempRun.Text.Length > 0 && !textBlock.Inlines.Contains(TempRun))
            {
                textBlock.Inlines.Add(TempRun);
            }
            return XAML;
        }


        /// <summary>
        /// Called when a tag has been found, will add on the text since the last tag and sets the new formatting.
        /// </summary>
        /// <param name="txt">TextBlock</param>
        /// <param name="unparsed">The string that has not been parsed.</param>
        /// <param name="aRun">Run to be configured.</param>
        /// <param name="tag">tag to consume.</param>
        private void ConsumeTag(TextBlock txt, ref string unparsed, ref Run aRun, string tag)
        {
            // IndexOf finds the same tag FindNextTagInString returned, because that tag starts at
            // the first '<' in the string; the finished run is added even when empty, and the
            // caller gets a new Run through the ref parameter to format.
            aRun.Text += unparsed.Substring(0, unparsed.IndexOf(tag));
            txt.Inlines.Add(aRun);
            aRun = new Run();
            unparsed = unparsed.Substring(unparsed.IndexOf(tag) + tag.Length);
        }

        /// <summary>
        /// Finds the next markup tag in a supplied string.
        /// </summary>
        private string FindNextTagInString(string theString)
        {
            // The tag runs from the first '<' to the first '>' after it, so "a < b <i>" yields "<
            // b <i>", which matches no case and is kept as text.
            int iStart = theString.IndexOf('<');
            if (iStart == -1)
            {
                return null;
            }

            int iEnd = theString.IndexOf('>', iStart);
            if (iEnd == -1)
            {
                return null;
            }

            return theString.Substring(iStart, iEnd - iStart + 1);
        }

        private void updateTextBlocks()
        {
            // Under Wrap the measuring block is m_textBlock itself, so it needs separate treatment
            // only for other wrapping values, where it can be a distinct detached block.
            if (TextWrapping == TextWrapping.NoWrap)
            {
                applyTextBlockProperties(m_measureTextBlock);
            }
            if (m_textBlock != null)
            {
                applyTextBlockProperties(m_textBlock);
                applyTextBlockProperties(m_popupTextBlock);
                // Measured sizes depend on every copied setting, so layout must run again to redo
                // the trimming.
                InvalidateMeasure();
            }
        }

        /// <summary>
        /// Copies the style, alignment, line and font settings onto the text block.
        /// </summary>
        private void applyTextBlockProperties(TextBlock txt)
        {
            if (txt == null)
            {
                return;
            }

            if (TextBlockStyle != null)
            {
                txt.Style = TextBlockStyle;
            }
            // Each property is copied only when ReadLocalValue yields a value of its type, that is
            // when it is set locally on this control; otherwise the text block keeps what its own
            // style or defaults give.
            if (ReadLocalValue(TextAlignmentProperty) is TextAlignment)
            {
                txt.TextAlignment = TextAlignment;
            }
            if (ReadLocalValue(LineHeightProperty) is double)
            {
                txt.LineHeight = LineHeight;
            }
            if (ReadLocalValue(LineStackingStrategyProperty) is LineStackingStrategy)
            {
                txt.LineStackingStrategy = LineStackingStrategy;
            }
            if (ReadLocalValue(FontFamilyProperty) is FontFamily)
            {
                txt.FontFamily = FontFamily;
            }
            if (ReadLocalValue(FontSizeProperty) is double)
            {
                txt.FontSize = FontSize;
            }
            if (ReadLocalValue(FontStretchProperty) is FontStretch)
            {
                txt.FontStretch = FontStretch;
            }
            if (ReadLocalValue(FontStyleProperty) is FontStyle)
            {
                txt.FontStyle = FontStyle;
            }
            if (ReadLocalValue(FontWeightProperty) is FontWeight)
            {
                txt.FontWeight = FontWeight;
            }
            if (ReadLocalValue(TextWrappingProperty) is TextWrapping)
            {
                txt.TextWrapping = TextWrapping;
            }
        }

        protected virtual string MinusMinusText(string text)
        {
            // Strips a trailing Ellipsis if present and then one more character, so the caller can
            // re-append the ellipsis one character earlier. Example: "Hello…" becomes "Hello" and
            // then "Hell"; "a" becomes empty, which the caller treats as a run to drop.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            int index = text.Length - Ellipsis.Length;
            if (index >= 0 && text.Substring(index) == Ellipsis)
            {
                text = text.Remove(index);
            }
            return text.Substring(0, text.Length - 1);
        }

        // remove big chunks
        /// <summary>
        /// This simply removes enough of the text that we can say is too much.
        /// We fine tune afterward in the later portion of Measure override
        /// </summary>
        protected virtual void RemoveBulk(TextBlock txt, Size textSize, Size availableSize, bool wrapping)
        {
            int numCharsToRemove;

            // The "M" is measured in a detached TextBlock given this control's settings, and the
            // result is kept for every later call and instance.
            if (m_cachedCharSize.Width == 0)
            {
                TextBlock charTxt = new TextBlock() { Text = "M" };
                applyTextBlockProperties(charTxt);
                m_cachedCharSize = new Size(charTxt.ActualWidth, charTxt.ActualHeight);
            }
            // At this point the count is how many characters fit: columns times rows under Wrap, a
            // row being the taller of the "M" height and the line height, or just columns
            // otherwise. Example: 100 wide and 40 high with an "M" of 10 by 20 and line height 0
            // gives 10 * 2 = 20, and the padding of 1.2 makes 24.
            if (wrapping)
            {
                double characterHeight = m_cachedCharSize.Height > txt.LineHeight ? m_cachedCharSize.Height : txt.LineHeight;
                numCharsToRemove = (int)((availableSize.Width / m_cachedCharSize.Width) * (availableSize.Height / characterHeight));
            }
            else
            {
                numCharsToRemove = (int)(availableSize.Width / m_cachedCharSize.Width);
            }
            numCharsToRemove = (int)(numCharsToRemove * m_removeBulkPaddingPercentage);
            if (wrapping)
            {
                // Each '\n' ends a row early, so a full row of characters is added per break found
                // in the kept prefix; the count is capped at the text length first so Remove stays
                // in range.
                int numLineBreaks = 0;
                if (numCharsToRemove > txt.Text.Length)
                {
                    numCharsToRemove = txt.Text.Length;
                }
                string t = numCharsToRemove > 0 ? txt.Text.Remove(numCharsToRemove - 1) : string.Empty;
                for (int i = 0; i < t.Length; i++)
                {
                    if (t[i] == '\n')
                    {
                        numLineBreaks++;
                    }
                }
                numCharsToRemove += (int)((availableSize.Width / m_cachedCharSize.Width) * numLineBreaks);
            }
            // Turned into the number to drop from the end: keeping 24 of 60 characters drops 36.
            numCharsToRemove = txt.Text.Length - numCharsToRemove;

            if (numCharsToRemove < 1)
            {
                return; //Do nothing if it can't remove anything. (Prevents index out of bounds.)
            }

            if (txt.Inlines.Count == 0)
            {
                return;
            }

            // Drops whole trailing runs while the remaining count covers them, then shortens the
            // last surviving run from its end; every inline is treated as a Run, as ParseText
            // produces.
            Run theRun = txt.Inlines[txt.Inlines.Count - 1] as Run;
            while (numCharsToRemove > 0 && theRun.Text.Length <= numCharsToRemove)
            {
                numCharsToRemove -= theRun.Text.Length;
                txt.Inlines.RemoveAt(txt.Inlines.Count - 1);
                if (txt.Inlines.Count == 0)
                {
                    return;
                }
                theRun = txt.Inlines[txt.Inlines.Count - 1] as Run;
            }
            if (numCharsToRemove > 0)
            {
                theRun.Text = theRun.Text.Remove(theRun.Text.Length - numCharsToRemove);
            }
        }

        private void cloneTextBlockRuns(TextBlock source, TextBlock target)
        {
            // Builds new Run objects with the same text and character formatting instead of moving
            // the originals out of the measuring block; any inline that is not a Run makes the
            // cast throw.
            target.Inlines.Clear();
            foreach (Inline s in source.Inlines)
            {
                Run r = (Run)s;
                target.Inlines.Add(new Run()
                {
                    Text = r.Text,
                    TextDecorations = r.TextDecorations,
                    FontSize = r.FontSize,
                    FontStretch = r.FontStretch,
                    FontStyle = r.FontStyle,
                    FontWeight = r.FontWeight,
                    Foreground = r.Foreground
                });
            }
        }
        #endregion

        #region Constructors

        public MagicTextBlock()
        {
            // DefaultStyleKey makes the control use its default template, where OnApplyTemplate
            // finds the named parts; popups on mouse over start enabled, and a detached measuring
            // block exists so updateTextBlocks can style it before the first measure.
            DefaultStyleKey = typeof(MagicTextBlock);
            Ellipsis = "\u2026";
            IsShowFullContentOnMouseOverEnabled = true;
            m_measureTextBlock = new TextBlock();
        }

        #endregion

        #region Popup and measuring
        /// <summary>
        /// Size of the full, untrimmed text from the start of the latest MeasureOverride; ShowPopup
        /// sizes the popup content to it.
        /// </summary>
        public Size FullDesiredSize { get; protected set; }
        /// <summary>
        /// This simply shows the popup when we enter the MouseOver state
        /// </summary>
        public void ShowPopup()
        {
            // Opens only for trimmed text and only once; an already open popup is left alone.
            if (m_popup == null || !IsTextTrimmed || m_popup.IsOpen)
            {
                return;
            }
            (m_popup.Child as FrameworkElement).Width = FullDesiredSize.Width;
            (m_popup.Child as FrameworkElement).Height = FullDesiredSize.Height;
            ParseText(m_popupTextBlock, Text);
            // The displayed text is made transparent rather than removed, so its layout slot stays
            // while the popup shows the full text.
            m_textBlock.Opacity = 0;
            m_popup.IsOpen = true;
            // Removing before adding keeps the handler attached at most once however often
            // ShowPopup runs.
            Application.Current.RootVisual.MouseMove -= RootVisual_MouseMove;
            Application.Current.RootVisual.MouseMove += RootVisual_MouseMove;
        }

        /// <summary>
        /// Closes the popup once the pointer, taken relative to this control, leaves the rectangle
        /// built from the popup's offsets and actual size; with no OnMouseLeave override, this
        /// handler is what hides the popup after the pointer moves away.
        /// </summary>
        private void RootVisual_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_popup == null || !m_popup.IsOpen)
            {
                return;
            }
            Rect r = new Rect(m_popup.HorizontalOffset, m_popup.VerticalOffset, m_popup.ActualWidth, m_popup.ActualHeight);
            if (!r.Contains(e.GetPosition(this)))
            {
                HidePopup();
            }
        }

        /// <summary>
        /// This simply hides the popup when we leave the MouseOver state
        /// </summary>
        public void HidePopup()
        {
            if (m_popup == null || !m_popup.IsOpen)
            {
                return;
            }
            // Undoes ShowPopup: detach the handler, close, show the trimmed text again and empty
            // the popup block.
            Application.Current.RootVisual.MouseMove -= RootVisual_MouseMove;
            m_popup.IsOpen = false;
            m_textBlock.Opacity = 1;
            m_popupTextBlock.Text = "";
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            if (IsShowFullContentOnMouseOverEnabled)
            {
                // ShowPopup makes its own checks, so entering an untrimmed control shows nothing.
                ShowPopup();
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            HidePopup();
            // A click closes the popup but is marked unhandled again so it keeps routing to parent
            // elements.
            e.Handled = false;
        }

        /// <summary>
        /// Measures the text block when wrapping; otherwise uses its actual size.
        /// </summary>
        private Size getDesiredSize(TextBlock txt, Size unboundSize)
        {
            // Any value other than Wrap reads ActualWidth and ActualHeight without measuring,
            // matching how MeasureOverride tests that case.
            if (TextWrapping == TextWrapping.Wrap)
            {
                txt.Measure(unboundSize);
                return txt.DesiredSize;
            }
            else
            {
                return new Size(txt.ActualWidth, txt.ActualHeight);
            }
        }
        protected override Size MeasureOverride(Size availableSize)
        {
            // Under Wrap the width is bounded and height may grow; otherwise the height is bounded
            // and width may grow, and trimming targets the unbounded dimension.
            bool wrapping = TextWrapping == TextWrapping.Wrap;
            Size unboundSize;
            if (wrapping)
            {
                unboundSize = new Size(availableSize.Width, double.PositiveInfinity);
                // Trimming happens directly on the displayed block here, so nothing is copied
                // after the loop.
                m_measureTextBlock = m_textBlock;
            }
            else
            {
                unboundSize = new Size(double.PositiveInfinity, availableSize.Height);
                // A fresh block for each measure keeps trimming off the displayed block until the
                // result is copied over after the loop.
                m_measureTextBlock = new TextBlock();
                applyTextBlockProperties(m_measureTextBlock);
            }

            // Starts from the full text every time, so a larger availableSize can show more text
            // again.
            ParseText(m_measureTextBlock, Text);

            FullDesiredSize = getDesiredSize(m_measureTextBlock, unboundSize);

            // Removing a 'heavy' amount of text first, instead of just removing the last char,
            // reduces delays on the whole application.
            bool isTrimmed = false;
            bool removedBulk = false;
            int numCharRemovedNotBig = 0;
            // Loops while the text is too tall under Wrap, or too wide otherwise.
            while (wrapping ? (m_measureTextBlock.DesiredSize.Height > availableSize.Height) : (m_measureTextBlock.ActualWidth > availableSize.Width))
            {
                isTrimmed = true;
                if (m_measureTextBlock.Inlines.Count == 0)
                {
                    break;
                }

                Run run = m_measureTextBlock.Inlines[m_measureTextBlock.Inlines.Count - 1] as Run;

                // The first pass, and each pass after a retry, cuts an estimated chunk through
                // RemoveBulk before any single-character trimming.
                if (!removedBulk)
                {
                    int charactersRemoved = m_measureTextBlock.Text.Length;
                    RemoveBulk(m_measureTextBlock, FullDesiredSize, availableSize, wrapping);
                    charactersRemoved -= m_measureTextBlock.Text.Length;
                    removedBulk = true;

                    if ((charactersRemoved > 0) && wrapping)
                    {
                        m_measureTextBlock.Measure(unboundSize);
                    }
                }

                // If the chunk was too big and the text now fits, the padding grows by 0.05 and
                // the full text is parsed again so the next pass keeps more. Example: an estimate
                // of 20 at padding 1.2 keeps 24; if that fits, the retry at 1.25 keeps 25.
                if (wrapping ? (m_measureTextBlock.DesiredSize.Height <= availableSize.Height) : (m_measureTextBlock.ActualWidth <= availableSize.Width))
                {
                    m_removeBulkPaddingPercentage += 0.05;
                    removedBulk = false;
                    ParseText(m_measureTextBlock, Text);
                    if (wrapping)
                    {
                        m_measureTextBlock.Measure(unboundSize);
                    }
                    continue;
                }
                // Each further pass removes the old ellipsis and one more character from the run
                // taken at the start of the pass, then re-adds the ellipsis, so "Hello…" becomes
                // "Hell…"; runs left empty are removed and the ellipsis moves onto the run before
                // them.
                run.Text = MinusMinusText(run.Text);
                numCharRemovedNotBig++;

                while (string.IsNullOrEmpty(run.Text))
                {
                    m_measureTextBlock.Inlines.Remove(run);
                    if (m_measureTextBlock.Inlines.Count == 0)
                    {
                        break;
                    }
                    run = m_measureTextBlock.Inlines[m_measureTextBlock.Inlines.Count - 1] as Run;
                }
                run.Text += Ellipsis;
                if (wrapping)
                {
                    m_measureTextBlock.Measure(unboundSize);
                }
            }
            if (!wrapping)
            {
                // Copies the trimmed runs from the detached measuring block to the displayed one.
                cloneTextBlockRuns(m_measureTextBlock, m_textBlock);
            }
            IsTextTrimmed = isTrimmed;

            // The base class measures the template content, so the desired size comes from the
            // text as already trimmed.
            return base.MeasureOverride(availableSize);
        }
        #endregion


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each part is looked up by name; a missing part, or one of another type, leaves its
            // field null.
            m_textBlock = GetTemplateChild("PART_TextBlock") as TextBlock;
            m_popup = GetTemplateChild("PART_Popup") as Popup;
            m_popupTextBlock = GetTemplateChild("PART_FullContent_TextBlock") as TextBlock;

            // Settings are applied before parsing so the first runs use the copied style and
            // fonts; Text set before this point is parsed here.
            updateTextBlocks();
            execOnTextChanged();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            //Check if key is the host's keyboard shortcut for ShowAddressBarShortcut. If so, launch the host address bar.
            KeyDownHelper.LaunchHostAppAddressBar(e.Key);

            base.OnKeyDown(e);
        }
    }
}
