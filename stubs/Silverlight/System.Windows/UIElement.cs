// Stand-in for Silverlight's System.Windows.UIElement: visibility, opacity, transform; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace System.Windows
{
    public partial class UIElement : DependencyObject
    {
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(UIElement), new PropertyMetadata(Visibility.Visible, (d, e) =>
            {
                if ((Visibility)e.NewValue == Visibility.Visible && d is Controls.Control)
                    ((Controls.Control)d).OnShown();
            }));

        public static readonly DependencyProperty OpacityProperty =
            DependencyProperty.Register("Opacity", typeof(double), typeof(UIElement), new PropertyMetadata(1.0));

        public static readonly DependencyProperty IsHitTestVisibleProperty =
            DependencyProperty.Register("IsHitTestVisible", typeof(bool), typeof(UIElement), new PropertyMetadata(true));

        public static readonly DependencyProperty RenderTransformProperty =
            DependencyProperty.Register("RenderTransform", typeof(Transform), typeof(UIElement), null);

        public static readonly DependencyProperty RenderTransformOriginProperty =
            DependencyProperty.Register("RenderTransformOrigin", typeof(Point), typeof(UIElement), null);

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        public double Opacity
        {
            get { return (double)GetValue(OpacityProperty); }
            set { SetValue(OpacityProperty, value); }
        }

        public bool IsHitTestVisible
        {
            get { return (bool)GetValue(IsHitTestVisibleProperty); }
            set { SetValue(IsHitTestVisibleProperty, value); }
        }

        public Transform RenderTransform
        {
            get { return (Transform)GetValue(RenderTransformProperty); }
            set { SetValue(RenderTransformProperty, value); }
        }

        public Point RenderTransformOrigin
        {
            get { return (Point)GetValue(RenderTransformOriginProperty); }
            set { SetValue(RenderTransformOriginProperty, value); }
        }

        /// <summary>The element this one is a child of in the plain tree (panel, content, border...).</summary>
        internal DependencyObject TreeParent;

        /// <summary>The children of this element in the plain tree; containers override.</summary>
        internal virtual IEnumerable<DependencyObject> TreeChildren { get { yield break; } }

        internal override DependencyObject InheritanceParent { get { return TreeParent; } }

        internal override IEnumerable<DependencyObject> InheritanceChildren { get { return TreeChildren; } }

        public static readonly DependencyProperty AllowDropProperty =
            DependencyProperty.Register("AllowDrop", typeof(bool), typeof(UIElement), null);

        public bool AllowDrop
        {
            get { return (bool)GetValue(AllowDropProperty); }
            set { SetValue(AllowDropProperty, value); }
        }

        /// <summary>The size the last Measure asked for; nothing is drawn, so it comes from set sizes only.</summary>
        public Size DesiredSize { get; private set; }

        /// <summary>The size the last Arrange gave.</summary>
        public Size RenderSize { get; private set; }

        internal bool Arranged;

        public void Measure(Size availableSize)
        {
            DesiredSize = MeasureCore(availableSize);
        }

        public void Arrange(Rect finalRect)
        {
            RenderSize = ArrangeCore(new Size(finalRect.Width, finalRect.Height));
            Arranged = true;
        }

        internal virtual Size MeasureCore(Size availableSize)
        {
            return new Size();
        }

        internal virtual Size ArrangeCore(Size finalSize)
        {
            return finalSize;
        }

        /// <summary>Nothing is laid out: every element stands at the same place.</summary>
        public GeneralTransform TransformToVisual(UIElement visual)
        {
            // The visual argument is ignored and the result is always an empty translation, where
            // Silverlight gives the offset between the two elements.
            return new TranslateTransform();
        }

        /// <summary>Measures and arranges this element at its desired size.</summary>
        public void UpdateLayout()
        {
            Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Arrange(new Rect(0, 0, DesiredSize.Width, DesiredSize.Height));
        }

        /// <summary>
        /// This and InvalidateArrange have empty bodies, so nothing is marked out of date and no
        /// later layout pass runs, unlike Silverlight, which queues a new Measure or Arrange.
        /// </summary>
        public void InvalidateMeasure()
        {
        }

        public void InvalidateArrange()
        {
        }
    }
}
