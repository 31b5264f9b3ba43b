// Stand-in for Silverlight's System.Windows.FrameworkElement: name, data context (inherited down the
// plain tree), parent, resources, Loaded/Unloaded, FindName through the namescope, layout values kept.
using System;
using System.Collections.Generic;

namespace System.Windows
{
    public partial class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.Register("DataContext", typeof(object), typeof(FrameworkElement), null);

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(FrameworkElement), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty TagProperty =
            DependencyProperty.Register("Tag", typeof(object), typeof(FrameworkElement), null);

        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty MinWidthProperty =
            DependencyProperty.Register("MinWidth", typeof(double), typeof(FrameworkElement), new PropertyMetadata(0.0));

        public static readonly DependencyProperty MinHeightProperty =
            DependencyProperty.Register("MinHeight", typeof(double), typeof(FrameworkElement), new PropertyMetadata(0.0));

        public static readonly DependencyProperty MaxWidthProperty =
            DependencyProperty.Register("MaxWidth", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.PositiveInfinity));

        public static readonly DependencyProperty MaxHeightProperty =
            DependencyProperty.Register("MaxHeight", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.PositiveInfinity));

        public static readonly DependencyProperty MarginProperty =
            DependencyProperty.Register("Margin", typeof(Thickness), typeof(FrameworkElement), null);

        public static readonly DependencyProperty HorizontalAlignmentProperty =
            DependencyProperty.Register("HorizontalAlignment", typeof(HorizontalAlignment), typeof(FrameworkElement), new PropertyMetadata(HorizontalAlignment.Stretch));

        public static readonly DependencyProperty VerticalAlignmentProperty =
            DependencyProperty.Register("VerticalAlignment", typeof(VerticalAlignment), typeof(FrameworkElement), new PropertyMetadata(VerticalAlignment.Stretch));

        public static readonly DependencyProperty CursorProperty =
            DependencyProperty.Register("Cursor", typeof(System.Windows.Input.Cursor), typeof(FrameworkElement), null);

        public System.Windows.Input.Cursor Cursor
        {
            get { return (System.Windows.Input.Cursor)GetValue(CursorProperty); }
            set { SetValue(CursorProperty, value); }
        }

        public static readonly DependencyProperty StyleProperty =
            DependencyProperty.Register("Style", typeof(Style), typeof(FrameworkElement), new PropertyMetadata(null, OnStyleChanged));

        /// <summary>A style's setters (its BasedOn's first) give the values that are not set on the element itself.</summary>
        static void OnStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Setters are written as local values, unlike Silverlight, where style values rank
            // below local ones. Once applied, they block a later style's setter for the same
            // property and stay when Style is set to null. ReadLocalValue also returns them. For
            // example, if style A sets Width to 40 and style B then sets 60, Width stays 40.
            var style = e.NewValue as Style;
            var chain = new List<Style>();
            for (Style s = style; s != null; s = s.BasedOn)
                chain.Insert(0, s);
            foreach (Style s in chain)
                foreach (Setter setter in s.Setters)
                    if (setter.Property != null && setter.Property != StyleProperty && d.ReadLocalValue(setter.Property) == DependencyProperty.UnsetValue)
                        d.SetValue(setter.Property, setter.Value);
        }

        static FrameworkElement()
        {
            DataContextProperty.Inherits = true;
        }

        ResourceDictionary resources;
        internal Dictionary<string, object> NameScope;

        public event RoutedEventHandler Loaded;
        public event RoutedEventHandler Unloaded;
        public event SizeChangedEventHandler SizeChanged;
        public event EventHandler LayoutUpdated;

        public object DataContext
        {
            get { return GetValue(DataContextProperty); }
            set { SetValue(DataContextProperty, value); }
        }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public object Tag
        {
            get { return GetValue(TagProperty); }
            set { SetValue(TagProperty, value); }
        }

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        public double MinWidth
        {
            get { return (double)GetValue(MinWidthProperty); }
            set { SetValue(MinWidthProperty, value); }
        }

        public double MinHeight
        {
            get { return (double)GetValue(MinHeightProperty); }
            set { SetValue(MinHeightProperty, value); }
        }

        public double MaxWidth
        {
            get { return (double)GetValue(MaxWidthProperty); }
            set { SetValue(MaxWidthProperty, value); }
        }

        public double MaxHeight
        {
            get { return (double)GetValue(MaxHeightProperty); }
            set { SetValue(MaxHeightProperty, value); }
        }

        /// <summary>Nothing is drawn: the actual size is the arranged size, else the size set, else 0.</summary>
        public double ActualWidth { get { return Arranged ? RenderSize.Width : double.IsNaN(Width) ? 0.0 : Width; } }

        public double ActualHeight { get { return Arranged ? RenderSize.Height : double.IsNaN(Height) ? 0.0 : Height; } }

        /// <summary>The children's largest desired size.</summary>
        protected virtual Size MeasureOverride(Size availableSize)
        {
            double w = 0, h = 0;
            foreach (DependencyObject d in TreeChildren)
            {
                var ui = d as UIElement;
                if (ui == null)
                    continue;
                ui.Measure(availableSize);
                w = Math.Max(w, ui.DesiredSize.Width);
                h = Math.Max(h, ui.DesiredSize.Height);
            }
            return new Size(w, h);
        }

        protected virtual Size ArrangeOverride(Size finalSize)
        {
            foreach (DependencyObject d in TreeChildren)
            {
                var ui = d as UIElement;
                if (ui != null)
                    ui.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
            }
            return finalSize;
        }

        internal override Size MeasureCore(Size availableSize)
        {
            if (Visibility == Visibility.Collapsed)
                return new Size();
            Size inner = MeasureOverride(availableSize);
            Thickness m = Margin;
            // A Width that is set is used as it is and is not held between MinWidth and MaxWidth,
            // as Silverlight's layout holds it. Width 50 with MinWidth 80 and a margin of 5 on
            // each side measures 60 here; Silverlight gives 90.
            double w = (double.IsNaN(Width) ? Math.Max(MinWidth, Math.Min(MaxWidth, inner.Width)) : Width) + m.Left + m.Right;
            double h = (double.IsNaN(Height) ? Math.Max(MinHeight, Math.Min(MaxHeight, inner.Height)) : Height) + m.Top + m.Bottom;
            return new Size(Math.Max(0, w), Math.Max(0, h));
        }

        internal override Size ArrangeCore(Size finalSize)
        {
            Thickness m = Margin;
            // HorizontalAlignment and VerticalAlignment are not applied, and neither is MinWidth
            // or MaxWidth. An element without a set size always fills finalSize less its margins.
            // In Silverlight, an element that is not stretched is given only its desired size.
            double w = double.IsNaN(Width) ? finalSize.Width - m.Left - m.Right : Width;
            double h = double.IsNaN(Height) ? finalSize.Height - m.Top - m.Bottom : Height;
            Size size = ArrangeOverride(new Size(Math.Max(0, w), Math.Max(0, h)));
            return size;
        }

        public Thickness Margin
        {
            get { return (Thickness)GetValue(MarginProperty); }
            set { SetValue(MarginProperty, value); }
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalAlignmentProperty); }
            set { SetValue(HorizontalAlignmentProperty, value); }
        }

        public VerticalAlignment VerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalAlignmentProperty); }
            set { SetValue(VerticalAlignmentProperty, value); }
        }

        public Style Style
        {
            get { return (Style)GetValue(StyleProperty); }
            set { SetValue(StyleProperty, value); }
        }

        public DependencyObject Parent { get { return TreeParent; } }

        public ResourceDictionary Resources
        {
            get { return resources ?? (resources = new ResourceDictionary()); }
            set { resources = value; }
        }

        /// <summary>Finds a named element: in the namescope of the nearest root built from XAML, else down the tree.</summary>
        public object FindName(string name)
        {
            for (DependencyObject d = this; d != null; d = (d as UIElement) != null ? ((UIElement)d).TreeParent : null)
            {
                var fe = d as FrameworkElement;
                object found;
                if (fe != null && fe.NameScope != null && fe.NameScope.TryGetValue(name, out found))
                    return found;
            }
            // This fallback matches any element below whose Name is set, even one added in code
            // and never registered. Silverlight's FindName uses the namescope alone and gives null
            // for such elements.
            return FindDown(this, name);
        }

        static object FindDown(DependencyObject d, string name)
        {
            var fe = d as FrameworkElement;
            if (fe != null && fe.Name == name)
                return fe;
            var ui = d as UIElement;
            if (ui != null)
                foreach (DependencyObject c in ui.TreeChildren)
                {
                    object found = FindDown(c, name);
                    if (found != null)
                        return found;
                }
            return null;
        }

        internal void RegisterName(string name, object element)
        {
            if (NameScope == null)
                NameScope = new Dictionary<string, object>();
            NameScope[name] = element;
        }

        /// <summary>A resource by key from this element, its parents, then the application.</summary>
        internal object FindResource(object key)
        {
            for (DependencyObject d = this; d != null; d = (d as UIElement) != null ? ((UIElement)d).TreeParent : null)
            {
                var fe = d as FrameworkElement;
                if (fe != null && fe.resources != null && fe.resources.Contains(key))
                    return fe.resources[key];
            }
            if (Application.Current != null && Application.Current.Resources.Contains(key))
                return Application.Current.Resources[key];
            return null;
        }

        bool loaded;

        internal bool IsLoadedOnce { get { return loaded; } }

        /// <summary>Raises Loaded once on this element and its children (the host does it when shown), deepest
        /// first as the plug-in does: the children's Loaded before their parent's.</summary>
        internal void RaiseLoaded()
        {
            bool first = !loaded;
            if (first)
            {
                loaded = true;
                OnLoadedFirst();
            }
            foreach (DependencyObject c in new List<DependencyObject>(TreeChildren))
                if (c is FrameworkElement)
                    ((FrameworkElement)c).RaiseLoaded();
            RoutedEventHandler h = Loaded;
            if (first && h != null)
                h(this, new RoutedEventArgs { OriginalSource = this });
        }

        internal void RaiseUnloaded()
        {
            if (loaded)
            {
                loaded = false;
                RoutedEventHandler h = Unloaded;
                if (h != null)
                    h(this, new RoutedEventArgs { OriginalSource = this });
            }
            foreach (DependencyObject c in TreeChildren)
                if (c is FrameworkElement)
                    ((FrameworkElement)c).RaiseUnloaded();
        }

        /// <summary>Joins a child to this element in the plain tree; the child is loaded when this one is.</summary>
        internal void AddLogicalChild(object child)
        {
            var ui = child as UIElement;
            if (ui == null)
                return;
            Dictionary<DependencyProperty, object> before = ui.InheritedValues();
            ui.TreeParent = this;
            ui.InheritedValuesMoved(before);
            if (loaded && ui is FrameworkElement)
                Dispatcher.BeginInvoke(() => ((FrameworkElement)ui).RaiseLoaded());
        }

        internal void RemoveLogicalChild(object child)
        {
            var ui = child as UIElement;
            if (ui == null || ui.TreeParent != this)
                return;
            Dictionary<DependencyProperty, object> before = ui.InheritedValues();
            ui.TreeParent = null;
            ui.InheritedValuesMoved(before);
            if (ui is FrameworkElement)
                ((FrameworkElement)ui).RaiseUnloaded();
        }

        internal bool IsLoaded { get { return loaded; } }

        internal virtual void OnLoadedFirst()
        {
        }
    }

    public partial class SizeChangedEventArgs : RoutedEventArgs
    {
        public Size NewSize { get; internal set; }
        public Size PreviousSize { get; internal set; }
    }

    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);
}
