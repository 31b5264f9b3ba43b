// Stand-in for C1.Silverlight.RichTextBox.Documents.C1TextPointer: a position in the document's symbol
// sequence, where each element stands as its start tag, its content (a run's characters, another element's
// children) and its end tag; pointers compare in document order and move by symbols.
using System;
using System.Collections.Generic;
using System.Linq;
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

        C1TextElement _element;
        int _offset;

        /// <summary>The element holding the position; once that element is taken out of the document, the slot it left.</summary>
        public C1TextElement Element { get { Follow(); return _element; } private set { _element = value; } }

        public int Offset { get { Follow(); return _offset; } private set { _offset = value; } }

        void Follow()
        {
            while (_element != null && _element.Parent == null && _element.FormerParent != null)
            {
                _offset = Math.Min(_element.FormerIndex, _element.FormerParent.ContentLength);
                _element = _element.FormerParent;
            }
        }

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

        public C1TextPointer(C1TextPointer other) : this(other.Element, other.Offset, other.Symbol)
        {
            InsertBefore = other.InsertBefore;
        }

        /// <summary>Whether text inserted at this position goes after it (the pointer stays before the text).</summary>
        public bool InsertBefore { get; set; }

        /// <summary>The position n symbols on (back for a negative n); null past the document's ends.</summary>
        public C1TextPointer GetPositionAtOffset(int n)
        {
            if (n == 0)
            {
                return this;
            }
            var p = Enumerate(n > 0 ? LogicalDirection.Forward : LogicalDirection.Backward).Skip(Math.Abs(n) - 1).FirstOrDefault();
            return p == null || p.Element == null ? null : p;
        }

        /// <summary>
        /// The nearest position in an element without children (a run, an empty paragraph) reached over tags only (fewer
        /// tags first, backward on a tie); else this one.
        /// </summary>
        public C1TextPointer ClosestCaret
        {
            get
            {
                if (Element.IsLeaf)
                {
                    return this;
                }
                var backward = CaretOver(LogicalDirection.Backward);
                var forward = CaretOver(LogicalDirection.Forward);
                var best = backward == null || forward != null && forward.Item1 < backward.Item1 ? forward : backward;
                return best == null ? this : best.Item2;
            }
        }

        Tuple<int, C1TextPointer> CaretOver(LogicalDirection direction)
        {
            var tags = 0;
            foreach (var p in Enumerate(direction).TakeWhile(p => p.Symbol is Tag && p.Element != null))
            {
                tags++;
                if (p.Element.IsLeaf)
                {
                    return Tuple.Create(tags, p);
                }
            }
            return null;
        }

        /// <summary>The caret steps between the two positions: characters and blocks' tags (inlines' tags don't count).</summary>
        public int DistanceTo(C1TextPointer other)
        {
            var range = this <= other ? new C1TextRange(this, other) : new C1TextRange(other, this);
            return range.Symbols.Count(s => !(s is Tag && ((Tag)s).Element is C1Inline));
        }

        /// <summary>This position if it passes the test, else the nearer (by the distance) of the first met each way.</summary>
        public C1TextPointer Closest(Func<C1TextPointer, bool> test, Func<C1TextPointer, C1TextPointer, int> distance)
        {
            if (test(this))
            {
                return this;
            }
            return new[] { LogicalDirection.Backward, LogicalDirection.Forward }
                .Select(d => Enumerate(d).TakeWhile(p => p.Element != null).FirstOrDefault(test))
                .Where(p => p != null).OrderBy(p => distance(this, p)).FirstOrDefault() ?? this;
        }

        public C1TextPointer Split()
        {
            return Element.Split(Offset);
        }

        public C1TextPointer Split(bool force)
        {
            return Element.Split(Offset, force);
        }

        /// <summary>Document order: each step down to child i counts 2i+1, the offset at the end 2k.</summary>
        List<int> Path()
        {
            var path = new List<int> { 2 * Offset };
            for (var e = Element; e.Parent != null; e = e.Parent)
            {
                path.Insert(0, 2 * e.Index + 1);
            }
            return path;
        }

        public int CompareTo(C1TextPointer other)
        {
            List<int> a = Path(), b = other.Path();
            for (var i = 0; i < a.Count && i < b.Count; i++)
            {
                if (a[i] != b[i])
                {
                    return a[i].CompareTo(b[i]);
                }
            }
            return a.Count.CompareTo(b.Count);
        }

        public static bool operator <(C1TextPointer a, C1TextPointer b) => a.CompareTo(b) < 0;
        public static bool operator >(C1TextPointer a, C1TextPointer b) => a.CompareTo(b) > 0;
        public static bool operator <=(C1TextPointer a, C1TextPointer b) => a.CompareTo(b) <= 0;
        public static bool operator >=(C1TextPointer a, C1TextPointer b) => a.CompareTo(b) >= 0;

        public static bool operator ==(C1TextPointer a, C1TextPointer b) =>
            ReferenceEquals(a, b) || !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.Element == b.Element && a.Offset == b.Offset;

        public static bool operator !=(C1TextPointer a, C1TextPointer b) => !(a == b);

        public override bool Equals(object obj) => this == obj as C1TextPointer;

        public override int GetHashCode() => Offset;
    }
}
