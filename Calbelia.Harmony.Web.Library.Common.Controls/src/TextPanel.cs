/*
 * Provides an attached property that sets HorizontalAlignment on text elements only while they are
 * about one line tall. Setting it on a Panel or TextBlock hooks that element's SizeChanged event.
 * Each resize then checks either the element itself or each text child of the panel, using the
 * value stored on the element that raised the event. The one-line height is measured from a
 * scratch TextBlock holding "M" that copies the font and line settings of the element being
 * checked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Calbelia.Harmony.Web.Library.Core.Controls;

namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    public static class TextPanel
    {
        /// <summary>
        /// Stretch is the default, so assigning Stretch raises no change callback and attaches no
        /// SizeChanged handler.
        /// </summary>
        public static readonly DependencyProperty HorizontalAlignmentProperty = DependencyProperty.RegisterAttached("HorizontalAlignment",
            typeof(System.Windows.HorizontalAlignment),
            typeof(Calbelia.Harmony.Web.Library.Common.Controls.TextPanel),
            new PropertyMetadata(HorizontalAlignment.Stretch, OnHorizontalAlignmentPropertyChanged));

        private static void OnHorizontalAlignmentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = d as FrameworkElement;
            if (target == null || !(target is Panel || target is TextBlock))
                throw new ArgumentException("Web.Library.Common.Controls.TextPanel.HorizontalAlignment attached property can only be applied to panels, TextBlocks and MagicTextBlocks.");

            // Removing the handler before adding it keeps repeated assignments from stacking
            // several handlers on the same element.
            target.SizeChanged -= new SizeChangedEventHandler(target_SizeChanged);
            if (e.NewValue == null)
                return;
            target.SizeChanged += new SizeChangedEventHandler(target_SizeChanged);
        }

        private static void target_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Children of a panel receive the panel's alignment, not any value attached to the
            // child itself.
            if (sender is Panel)
                alignTextPanelChildren(sender as Panel, GetHorizontalAlignment(sender as Panel));
            else if(isTextBlock(sender))
                setTextBlock(sender as FrameworkElement, GetHorizontalAlignment(sender as FrameworkElement));
        }

        private static bool isTextBlock(object el)
        {
            return ( el != null && (el is TextBlock || el is MagicTextBlock));
        }

        private static void alignTextPanelChildren(Panel target, HorizontalAlignment alignment)
        {
            if (target == null)
                return;

            // Children that are neither TextBlock nor MagicTextBlock are passed through and
            // skipped by setTextBlock.
            foreach (UIElement child in target.Children)
                setTextBlock(child as FrameworkElement, alignment);
        }

        private static void setTextBlock(FrameworkElement el, HorizontalAlignment alignment)
        {
            if (!isTextBlock(el))
                return;

            // The scratch block is never added to the visual tree; only its ActualHeight after the
            // properties are copied is used.
            var defaultTextBlock = new TextBlock { Text = "M" };
            if (el is TextBlock)
                applyTextBlockProperties(el as TextBlock, defaultTextBlock);
            else
                applyMagicTextBlockProperties(el as MagicTextBlock, defaultTextBlock);

            // For example, a measured height of 16 gives a threshold of 20, so an element 18 high
            // takes the alignment and one 40 high keeps its own. A measured height of 3 or less
            // falls back to 15.
            var minHeight = defaultTextBlock.ActualHeight > 3 ? defaultTextBlock.ActualHeight + 4 : 15;
            if (el.RenderSize.Height < minHeight)
                el.HorizontalAlignment = alignment;
        }

        public static void SetHorizontalAlignment(DependencyObject d, HorizontalAlignment value)
        {
            if (d == null)
                return;

            d.SetValue(HorizontalAlignmentProperty, value);
        }
        public static HorizontalAlignment GetHorizontalAlignment(DependencyObject d)
        {
            return (HorizontalAlignment)d.GetValue(HorizontalAlignmentProperty);
        }

        private static void applyTextBlockProperties(TextBlock source, TextBlock target)
        {
            if (target == null || source == null)
                return;

            target.TextAlignment = source.TextAlignment;
            // ReadLocalValue returns a non-double when LineHeight was never set locally, so only
            // an explicit line height is copied.
            if (source.ReadLocalValue(TextBlock.LineHeightProperty) is double) target.LineHeight = source.LineHeight;

            target.LineStackingStrategy = source.LineStackingStrategy;
            target.FontFamily = source.FontFamily;
            target.FontSize = source.FontSize;
            target.FontStretch = source.FontStretch;
            target.FontStyle = source.FontStyle;
            target.FontWeight = source.FontWeight;
        }

        private static void applyMagicTextBlockProperties(MagicTextBlock source, TextBlock target)
        {
            if (target == null || source == null)
                return;

            target.TextAlignment = source.TextAlignment;
            if (source.ReadLocalValue(MagicTextBlock.LineHeightProperty) is double) target.LineHeight = source.LineHeight;
            
            target.LineStackingStrategy = source.LineStackingStrategy;
            target.FontFamily = source.FontFamily;
            target.FontSize = source.FontSize;
            target.FontStretch = source.FontStretch;
            target.FontStyle = source.FontStyle;
            target.FontWeight = source.FontWeight;
        }
    }
}
