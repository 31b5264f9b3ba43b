// Stand-in for the ComponentOne rich text document elements (C1.Silverlight.RichTextBox.Documents): blocks,
// inlines, runs, spans, hyperlinks, UI containers, paragraphs, sections, lists and the document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace C1.Silverlight.RichTextBox.Documents
{
    public abstract partial class C1Block : C1TextElement
    {
        public static readonly StyleProperty TextAlignmentProperty = new StyleProperty(C1TextAlignment.Left);
        public static readonly StyleProperty TextIndentProperty = new StyleProperty(0.0);
        public static readonly StyleProperty PageBreakBeforeProperty = new StyleProperty(PageBreak.Auto, false);
        public static readonly StyleProperty PageBreakAfterProperty = new StyleProperty(PageBreak.Auto, false);

        public C1TextAlignment TextAlignment
        {
            get { return GetValue<C1TextAlignment>(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
    }

    public abstract partial class C1Inline : C1TextElement
    {
    }

    public partial class C1Run : C1Inline
    {
        string _text = "";

        public string Text
        {
            get { return _text; }
            set { _text = value ?? ""; }
        }

        internal override int ContentLength { get { return _text.Length; } }

        public void Insert(int offset, string text)
        {
            Text = _text.Insert(offset, text);
        }
    }

    public partial class C1Span : C1Inline
    {
    }

    public partial class C1Hyperlink : C1Span
    {
        public Uri NavigateUri { get; set; }

        public string TargetName { get; set; }
    }

    public partial class C1InlineUIContainer : C1Inline
    {
        public object Content { get; set; }

        public DataTemplate ContentTemplate { get; set; }
    }

    public partial class C1BlockUIContainer : C1Block
    {
        public object Content { get; set; }

        public DataTemplate ContentTemplate { get; set; }
    }

    /// <summary>A paragraph lists its inlines, and takes them in a collection initializer.</summary>
    public partial class C1Paragraph : C1Block, IEnumerable<C1Inline>
    {
        public void Add(C1Inline inline)
        {
            Children.Add(inline);
        }

        public IEnumerator<C1Inline> GetEnumerator()
        {
            return Children.OfType<C1Inline>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public partial class C1Section : C1Block
    {
    }

    public partial class C1Document : C1Block
    {
    }

    public partial class C1List : C1Block
    {
        public static readonly StyleProperty StartIndexProperty = new StyleProperty(1, false);
        public static readonly StyleProperty MarkerStyleProperty = new StyleProperty(TextMarkerStyle.Disc);
        public static readonly StyleProperty MarkerImageProperty = new StyleProperty(null);

        public TextMarkerStyle MarkerStyle
        {
            get { return GetValue<TextMarkerStyle>(MarkerStyleProperty); }
            set { SetValue(MarkerStyleProperty, value); }
        }
    }

    public partial class C1ListItem : C1Block
    {
    }
}
