// Stand-in for the ComponentOne HTML tree (C1.Silverlight.RichTextBox.Documents): the document, its element and
// text nodes, attributes, the computed style of each element, and writing the tree back as HTML text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace C1.Silverlight.RichTextBox.Documents
{
    public partial class C1HtmlDocument
    {
        C1HtmlElement _root;

        public C1HtmlElement Root
        {
            get { return _root; }
            set
            {
                _root = value;
                if (value != null)
                {
                    value.OwnerDocument = this;
                }
            }
        }

        public Uri BaseUri { get; set; }

        public override string ToString()
        {
            var b = new StringBuilder();
            if (Root != null)
            {
                Root.Write(b);
            }
            return b.ToString();
        }
    }

    public abstract partial class C1HtmlNode
    {
        internal C1HtmlDocument OwnerDocument;

        public C1HtmlElement Parent { get; internal set; }

        public C1HtmlDocument Document
        {
            get
            {
                C1HtmlNode n = this;
                while (n.Parent != null)
                {
                    n = n.Parent;
                }
                return n.OwnerDocument;
            }
        }

        internal abstract void Write(StringBuilder b);

        public override string ToString()
        {
            var b = new StringBuilder();
            Write(b);
            return b.ToString();
        }
    }

    public partial class C1HtmlText : C1HtmlNode
    {
        public C1HtmlText(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        internal override void Write(StringBuilder b)
        {
            var raw = Parent != null && (Parent.Name == "style" || Parent.Name == "script");
            b.Append(raw ? Text : WebUtility.HtmlEncode(Text));
        }
    }

    /// <summary>HTML attributes: names are matched without regard to case, and a missing one reads as null.</summary>
    public partial class C1HtmlAttributes : Dictionary<string, string>
    {
        public C1HtmlAttributes() : base(StringComparer.OrdinalIgnoreCase) { }

        public new string this[string name]
        {
            get
            {
                string value;
                return TryGetValue(name, out value) ? value : null;
            }
            set { base[name] = value; }
        }
    }

    public partial class C1HtmlElement : C1HtmlNode
    {
        internal static readonly HashSet<string> VoidElements = new HashSet<string>
        {
            "area", "base", "basefont", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "track", "wbr"
        };

        readonly List<C1HtmlNode> _children = new List<C1HtmlNode>();

        public C1HtmlElement(string name)
        {
            Name = name;
            Attributes = new C1HtmlAttributes();
            ComputedStyle = new Dictionary<CssProperty, object>();
        }

        public string Name { get; private set; }

        public C1HtmlAttributes Attributes { get; private set; }

        public IList<C1HtmlNode> Children { get { return _children; } }

        public Dictionary<CssProperty, object> ComputedStyle { get; private set; }

        public bool TryGetStyleValue(CssProperty property, out object value)
        {
            return ComputedStyle.TryGetValue(property, out value);
        }

        public void Add(C1HtmlNode node)
        {
            node.Parent = this;
            _children.Add(node);
        }

        public void AddRange(IEnumerable<C1HtmlNode> nodes)
        {
            foreach (var node in nodes)
            {
                Add(node);
            }
        }

        internal override void Write(StringBuilder b)
        {
            b.Append('<').Append(Name);
            foreach (var a in Attributes)
            {
                b.Append(' ').Append(a.Key).Append("=\"").Append(WebUtility.HtmlEncode(a.Value)).Append('"');
            }
            b.Append('>');
            if (VoidElements.Contains(Name))
            {
                return;
            }
            foreach (var c in _children)
            {
                c.Write(b);
            }
            b.Append("</").Append(Name).Append('>');
        }
    }
}
