// Stand-in for C1.Silverlight.RichTextBox.Documents.C1TextRange (ComponentOne rich text): the part of the document
// between two text pointers, with what it runs over (symbols, text, elements, blocks, lists).
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Documents;

namespace C1.Silverlight.RichTextBox.Documents
{
    public partial class C1TextRange
    {
        public C1TextRange(C1TextPointer position) : this(position, position)
        {
        }

        public C1TextRange(C1TextPointer start, C1TextPointer end)
        {
            Start = start;
            End = end;
        }

        public C1TextPointer Start { get; private set; }

        public C1TextPointer End { get; private set; }

        public bool IsEmpty { get { return Start == End; } }

        /// <summary>Whether no character lies in the range (tags only).</summary>
        public bool IsContentEmpty { get { return Symbols.All(s => s is Tag); } }

        /// <summary>The symbols from Start to End: characters and elements' tags.</summary>
        public IEnumerable<object> Symbols
        {
            get { return Start.Enumerate(LogicalDirection.Forward).TakeWhile(p => p.Element != null && p <= End).Select(p => p.Symbol); }
        }

        /// <summary>The characters, with a line break where a block ends.</summary>
        public string Text
        {
            get
            {
                var text = new StringBuilder();
                foreach (var symbol in Symbols)
                {
                    var tag = symbol as Tag;
                    if (tag == null)
                    {
                        text.Append(symbol);
                    }
                    else if (!tag.IsStart && tag.Element is C1Block && text.Length > 0 && text[text.Length - 1] != '\n')
                    {
                        text.Append('\n');
                    }
                }
                return text.ToString();
            }
        }

        /// <summary>The parts to edit one by one: a range of this stand-in is one piece.</summary>
        public IEnumerable<C1TextRange> EditRanges { get { yield return this; } }

        /// <summary>The elements whose content overlaps the range (or lies in it), parents first, the root left out.</summary>
        public IEnumerable<C1TextElement> Elements
        {
            get { return Start.Element.Root.EnumerateSubtree().Skip(1).Where(Covers).ToList(); }
        }

        bool Covers(C1TextElement e)
        {
            return e.ContentStart < End && Start < e.ContentEnd || Start <= e.ContentStart && e.ContentEnd <= End;
        }

        /// <summary>
        /// The blocks the range runs over: the blocks it covers among the children of the nearest block holding both
        /// ends, or that block itself when it covers none of them.
        /// </summary>
        public IEnumerable<C1Block> Blocks
        {
            get
            {
                var starts = Start.Element.GetParents().Concat(new[] { Start.Element }).ToList();
                var ends = End.Element.GetParents().Concat(new[] { End.Element }).ToList();
                var block = starts.Where((e, i) => i < ends.Count && ends[i] == e).OfType<C1Block>().LastOrDefault();
                if (block == null)
                {
                    return new C1Block[0];
                }
                var blocks = block.Children.OfType<C1Block>().Where(Covers).ToList();
                return blocks.Count > 0 ? blocks : new List<C1Block> { block };
            }
        }

        /// <summary>The lists around the start and those the range covers, outer lists first.</summary>
        public IEnumerable<C1List> Lists
        {
            get { return Start.Element.GetParents().Concat(Elements).OfType<C1List>().Distinct().ToList(); }
        }

        public bool Intersects(C1TextRange other)
        {
            return Start <= other.End && other.Start <= End;
        }

        /// <summary>Splits the runs that the ends fall inside, so that the range starts and ends on run boundaries.</summary>
        public void TrimRuns()
        {
            var end = End.Element as C1Run;
            if (end != null && End.Offset > 0 && End.Offset < end.Text.Length)
            {
                end.Split(End.Offset);
                End = end.ContentEnd;
            }
            var start = Start.Element as C1Run;
            if (start != null && Start.Offset > 0 && Start.Offset < start.Text.Length)
            {
                var at = start.Split(Start.Offset);
                var tail = at.Element.Children[at.Offset];
                if (End.Element == start)
                {
                    End = tail.ContentEnd;
                }
                Start = tail.ContentStart;
            }
        }
    }
}
