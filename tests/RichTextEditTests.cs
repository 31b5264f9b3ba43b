/*
 * Applies the editing commands on C1TextRange and text positions (hyperlinks, text to table,
 * deletion, cell merge, row insertion, lists) to documents built from HTML given to a
 * C1RichTextBox. Each test checks the resulting element tree and, where it matters, the HTML the
 * box gives back. Text flattens an element to its text, and Run finds a run by its exact text, so
 * ranges can be placed by character offsets inside known runs. Every test builds its own box, so
 * no state is shared between tests.
 */
using System;
using System.Linq;
using C1.Silverlight.RichTextBox;
using C1.Silverlight.RichTextBox.Documents;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    // 001's editing commands (EditExtensions) on a C1RichTextBox whose content comes through the program's HtmlFilter.
    public class RichTextEditTests
    {
        /// <summary>
        /// Depth-first: a run gives its own text, and any other element gives its children's texts
        /// concatenated. A paragraph holding "hello " and a hyperlink over "world" gives "hello
        /// world"; an element with no children gives "".
        /// </summary>
        static string Text(C1TextElement e)
        {
            return e is C1Run ? ((C1Run)e).Text : string.Concat(e.Children.Select(Text));
        }

        /// <summary>
        /// The whole run text must match, so Run(doc, "hello") would not find "hello world". First
        /// throws when no run matches.
        /// </summary>
        static C1Run Run(C1TextElement e, string text)
        {
            return e.EnumerateSubtree().OfType<C1Run>().First(r => r.Text == text);
        }

        [Fact]
        public void SelectionBecomesAHyperlink()
        {
            var box = new C1RichTextBox { Html = "<p>hello world</p>" };
            var run = Run(box.Document, "hello world");
            // "hello " is 6 characters, so offset 6 from the run's start begins the range at
            // "world", and the range ends at the run's end.
            new C1TextRange(run.ContentStart.GetPositionAtOffset(6), run.ContentEnd).MakeHyperlink(new Uri("http://help.example/faq"));

            var p = box.Document.Children.Single();
            Assert.Equal("hello ", Text(p.Children[0]));
            var link = Assert.IsType<C1Hyperlink>(p.Children[1]);
            Assert.Equal("world", Text(link));
            Assert.Equal(C1TextDecorationLocation.Underline, link.TextDecorations.Single().Location);
            Assert.Contains("<a href=\"http://help.example/faq\"", box.Html);

            // ClosestCaret turns the paragraph's bounds into caret positions, so the range covers
            // the whole paragraph, link included.
            new C1TextRange(p.ContentStart.ClosestCaret, p.ContentEnd.ClosestCaret).RemoveHyperlinks();
            Assert.Empty(p.Children.OfType<C1Hyperlink>());
            Assert.Equal("hello world", Text(p));
        }

        [Fact]
        public void TextBecomesATable()
        {
            var box = new C1RichTextBox { Html = "<p>a,b</p><p>c,d</p>" };
            var doc = box.Document;
            // Each paragraph is expected to become a row and each comma-separated part a cell.
            // Text of a row joins its cells, so "a,b" reads back as "ab" across 2 columns.
            var table = new C1TextRange(doc.ContentStart.ClosestCaret, doc.ContentEnd.ClosestCaret).ConvertTextToTable();

            Assert.Same(table, doc.Children.OfType<C1Table>().Single());
            Assert.Equal(new[] { "ab", "cd" }, table.Children.Select(Text).ToArray());
            Assert.Equal(2, table.Columns.Count);
            Assert.Contains("<td", box.Html);
        }

        [Fact]
        public void DeletingAcrossParagraphsJoinsThem()
        {
            var box = new C1RichTextBox { Html = "<p>abc</p><p>def</p>" };
            var doc = box.Document;
            // Offset 1 in "abc" falls after "a", and offset 2 in "def" falls after "de". Deleting
            // between them leaves "a" + "f" in one paragraph, and Delete returns the caret at the
            // join.
            var caret = new C1TextRange(Run(doc, "abc").ContentStart.GetPositionAtOffset(1), Run(doc, "def").ContentStart.GetPositionAtOffset(2)).Delete();

            Assert.Equal("af", Text(doc.Children.Single()));
            EditExtensions.InsertText(caret, "X");
            Assert.Equal("aXf", Text(doc.Children.Single()));
        }

        [Fact]
        public void CellsMergeAndUnmerge()
        {
            var box = new C1RichTextBox { Html = "<p>x</p>" };
            // Inserts a 2 by 2 table at the end of the "x" run; Children[0] is its first row.
            var table = Run(box.Document, "x").ContentEnd.InsertTable(2, 2);
            var cells = table.Children[0].Children;
            // The range runs from the start of the first cell to the end of the second, which is
            // the whole first row.
            var range = new C1TextRange(cells[0].ContentStart.ClosestCaret, cells[1].ContentEnd.ClosestCaret);

            Assert.True(range.CanMergeCells());
            var merged = range.MergeCells();
            Assert.Equal(2, merged.ColumnSpan);
            Assert.Single(table.Children[0].Children);

            // A collapsed range, a single caret inside the merged cell, is enough to unmerge.
            var inCell = new C1TextRange(merged.ContentStart.ClosestCaret);
            Assert.True(inCell.CanUnmergeCell());
            inCell.UnmergeCell();
            Assert.Equal(2, table.Children[0].Children.Count);
            // Unmerging restores two cells and sets the kept cell's span back to 1.
            Assert.Equal(1, merged.ColumnSpan);
        }

        [Fact]
        public void RowInsertedUnderASpanningCellTakesTheLayoutBelow()
        {
            // The first row holds one cell spanning both columns; the second row holds two cells.
            var box = new C1RichTextBox { Html = "<table><tr><td colspan=2>a</td></tr><tr><td>b</td><td>c</td></tr></table>" };
            var table = box.Document.Children.OfType<C1Table>().Single();
            new C1TextRange(Run(table, "a").ContentStart).InsertRowsBelow();

            var rows = table.EnumerateSubtree().OfType<C1TableRow>().ToList();
            // The inserted row sits between the two and is expected to take the two-cell layout of
            // the row below, not the single spanning cell above.
            Assert.Equal(new[] { 1, 2, 2 }, rows.Select(r => r.Children.Count).ToArray());
            Assert.Equal("", Text(rows[1]));
        }

        [Fact]
        public void ParagraphsBecomeAListAndBack()
        {
            var box = new C1RichTextBox { Html = "<p>one</p><p>two</p>" };
            var doc = box.Document;
            var range = new C1TextRange(Run(doc, "one").ContentStart, Run(doc, "two").ContentEnd);
            var list = range.MakeList(TextMarkerStyle.Decimal);

            Assert.Same(list, doc.Children.Single());
            Assert.Equal(new[] { "one", "two" }, list.Children.Select(Text).ToArray());
            Assert.All(list.Children, li => Assert.IsType<C1ListItem>(li));

            // UndoList on the same range is expected to turn the list items back into plain
            // paragraphs with the same text.
            range.UndoList();
            Assert.Equal(new[] { "one", "two" }, doc.Children.Select(Text).ToArray());
            Assert.All(doc.Children, p => Assert.IsType<C1Paragraph>(p));
        }
    }
}
