using System.Windows;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.DragDropInputsListBox
{
    /// <summary>
    /// Animates a Thickness property (the drag and drop list's spacers open and close a gap by
    /// animating an item's Margin), which Silverlight has no animation type for: the timeline
    /// runs a progress value from 0 to 1 and each step sets the thickness that far between
    /// from and to.
    /// </summary>
    public static class ThicknessAnimation
    {
        public static Timeline Create(FrameworkElement element, DependencyProperty property, Duration duration, Thickness from, Thickness to)
        {
            ThicknessAnimationProgress progress = new ThicknessAnimationProgress(element, property, from, to);
            DoubleAnimation animation = new DoubleAnimation { From = 0.0, To = 1.0, Duration = duration };
            Storyboard.SetTarget(animation, progress);
            Storyboard.SetTargetProperty(animation, new PropertyPath("Progress"));
            return animation;
        }

        private class ThicknessAnimationProgress : DependencyObject
        {
            public static readonly DependencyProperty ProgressProperty =
                DependencyProperty.Register("Progress", typeof(double), typeof(ThicknessAnimationProgress), new PropertyMetadata(0.0, OnProgressChanged));

            private readonly FrameworkElement m_Element;
            private readonly DependencyProperty m_Property;
            private readonly Thickness m_From;
            private readonly Thickness m_To;

            public ThicknessAnimationProgress(FrameworkElement element, DependencyProperty property, Thickness from, Thickness to)
            {
                m_Element = element;
                m_Property = property;
                m_From = from;
                m_To = to;
            }

            private static void OnProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                ThicknessAnimationProgress self = (ThicknessAnimationProgress)d;
                double p = (double)e.NewValue;
                self.m_Element.SetValue(self.m_Property, new Thickness(
                    self.m_From.Left + (self.m_To.Left - self.m_From.Left) * p,
                    self.m_From.Top + (self.m_To.Top - self.m_From.Top) * p,
                    self.m_From.Right + (self.m_To.Right - self.m_From.Right) * p,
                    self.m_From.Bottom + (self.m_To.Bottom - self.m_From.Bottom) * p));
            }
        }
    }
}
