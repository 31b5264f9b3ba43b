// Stand-in for C1.Silverlight.RichTextBox.Documents.C1TextPointer: a position in the document's symbol
// sequence, where each element stands as its start tag, its content (a run's characters, another element's
// children) and its end tag.
using System.Collections.Generic;
using System.Windows.Documents;

namespace C1.Silverlight.RichTextBox.Documents
{
    /// <summary>The start or end tag of an element, as a symbol of the document.</summary>
    public partial class Tag
    {
        internal Tag(C1TextElement element, bool isStart)
        {
            Element = element;
            IsStart = isStart;
        }

        public C1TextElement Element { get; private set; }

        public bool IsStart { get; private set; }
    }

    public partial class C1TextPointer
    {
        /// <param name="element">The element whose content holds the position.</param>
        /// <param name="offset">A character index in a run, a child index in another element.</param>
        public C1TextPointer(C1TextElement element, int offset)
        {
            Element = element;
            Offset = offset;
        }

        C1TextPointer(C1TextElement element, int offset, object symbol) : this(element, offset)
        {
            Symbol = symbol;
        }

        public C1TextElement Element { get; private set; }

        public int Offset { get; private set; }

        /// <summary>The symbol passed over to reach this position (a char or a <see cref="Tag"/>).</summary>
        public object Symbol { get; private set; }

        /// <summary>The positions met walking from here in the direction, one a symbol.</summary>
        public IEnumerable<C1TextPointer> Enumerate(LogicalDirection direction)
        {
            return direction == LogicalDirection.Forward ? Forward(Element, Offset) : Backward(Element, Offset);
        }

        static IEnumerable<C1TextPointer> Forward(C1TextElement element, int offset)
        {
            while (element != null)
            {
                var run = element as C1Run;
                if (run != null)
                {
                    for (var i = offset; i < run.Text.Length; i++)
                    {
                        yield return new C1TextPointer(run, i + 1, run.Text[i]);
                    }
                }
                else
                {
                    for (var i = offset; i < element.Children.Count; i++)
                    {
                        foreach (var p in Whole(element.Children[i], true))
                        {
                            yield return p;
                        }
                    }
                }
                var parent = element.Parent;
                yield return new C1TextPointer(parent, parent == null ? 0 : element.Index + 1, new Tag(element, false));
                offset = element.Index + 1;
                element = parent;
            }
        }

        static IEnumerable<C1TextPointer> Backward(C1TextElement element, int offset)
        {
            while (element != null)
            {
                var run = element as C1Run;
                if (run != null)
                {
                    for (var i = offset - 1; i >= 0; i--)
                    {
                        yield return new C1TextPointer(run, i, run.Text[i]);
                    }
                }
                else
                {
                    for (var i = offset - 1; i >= 0; i--)
                    {
                        foreach (var p in Whole(element.Children[i], false))
                        {
                            yield return p;
                        }
                    }
                }
                var parent = element.Parent;
                yield return new C1TextPointer(parent, parent == null ? 0 : element.Index, new Tag(element, true));
                offset = element.Index;
                element = parent;
            }
        }

        /// <summary>All the symbols of one element, its tags included, walked forward or backward.</summary>
        static IEnumerable<C1TextPointer> Whole(C1TextElement element, bool forward)
        {
            var parent = element.Parent;
            if (forward)
            {
                yield return new C1TextPointer(element, 0, new Tag(element, true));
                foreach (var p in Inside(element, true))
                {
                    yield return p;
                }
                yield return new C1TextPointer(parent, element.Index + 1, new Tag(element, false));
            }
            else
            {
                yield return new C1TextPointer(element, element.ContentLength, new Tag(element, false));
                foreach (var p in Inside(element, false))
                {
                    yield return p;
                }
                yield return new C1TextPointer(parent, element.Index, new Tag(element, true));
            }
        }

        static IEnumerable<C1TextPointer> Inside(C1TextElement element, bool forward)
        {
            var run = element as C1Run;
            var count = element.ContentLength;
            for (var k = 0; k < count; k++)
            {
                var i = forward ? k : count - 1 - k;
                if (run != null)
                {
                    yield return new C1TextPointer(run, forward ? i + 1 : i, run.Text[i]);
                }
                else
                {
                    foreach (var p in Whole(element.Children[i], forward))
                    {
                        yield return p;
                    }
                }
            }
        }
    }
}
