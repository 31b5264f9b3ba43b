// Stand-in for C1.Silverlight.RichTextBox.Documents.C1TextElement (ComponentOne rich text): an element of the
// document tree with its children and its style values (inherited style values are read from the parents).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.Silverlight.RichTextBox.Documents
{
    public abstract partial class C1TextElement
    {
        public static readonly StyleProperty FontFamilyProperty = new StyleProperty(new FontFamily("Portable User Interface"));
        public static readonly StyleProperty FontStyleProperty = new StyleProperty(FontStyles.Normal);
        public static readonly StyleProperty FontWeightProperty = new StyleProperty(FontWeights.Normal);
        public static readonly StyleProperty FontSizeProperty = new StyleProperty(11.0);
        public static readonly StyleProperty TextDecorationsProperty = new StyleProperty(null);
        public static readonly StyleProperty ForegroundProperty = new StyleProperty(new SolidColorBrush(Colors.Black));
        public static readonly StyleProperty BackgroundProperty = new StyleProperty(null, false);
        public static readonly StyleProperty BorderBrushProperty = new StyleProperty(null, false);
        public static readonly StyleProperty MarginProperty = new StyleProperty(new Thickness(), false);
        public static readonly StyleProperty PaddingProperty = new StyleProperty(new Thickness(), false);
        public static readonly StyleProperty BorderThicknessProperty = new StyleProperty(new Thickness(), false);
        public static readonly StyleProperty CornerRadiusProperty = new StyleProperty(new CornerRadius(), false);
        public static readonly StyleProperty CursorProperty = new StyleProperty(null);
        public static readonly StyleProperty VerticalAlignmentProperty = new StyleProperty(C1VerticalAlignment.Baseline, false);
        public static readonly StyleProperty LineHeightProperty = new StyleProperty(double.NaN);
        public static readonly StyleProperty VisibilityProperty = new StyleProperty(C1Visibility.Visible);
        public static readonly StyleProperty WidthProperty = new StyleProperty(C1Length.Auto, false);
        public static readonly StyleProperty HeightProperty = new StyleProperty(C1Length.Auto, false);
        public static readonly StyleProperty IsEditableProperty = new StyleProperty(true);
        public static readonly StyleProperty ToolTipProperty = new StyleProperty(null, false);

        readonly C1TextElementCollection _children;

        protected C1TextElement()
        {
            _children = new C1TextElementCollection(this);
            Style = new Dictionary<StyleProperty, object>();
        }

        public C1TextElement Parent { get; internal set; }

        public IList<C1TextElement> Children { get { return _children; } }

        public int Index { get; set; }

        public C1TextElement PreviousSibling { get; set; }

        public C1TextElement NextSibling { get; set; }

        public string Id { get; set; }

        /// <summary>The style values set on this element itself.</summary>
        public Dictionary<StyleProperty, object> Style { get; private set; }

        public bool PreventCollectionChanged { get; set; }

        /// <summary>While set, removing children leaves Index and the sibling links as they were.</summary>
        public bool UnsafeCollectionChange { get; set; }

        public T GetValue<T>(StyleProperty property)
        {
            return (T)GetValue(property);
        }

        /// <summary>The local value, else the parent's for an inherited property, else the default.</summary>
        public object GetValue(StyleProperty property)
        {
            for (var e = this; e != null; e = property.Inherited ? e.Parent : null)
            {
                object value;
                if (e.Style.TryGetValue(property, out value))
                {
                    return property.Decode == null ? value : property.Decode(value);
                }
            }
            return property.DefaultValue;
        }

        public void SetValue(StyleProperty property, object value)
        {
            Style[property] = property.Encode == null ? value : property.Encode(value);
        }

        public void InternalSetValue<T>(StyleProperty property, T value)
        {
            SetValue(property, value);
        }

        public void InternalSetValue(StyleProperty property, object value)
        {
            SetValue(property, value);
        }

        public void Remove()
        {
            if (Parent != null)
            {
                Parent.Children.Remove(this);
            }
        }

        public void Remove(int index, int count)
        {
            _children.RemoveRange(index, count);
        }

        public C1TextPointer ContentStart { get { return new C1TextPointer(this, 0); } }

        public C1TextPointer ContentEnd { get { return new C1TextPointer(this, ContentLength); } }

        internal virtual int ContentLength { get { return _children.Count; } }

        public FontFamily FontFamily
        {
            get { return GetValue<FontFamily>(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        public uint FontFamilyCode { get { return TextHelper.EncodeFamily(FontFamily); } }

        public FontStyle FontStyle
        {
            get { return GetValue<FontStyle>(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        public FontWeight FontWeight
        {
            get { return GetValue<FontWeight>(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        public double FontSize
        {
            get { return GetValue<double>(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public C1TextDecorationCollection TextDecorations
        {
            get { return GetValue<C1TextDecorationCollection>(TextDecorationsProperty); }
            set { SetValue(TextDecorationsProperty, value); }
        }

        public Brush Foreground
        {
            get { return GetValue<Brush>(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        public Brush Background
        {
            get { return GetValue<Brush>(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        public Brush BorderBrush
        {
            get { return GetValue<Brush>(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        public Thickness Margin
        {
            get { return GetValue<Thickness>(MarginProperty); }
            set { SetValue(MarginProperty, value); }
        }

        public Thickness Padding
        {
            get { return GetValue<Thickness>(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        public Thickness BorderThickness
        {
            get { return GetValue<Thickness>(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return GetValue<CornerRadius>(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public Cursor Cursor
        {
            get { return GetValue<Cursor>(CursorProperty); }
            set { SetValue(CursorProperty, value); }
        }

        public C1VerticalAlignment VerticalAlignment
        {
            get { return GetValue<C1VerticalAlignment>(VerticalAlignmentProperty); }
            set { SetValue(VerticalAlignmentProperty, value); }
        }

        public double LineHeight
        {
            get { return GetValue<double>(LineHeightProperty); }
            set { SetValue(LineHeightProperty, value); }
        }

        public C1Visibility Visibility
        {
            get { return GetValue<C1Visibility>(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        public C1Length Width
        {
            get { return GetValue<C1Length>(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        public C1Length Height
        {
            get { return GetValue<C1Length>(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }

        public bool IsEditable
        {
            get { return GetValue<bool>(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }
    }

    /// <summary>The children of an element: keeps each child's Parent, Index and sibling links.</summary>
    public partial class C1TextElementCollection : Collection<C1TextElement>
    {
        readonly C1TextElement _owner;

        internal C1TextElementCollection(C1TextElement owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, C1TextElement item)
        {
            if (item.Parent != null)
            {
                throw new System.InvalidOperationException("The element already has a parent.");
            }
            base.InsertItem(index, item);
            item.Parent = _owner;
            Relink();
        }

        protected override void SetItem(int index, C1TextElement item)
        {
            this[index].Parent = null;
            base.SetItem(index, item);
            item.Parent = _owner;
            Relink();
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.Parent = null;
            item.PreviousSibling = item.NextSibling = null;
            if (!_owner.UnsafeCollectionChange)
            {
                Relink();
            }
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.Parent = null;
                item.PreviousSibling = item.NextSibling = null;
            }
            base.ClearItems();
        }

        internal void RemoveRange(int index, int count)
        {
            for (var i = 0; i < count; i++)
            {
                RemoveItem(index);
            }
        }

        void Relink()
        {
            for (var i = 0; i < Count; i++)
            {
                this[i].Index = i;
                this[i].PreviousSibling = i > 0 ? this[i - 1] : null;
                this[i].NextSibling = i + 1 < Count ? this[i + 1] : null;
            }
        }
    }
}
