// Stand-in for the ComponentOne HTML filter's event arguments (C1.Silverlight.RichTextBox.Documents).
using System;
using System.Collections.Generic;

namespace C1.Silverlight.RichTextBox.Documents
{
    public partial class ConvertingHtmlNodeEventArgs : EventArgs
    {
        public ConvertingHtmlNodeEventArgs(C1TextElement parent, C1HtmlNode htmlNode)
        {
            Parent = parent;
            HtmlNode = htmlNode;
        }

        public C1TextElement Parent { get; private set; }

        public C1HtmlNode HtmlNode { get; private set; }

        public bool Handled { get; set; }
    }

    public partial class ConvertedHtmlNodeEventArgs : EventArgs
    {
        public ConvertedHtmlNodeEventArgs(C1HtmlNode htmlNode, C1TextElement element)
        {
            HtmlNode = htmlNode;
            Element = element;
        }

        public C1HtmlNode HtmlNode { get; private set; }

        public C1TextElement Element { get; private set; }
    }

    public partial class ConvertingTextElementEventArgs : EventArgs
    {
        public ConvertingTextElementEventArgs(C1HtmlElement parent, C1TextElement element)
        {
            Parent = parent;
            Element = element;
        }

        public C1HtmlElement Parent { get; private set; }

        public C1TextElement Element { get; private set; }

        public bool Handled { get; set; }
    }

    public partial class ConvertedTextElementEventArgs : EventArgs
    {
        public ConvertedTextElementEventArgs(C1TextElement element, IEnumerable<C1HtmlNode> htmlNodes)
        {
            Element = element;
            HtmlNodes = htmlNodes;
        }

        public C1TextElement Element { get; private set; }

        public IEnumerable<C1HtmlNode> HtmlNodes { get; private set; }
    }
}
