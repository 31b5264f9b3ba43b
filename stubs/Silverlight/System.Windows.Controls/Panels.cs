// Stand-in for Silverlight's Panel, Grid, StackPanel, Canvas and Border: children held as tree children.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public enum Orientation { Vertical = 0, Horizontal = 1 }

    /// <summary>A collection whose items become tree children of its owner.</summary>
    public partial class PresentationFrameworkCollection<T> : Collection<T>
    {
        internal FrameworkElement Owner;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (Owner != null)
                Owner.AddLogicalChild(item);
        }

        protected override void SetItem(int index, T item)
        {
            if (Owner != null)
                Owner.RemoveLogicalChild(this[index]);
            base.SetItem(index, item);
            if (Owner != null)
                Owner.AddLogicalChild(item);
        }

        protected override void RemoveItem(int index)
        {
            T old = this[index];
            base.RemoveItem(index);
            if (Owner != null)
                Owner.RemoveLogicalChild(old);
        }

        protected override void ClearItems()
        {
            var old = new List<T>(this);
            base.ClearItems();
            if (Owner != null)
                foreach (T item in old)
                    Owner.RemoveLogicalChild(item);
        }
    }

    public sealed partial class UIElementCollection : PresentationFrameworkCollection<UIElement>
    {
    }

    public abstract partial class Panel : FrameworkElement
    {
        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.Register("Background", typeof(Brush), typeof(Panel), null);

        readonly UIElementCollection children = new UIElementCollection();

        protected Panel()
        {
            children.Owner = this;
        }

        public UIElementCollection Children { get { return children; } }

        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        internal override IEnumerable<DependencyObject> TreeChildren { get { return children; } }
    }

    public partial class StackPanel : Panel
    {
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(StackPanel), new PropertyMetadata(Orientation.Vertical));

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
    }

    public partial class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty =
            DependencyProperty.RegisterAttached("Left", typeof(double), typeof(Canvas), new PropertyMetadata(0.0));

        public static readonly DependencyProperty TopProperty =
            DependencyProperty.RegisterAttached("Top", typeof(double), typeof(Canvas), new PropertyMetadata(0.0));

        public static readonly DependencyProperty ZIndexProperty =
            DependencyProperty.RegisterAttached("ZIndex", typeof(int), typeof(Canvas), new PropertyMetadata(0));

        public static double GetLeft(UIElement element) { return (double)element.GetValue(LeftProperty); }
        public static void SetLeft(UIElement element, double length) { element.SetValue(LeftProperty, length); }
        public static double GetTop(UIElement element) { return (double)element.GetValue(TopProperty); }
        public static void SetTop(UIElement element, double length) { element.SetValue(TopProperty, length); }
        public static int GetZIndex(UIElement element) { return (int)element.GetValue(ZIndexProperty); }
        public static void SetZIndex(UIElement element, int value) { element.SetValue(ZIndexProperty, value); }
    }

    public partial class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty =
            DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));

        public static readonly DependencyProperty ColumnProperty =
            DependencyProperty.RegisterAttached("Column", typeof(int), typeof(Grid), new PropertyMetadata(0));

        public static readonly DependencyProperty RowSpanProperty =
            DependencyProperty.RegisterAttached("RowSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));

        public static readonly DependencyProperty ColumnSpanProperty =
            DependencyProperty.RegisterAttached("ColumnSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));

        /// <summary>
        /// The row and column definitions are only kept, and nothing is laid out, so Row, Column
        /// and the spans move no child, while Silverlight's Grid places each child in its cells.
        /// </summary>
        readonly RowDefinitionCollection rows = new RowDefinitionCollection();
        readonly ColumnDefinitionCollection columns = new ColumnDefinitionCollection();

        public RowDefinitionCollection RowDefinitions { get { return rows; } }
        public ColumnDefinitionCollection ColumnDefinitions { get { return columns; } }

        public static int GetRow(FrameworkElement element) { return (int)element.GetValue(RowProperty); }
        public static void SetRow(FrameworkElement element, int value) { element.SetValue(RowProperty, value); }
        public static int GetColumn(FrameworkElement element) { return (int)element.GetValue(ColumnProperty); }
        public static void SetColumn(FrameworkElement element, int value) { element.SetValue(ColumnProperty, value); }
        public static int GetRowSpan(FrameworkElement element) { return (int)element.GetValue(RowSpanProperty); }
        public static void SetRowSpan(FrameworkElement element, int value) { element.SetValue(RowSpanProperty, value); }
        public static int GetColumnSpan(FrameworkElement element) { return (int)element.GetValue(ColumnSpanProperty); }
        public static void SetColumnSpan(FrameworkElement element, int value) { element.SetValue(ColumnSpanProperty, value); }
    }

    public sealed partial class RowDefinition : DependencyObject
    {
        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(GridLength), typeof(RowDefinition), new PropertyMetadata(new GridLength(1.0, GridUnitType.Star)));

        public GridLength Height
        {
            get { return (GridLength)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }
    }

    public sealed partial class ColumnDefinition : DependencyObject
    {
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(GridLength), typeof(ColumnDefinition), new PropertyMetadata(new GridLength(1.0, GridUnitType.Star)));

        public GridLength Width
        {
            get { return (GridLength)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }
    }

    public sealed partial class RowDefinitionCollection : PresentationFrameworkCollection<RowDefinition>
    {
    }

    public sealed partial class ColumnDefinitionCollection : PresentationFrameworkCollection<ColumnDefinition>
    {
    }

    public sealed partial class Border : FrameworkElement
    {
        public static readonly DependencyProperty ChildProperty =
            DependencyProperty.Register("Child", typeof(UIElement), typeof(Border), new PropertyMetadata(null, OnChildChanged));

        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.Register("Background", typeof(Brush), typeof(Border), null);

        public static readonly DependencyProperty BorderBrushProperty =
            DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(Border), null);

        public static readonly DependencyProperty BorderThicknessProperty =
            DependencyProperty.Register("BorderThickness", typeof(Thickness), typeof(Border), null);

        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(Border), null);

        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register("Padding", typeof(Thickness), typeof(Border), null);

        public UIElement Child
        {
            get { return (UIElement)GetValue(ChildProperty); }
            set { SetValue(ChildProperty, value); }
        }

        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        public Thickness BorderThickness
        {
            get { return (Thickness)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        internal override IEnumerable<DependencyObject> TreeChildren
        {
            get
            {
                if (Child != null)
                    yield return Child;
            }
        }

        static void OnChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var b = (Border)d;
            b.RemoveLogicalChild(e.OldValue);
            b.AddLogicalChild(e.NewValue);
        }
    }
}
