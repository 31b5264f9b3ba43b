// Stand-in for C1.Silverlight.RichTextBox.Documents.C1TextElement (ComponentOne rich text): an element of the
// document tree with its children and its style values (inherited style values are read from the parents),
// and the editing steps on it (split, group, ungroup, join).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
            Style = new C1TextElementStyle();
        }

        public C1TextElement Parent { get; internal set; }

        public IList<C1TextElement> Children { get { return _children; } }

        public int Index { get; set; }

        public C1TextElement PreviousSibling { get; set; }

        public C1TextElement NextSibling { get; set; }

        public string Id { get; set; }

        /// <summary>The style values set on this element itself.</summary>
        public C1TextElementStyle Style { get; set; }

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

        /// <summary>Removes count children from index on (count characters, in a run).</summary>
        public void Remove(int index, int count)
        {
            var run = this as C1Run;
            if (run != null)
            {
                run.Text = run.Text.Remove(index, count);
                return;
            }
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

        /// <summary>The topmost element above this one (this one when it has no parent).</summary>
        public C1TextElement Root { get { return Parent == null ? this : Parent.Root; } }

        public bool IsRoot { get { return Parent == null; } }

        public bool IsLeaf { get { return Children.Count == 0; } }

        /// <summary>Whether any character lies in the element.</summary>
        public bool HasContent { get { return !ContentRange.IsContentEmpty; } }

        public C1TextRange ContentRange { get { return new C1TextRange(ContentStart, ContentEnd); } }

        /// <summary>The elements above this one, the root first.</summary>
        public List<C1TextElement> GetParents()
        {
            var parents = Parent == null ? new List<C1TextElement>() : Parent.GetParents();
            if (Parent != null)
            {
                parents.Add(Parent);
            }
            return parents;
        }

        /// <summary>This element and all below it, parents before children.</summary>
        public IEnumerable<C1TextElement> EnumerateSubtree()
        {
            return new[] { this }.Concat(Children.ToList().SelectMany(c => c.EnumerateSubtree()));
        }

        /// <summary>An empty element of the same type.</summary>
        public C1TextElement CreateNewElement()
        {
            return (C1TextElement)Activator.CreateInstance(GetType());
        }

        /// <summary>An element of the same type and style (and link), without content.</summary>
        public C1TextElement ShallowClone()
        {
            var clone = CreateNewElement();
            clone.Style = new C1TextElementStyle(Style);
            var link = this as C1Hyperlink;
            if (link != null)
            {
                ((C1Hyperlink)clone).NavigateUri = link.NavigateUri;
                ((C1Hyperlink)clone).TargetName = link.TargetName;
            }
            return clone;
        }

        /// <summary>A copy with copies of the content.</summary>
        public C1TextElement Clone()
        {
            var clone = ShallowClone();
            if (this is C1Run)
            {
                ((C1Run)clone).Text = ((C1Run)this).Text;
            }
            foreach (var child in Children)
            {
                clone.Children.Add(child.Clone());
            }
            return clone;
        }

        public C1TextPointer Split(int offset)
        {
            return Split(offset, false);
        }

        /// <summary>
        /// Moves the content from offset on into a shallow clone put after this element, and returns the position
        /// between the two in the parent. At either end of the content nothing is split unless force is set.
        /// </summary>
        public C1TextPointer Split(int offset, bool force)
        {
            if (!force && (offset == 0 || offset == ContentLength))
            {
                return new C1TextPointer(Parent, offset == 0 ? Index : Index + 1);
            }
            var tail = ShallowClone();
            var run = this as C1Run;
            if (run != null)
            {
                ((C1Run)tail).Text = run.Text.Substring(offset);
                run.Text = run.Text.Substring(0, offset);
            }
            while (Children.Count > offset)
            {
                var child = Children[offset];
                Children.RemoveAt(offset);
                tail.Children.Add(child);
            }
            Parent.Children.Insert(Index + 1, tail);
            return new C1TextPointer(Parent, tail.Index);
        }

        /// <summary>Moves count children from index on into the container, which takes their place (none: nothing done).</summary>
        public void Group(C1TextElement container, int index, int count)
        {
            if (count == 0)
            {
                return;
            }
            for (var i = 0; i < count; i++)
            {
                var child = Children[index];
                Children.RemoveAt(index);
                container.Children.Add(child);
            }
            Children.Insert(index, container);
        }

        /// <summary>Puts the children in this element's place in its parent.</summary>
        public void UnGroup()
        {
            var parent = Parent;
            if (parent == null)
            {
                return;
            }
            var index = Index;
            Remove();
            while (Children.Count > 0)
            {
                var child = Children[Children.Count - 1];
                Children.RemoveAt(Children.Count - 1);
                parent.Children.Insert(index, child);
            }
        }

        /// <summary>Moves the next sibling's content to the end of this element and removes the sibling.</summary>
        public void JoinSibling()
        {
            var next = NextSibling;
            if (next == null)
            {
                return;
            }
            next.Remove();
            if (this is C1Run)
            {
                ((C1Run)this).Text += ((C1Run)next).Text;
            }
            while (next.Children.Count > 0)
            {
                var child = next.Children[0];
                next.Children.RemoveAt(0);
                Children.Add(child);
            }
        }

        /// <summary>
        /// Whether an element of the type may be a child: inlines in inlines and paragraphs, items in lists, rows
        /// and cells in tables and rows, anything in other blocks, nothing in runs.
        /// </summary>
        public bool IsValidChild(Type type)
        {
            if (this is C1Run)
            {
                return false;
            }
            if (this is C1Inline || this is C1Paragraph)
            {
                return typeof(C1Inline).IsAssignableFrom(type);
            }
            if (this is C1List)
            {
                return type == typeof(C1ListItem);
            }
            if (this is C1Table || this is C1TableRowGroup || this is C1TableRow)
            {
                return type == typeof(C1TableRowGroup) || type == typeof(C1TableRow) || type == typeof(C1TableCell);
            }
            return true;
        }

        /// <summary>The parent and index this element was last removed from (text pointers into it follow there).</summary>
        internal C1TextElement FormerParent;
        internal int FormerIndex;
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
            item.FormerParent = _owner;
            item.FormerIndex = index;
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

    /// <summary>The style values set on an element; equal to another style holding the same values.</summary>
    public partial class C1TextElementStyle : Dictionary<StyleProperty, object>
    {
        public C1TextElementStyle()
        {
        }

        public C1TextElementStyle(IDictionary<StyleProperty, object> values) : base(values)
        {
        }

        public static bool operator ==(C1TextElementStyle a, C1TextElementStyle b) =>
            ReferenceEquals(a, b) || !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.Count == b.Count
            && a.All(v => b.TryGetValue(v.Key, out var value) && Equals(v.Value, value));

        public static bool operator !=(C1TextElementStyle a, C1TextElementStyle b) => !(a == b);

        public override bool Equals(object obj) => this == obj as C1TextElementStyle;

        public override int GetHashCode() => Count;
    }
}
