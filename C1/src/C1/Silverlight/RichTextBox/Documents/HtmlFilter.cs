/*
 * Converts between HTML and the rich text document model in both directions. Import parses HTML
 * into a node tree and computes each element's CSS from a built-in default stylesheet, style
 * blocks in head, presentational attributes and inline styles. It then walks the body, turning
 * each node into a document element through a mapping table keyed by display value and tag, and
 * finally collapses whitespace and prunes empty runs. Export walks the document and builds HTML
 * elements through the same table, matched by element type, then writes styles either inline or as
 * shared numbered classes in a head style block. Two pairs of events let callers intercept or
 * observe each node conversion in either direction.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
namespace C1.Silverlight.RichTextBox.Documents
{
    /// <summary>
    /// This class is responsible for conversion between HTML-text and C1Document.
    /// </summary>
    public class HtmlFilter
    {
        /// <summary>
        /// Written on export for an empty run so the element still has content. On import, a run
        /// made of only this character is emptied again, which restores the original empty run.
        /// </summary>
        const char ZeroWidthSpace = '\u200B';
        /// <summary>
        /// Stands in for each br element while text is gathered into runs. Whitespace processing
        /// later turns it into a real '\n', whatever the white-space mode.
        /// </summary>
        const char LineSeparator = '\u2028';
        /// <summary>
        /// Emitted on export for spaces that HTML would otherwise collapse. On import it becomes a
        /// plain space, and that space is never subject to collapsing.
        /// </summary>
        const char NonBreakingSpace = '\u00A0';

        /// <summary>
        /// White-space mode of a run, read by ProcessWhitespace through GetValue. Cleanup strips it
        /// from every element's style once processing is finished, so it never reaches the final
        /// document.
        /// </summary>
        internal static readonly StyleProperty WhitespaceProperty = new StyleProperty("normal", true);
        /// <summary>
        /// Marker set on runs left empty by whitespace processing. ProcessWhitespaceCleanup drops
        /// every child whose style contains it.
        /// </summary>
        static readonly StyleProperty RemoveProperty = new StyleProperty(false, false);
        /// <summary>
        /// Lookup table used in both directions: import matches on display value and tag, export
        /// matches on element type. The order of entries therefore decides ties in both directions.
        /// </summary>
        List<ElementMapping> _elementMappings;
        /// <summary>
        /// Content template for image containers. It binds an Image to the container's content,
        /// which import sets to a BitmapImage, and stretches the image to fill.
        /// </summary>
        static readonly DataTemplate ImageTemplate = (DataTemplate)System.Windows.Markup.XamlReader.Load(
             @"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
                            xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml"">
                <Image Source=""{Binding}"" Stretch=""Fill"" />
            </DataTemplate>");
        /// <summary>
        /// Baseline rules that run before any document styles. They assign the display values that
        /// FindMapping relies on, and their attribute selectors turn legacy list type attributes
        /// and table border, frame and rules attributes into CSS declarations.
        /// </summary>
        static readonly CssStylesheet DefaultStylesheet = CssStylesheet.Parse(
            @"html, address,
            blockquote,
            body, dd, div,
            dl, dt, fieldset, form,
            frame, frameset,
            h1, h2, h3, h4,
            h5, h6, noframes,
            ol, p, ul, center,
            dir, hr, menu, pre   { display: block }
            head, meta, title,
            link, style, script { display: none }
            li              { display: list-item }
            table           { display: table }
            tr              { display: table-row }
            thead           { display: table-header-group }
            tbody           { display: table-row-group }
            tfoot           { display: table-footer-group }
            col             { display: table-column }
            colgroup        { display: table-column-group }
            td, th          { display: table-cell }
            th              { font-weight: bolder; text-align: center }
            caption         { text-align: center }
            h1              { font-size: 2em; margin-bottom: .67em }
            h2              { font-size: 1.5em; margin-bottom: .75em }
            h3              { font-size: 1.17em; margin-bottom: .83em }
            h4, p,
            blockquote, ul,
            fieldset, form,
            ol, dl, dir,
            menu            { margin-bottom: 1.12em }
            h5              { font-size: .83em; margin-bottom: 1.5em }
            h6              { font-size: .75em; margin-bottom: 1.67em }
            h1, h2, h3, h4,
            h5, h6, b,
            strong          { font-weight: bolder }
            blockquote      { margin-left: 40px; margin-right: 40px }
            i, cite, em,
            var, address    { font-style: italic }
            pre, tt, code,
            kbd, samp       { font-family: monospace }
            pre             { white-space: pre }
            button, textarea,
            input, select   { display: inline-block }
            big             { font-size: 1.17em }
            small, sub, sup { font-size: .83em }
            sub             { vertical-align: sub }
            sup             { vertical-align: super }
            s, strike, del  { text-decoration: line-through }
            hr              { border-top: 1px inset; -c1-editable: false }
            ol, ul, dir,
            menu, dd        { margin-left: 40px }
            ol              { list-style-type: decimal }
            ol ul, ul ol,
            ul ul, ol ol    { margin-top: 0; margin-bottom: 0 }
            u, ins          { text-decoration: underline }
            center          { text-align: center }
            b               { font-weight: bold }
            a               { color: blue; text-decoration: underline }

            td, th, tr      { vertical-align: inherit }
            tbody, thead, tfoot, table > tr { vertical-align: middle }

            ol[type=1], li[type=1] { list-style-type: decimal; }
            ol[type=a], li[type=a] { list-style-type: lower-alpha; }
            ol[type=A], li[type=A] { list-style-type: upper-alpha; }
            ol[type=i], li[type=i] { list-style-type: lower-roman; }
            ol[type=I], li[type=I] { list-style-type: upper-roman; }
            ul[type=disc], li[type=disc] { list-style-type: disc; }
            ul[type=circle], li[type=circle] { list-style-type: circle; }
            ul[type=square], li[type=square] { list-style-type: square; }

            table[border] > tr > td, table[border] > tr > th,
            table[border] > thead > tr > td, table[border] > thead > tr > th,
            table[border] > tbody > tr > td, table[border] > tbody > tr > th,
            table[border] > tfoot > tr > td, table[border] > tfoot > tr > th {
                border-width: 1px;
                border-style: solid;
            }

            table[border=0] > tr > td, table[border=0] > tr > th,
            table[border=0] > thead > tr > td, table[border=0] > thead > tr > th,
            table[border=0] > tbody > tr > td, table[border=0] > tbody > tr > th,
            table[border=0] > tfoot > tr > td, table[border=0] > tfoot > tr > th {
                border-width: 0px;
            }

            table[rules], table[frame],
            table[rules] > tr > td, 
            table[rules] > tr > th,
            table[rules] > thead > tr > td, 
            table[rules] > thead > tr > th,
            table[rules] > tbody > tr > td, 
            table[rules] > tbody > tr > th,
            table[rules] > tfoot > tr > td, 
            table[rules] > tfoot > tr > th { 
                border-color: black;
            }

            table[rules] { border-collapse: collapse; }

            table[frame=void] { border-style: hidden hidden hidden hidden; }
            table[frame=above] { border-style: solid hidden hidden hidden; }
            table[frame=below] { border-style: hidden hidden solid hidden; }
            table[frame=hsides] { border-style: solid hidden solid hidden; }
            table[frame=lhs] { border-style: hidden hidden hidden solid; }
            table[frame=rhs] { border-style: hidden solid hidden hidden; }
            table[frame=vsides] { border-style: hidden solid hidden solid; }
            table[frame=box],
            table[frame=border] { border-style: solid solid solid solid; }

            table[rules=groups] > thead, 
            table[rules=groups] > tbody, 
            table[rules=groups] > tfoot {
                border-style: solid;
                border-width: 1px;
            }

            table[rules=rows] > tr, 
            table[rules=rows] > thead > tr,
            table[rules=rows] > tbody > tr, 
            table[rules=rows] > tfoot > tr {
                border-style: solid hidden;
                border-width: 1px 0px;
            }

            table[rules=cols] > tr > td, table[rules=cols] > tr > th,
            table[rules=cols] > thead > tr > td, table[rules=cols] > thead > tr > th,
            table[rules=cols] > tbody > tr > td, table[rules=cols] > tbody > tr > th,
            table[rules=cols] > tfoot > tr > td, table[rules=cols] > tfoot > tr > th {
                border-style: none solid;
                border-width: 0px 1px;
            }

            table[rules=all] > tr > td, table[rules=all] > tr > th,
            table[rules=all] > thead > tr > td, table[rules=all] > thead > tr > th,
            table[rules=all] > tbody > tr > td, table[rules=all] > tbody > tr > th,
            table[rules=all] > tfoot > tr > td, table[rules=all] > tfoot > tr > th {
                border-style: solid;
                border-width: 1px;
            }");

        /// <summary>
        /// Builds a mapping whose import gathers child content into a new T and whose export only
        /// creates a bare element with the same tag. Convert adds styles and children afterwards.
        /// </summary>
        private ElementMapping ContainerMapping<T>(string tag, string display) where T : C1TextElement, new() {
            return new ElementMapping(tag, display, typeof(T), ConvertContainerFromHtml<T>, e => new C1HtmlElement(tag));
        }

        /// <summary>
        /// Initializes a new instance of the HtmlFilter class.
        /// </summary>
        public HtmlFilter() {
            // Entry order matters. On import, an element whose tag is not listed takes the last
            // entry with the same display, so an h1 becomes a C1Section. On export, the first
            // entry whose type fits wins, so every C1TableRowGroup is written as tbody and the two
            // img entries are chosen by container type.
            _elementMappings = new List<ElementMapping>() {
                new ElementMapping("table", "table", typeof(C1Table), ConvertTableFromHtml, ConvertTableToHtml),
                ContainerMapping<C1TableRow>("tr", "table-row"),
                ContainerMapping<C1TableRowGroup>("tbody", "table-row-group"),
                ContainerMapping<C1TableRowGroup>("thead", "table-header-group"),
                ContainerMapping<C1TableRowGroup>("tfoot", "table-footer-group"),
                new ElementMapping("td", "table-cell", typeof(C1TableCell), ConvertCellFromHtml, ConvertCellToHtml),
                new ElementMapping("a", "inline", typeof(C1Hyperlink), ConvertHyperlinkFromHtml, ConvertHyperlinkToHtml),
                new ElementMapping("img", "inline", typeof(C1InlineUIContainer), ConvertImageFromHtml, ConvertImageToHtml),
                new ElementMapping("img", "block", typeof(C1BlockUIContainer), ConvertImageFromHtml, ConvertImageToHtml),
                ContainerMapping<C1Document>("body", "block"),
                ContainerMapping<C1Paragraph>("p", "block"),
                new ElementMapping("ol", "block", typeof(C1List), ConvertListFromHtml, ConvertListToHtml),
                new ElementMapping("ul", "block", typeof(C1List), ConvertListFromHtml, ConvertListToHtml),
                ContainerMapping<C1ListItem>("li", "list-item"),
                new ElementMapping("span", "inline", typeof(C1Span), ConvertSpanFromHtml, e => new C1HtmlElement("span")),
                ContainerMapping<C1Section>("div", "block"),
            };
        }
        /// <summary>
        /// Converts html string to C1Document.
        /// </summary>
        /// <param name="html">Html text to be converted to document.</param>
        /// <returns>C1Document with converted content.</returns>
        public C1Document ConvertToDocument(string html) {
            return ConvertToDocument(html, null);
        }
        /// <summary>
        /// Converts html string to C1Document.
        /// </summary>
        /// <param name="html">Html text to be converted to document.</param>
        /// <param name="baseUri">Base uri to resolve links.</param>
        /// <returns>C1Document with converted content.</returns>
        public C1Document ConvertToDocument(string html, Uri baseUri) {
            // The base address is stored on the parsed tree, where hyperlink and image conversion
            // read it to resolve relative references.
            var htmlDoc = ConvertToHtmlDocument(html);
            htmlDoc.BaseUri = baseUri;
            return ConvertToDocument(htmlDoc);
        }
        /// <summary>
        /// Parses html to an html document tree.
        /// </summary>
        /// <param name="html">Html string to parse.</param>
        /// <returns>Parsed html document.</returns>
        public C1HtmlDocument ConvertToHtmlDocument(string html) {
            return HtmlDocumentBuilder.Parse(html);
        }
        /// <summary>
        /// Converts html document to C1Document.
        /// </summary>
        /// <param name="htmlDoc">Html document to convert.</param>
        /// <returns>Converted C1Document.</returns>
        public C1Document ConvertToDocument(C1HtmlDocument htmlDoc) {
            // Styles must be computed first because mapping lookup and table conversion both read
            // each element's computed display.
            ComputeStyle(htmlDoc);
            var doc = new C1Document();
            // Find body element.
            foreach (var htmlElement in htmlDoc.Root.Children.OfType<C1HtmlElement>()) {
                // Only a body among the root's direct children is converted. If there is none, the
                // returned document stays empty apart from whitespace processing.
                if (htmlElement.Name == "body") {
                    // The body's id, title and computed style go onto the returned document
                    // itself, because the nested element created next is discarded.
                    ApplyStyleAndAttributes(htmlElement, doc);
                    // The body maps to a nested C1Document created under doc, so its content
                    // arrives one level too deep and is lifted up below.
                    Convert(doc, htmlElement);
                    // body element will become the container w/ a child. let's replace the body node with
                    // its children so that we don't have an extra child.
                    var body = doc.Children.FirstOrDefault();
                    // No child exists when a ConvertingHtmlNode handler marked the body as handled
                    // and added nothing.
                    if (body == null) {
                        break;
                    }

                    Remove(body);
                    // The children are copied into a list and the nested collection is cleared
                    // before re-adding. This releases each child from the discarded element before
                    // it joins doc.
                    var children = body.Children.ToList();
                    body.PreventCollectionChanged = true;
                    body.Children.Clear();
                    body.PreventCollectionChanged = false;

                    foreach (var child in children) {
                        AddElement(doc, child);
                    }
                    break;
                }
            }
            // Whitespace is processed only on the finished tree, because a run's treatment depends
            // on its neighbours across element boundaries.
            ProcessWhitespace(doc);
            return doc;
        }

        /// <summary>
        /// Occurs before converting Html node to C1Document node.
        /// </summary>
        public event EventHandler<ConvertingHtmlNodeEventArgs> ConvertingHtmlNode;

        /// <summary>
        /// Occurs after converting Html node to C1Document node.
        /// </summary>
        public event EventHandler<ConvertedHtmlNodeEventArgs> ConvertedHtmlNode;

        /// <summary>
        /// Converts Html node to C1Document element node.
        /// </summary>
        /// <param name="parent">Html document element to create new element as a child of.</param>
        /// <param name="node">Html node to convert.</param>
        public void Convert(C1TextElement parent, C1HtmlNode node) {
            // A handler that sets Handled takes over the node entirely: nothing is created, and
            // ConvertedHtmlNode is not raised for it.
            if (ConvertingHtmlNode != null) {
                var e = new ConvertingHtmlNodeEventArgs(parent, node);
                ConvertingHtmlNode(this, e);
                if (e.Handled) {
                    return;
                }
            }

            C1TextElement element;

            var text = node as C1HtmlText;
            if (text != null) {
                // Text keeps its raw characters here. Collapsing and line-break handling wait
                // until ProcessWhitespace.
                element = new C1Run() { Text = text.Text };
                AddElement(parent, element);
            }
            else {
                var htmlElement = (C1HtmlElement)node;

                // Script and style content never becomes document text. Style blocks in head are
                // read separately by ComputeStyle.
                if (htmlElement.Name == "script" || htmlElement.Name == "style") {
                    return;
                }

                // ParseTag receives the parent but the default implementation ignores it. The
                // caller attaches the result before applying its style.
                element = ParseTag(new HtmlFragment(htmlElement), htmlElement.Document.BaseUri, parent);
                AddElement(parent, element);
                // When ParseTag unwrapped a span into its single run, the span's id, title and
                // style land on that run.
                ApplyStyleAndAttributes(htmlElement, element);
            }
            if (ConvertedHtmlNode != null) {
                ConvertedHtmlNode(this, new ConvertedHtmlNodeEventArgs(node, element));
            }
        }
        
        /// <summary>
        /// Builds the document element for one HTML element; derived filters change how chosen
        /// tags are built. The caller adds the result to the parent and applies its style.
        /// </summary>
        protected virtual C1TextElement ParseTag(HtmlFragment hf, Uri baseUri, C1TextElement parent) {
            var htmlElement = hf.Node;
            // find mapping
            var mapping = FindMapping(htmlElement);
            // Example: a head element has display none, no entry matches, and it falls back to a
            // span wrapper around its converted children.
            if (mapping != null) {
                return mapping.ConvertFromHtml(htmlElement);
            } else {
                return ConvertSpanFromHtml(htmlElement);
            }
        }

        /// <summary>
        /// Copies the id, then the title as a tooltip with HTML entities decoded, then lets
        /// HtmlStyleFilter apply the computed CSS.
        /// </summary>
        static void ApplyStyleAndAttributes(C1HtmlElement htmlElement, C1TextElement element) {
            string id;
            if (htmlElement.Attributes.TryGetValue("id", out id)) {
                element.Id = id;
            }
            string tooltip;
            if (htmlElement.Attributes.TryGetValue("title", out tooltip)) {
                element.InternalSetValue(C1TextElement.ToolTipProperty, HttpUtility.HtmlDecode(tooltip));
            }

            HtmlStyleFilter.ApplyComputedStyle(htmlElement, element);
        }

        /// <summary>
        /// Elements without a computed display count as inline. Among entries with the same
        /// display, an exact tag match (case-insensitive) returns at once; otherwise the last such
        /// entry is used. Example: b is inline, no inline entry has tag b, so the span entry is
        /// chosen; th has display table-cell, so it takes the td entry. A display that no entry
        /// has, such as inline-block, returns null.
        /// </summary>
        ElementMapping FindMapping(C1HtmlElement element) {
            object display;
            if (!element.TryGetStyleValue(CssProperty.Display, out display)) {
                display = "inline";
            }

            ElementMapping other = null;
            foreach (var m in _elementMappings) {
                if (m.Display.Equals(display)) {
                    if (m.HtmlTag.Equals(element.Name, StringComparison.OrdinalIgnoreCase)) {
                        return m;
                    } else {
                        other = m;
                    }
                }
            }

            return other;
        }

        /// <summary>
        /// Traverses the whole document depth-first with an explicit stack and rewrites each run's
        /// text according to its white-space mode. Empty results are only marked at this stage;
        /// ProcessWhitespaceCleanup then prunes them and strips the white-space property.
        /// </summary>
        static void ProcessWhitespace(C1Document document) {
            var stack = new Stack<C1TextElement>();
            stack.Push(document);
            
            while (stack.Count > 0) {
                var element = stack.Pop();

                // Children are pushed before the element is handled, so later siblings come off
                // the stack before earlier ones.
                foreach (var child in element.Children) {
                    stack.Push(child);
                }

                var run = element as C1Run;
                if (run != null) {
                    var whitspace = run.GetValue<string>(WhitespaceProperty);
                    // The modes normal, nowrap and pre-line collapse spaces. Line breaks are kept
                    // for every mode except normal and nowrap, for example pre and pre-line.
                    var collapseWs = CollapseWs(whitspace);
                    var keepLineBreaks = whitspace != "normal" && whitspace != "nowrap";
                    var sb = new StringBuilder(run.Text.Length);
                    for (var i = 0; i < run.Text.Length; i++) {
                        var ch = run.Text[i];
                        switch (ch) {
                            case '\n':
                            case '\r':
                            case '\t':
                            case ' ':
                                // A newline in a mode that keeps breaks leaves the switch and is
                                // appended unchanged. In the other modes it is treated exactly
                                // like a space.
                                if (ch == '\n' || ch == '\r') {
                                    if (keepLineBreaks) {
                                        break;
                                    }
                                    ch = ' ';
                                }
                                // A space is dropped when the next character is whitespace, or
                                // when it ends the run and is followed by nothing or a block
                                // boundary. At the start of the output it is also dropped when
                                // preceded by nothing, a block boundary, or whitespace in a
                                // collapsing run. Example: "a  b" gives "a b", and a leading space
                                // at the start of a paragraph disappears.
                                if (collapseWs) {
                                    bool collapse = false;
                                    if (i == run.Text.Length - 1) {
                                        // The search skips inline element tags, so text in a
                                        // neighbouring inline element counts as continuing
                                        // content.
                                        var next = FindContent(run.ContentEnd, LogicalDirection.Forward);
                                        collapse = next == null || next.Symbol is Tag;
                                    }
                                    else {
                                        collapse = IsWhitespace(run.Text[i + 1]);
                                    }
                                    if (!collapse && sb.Length == 0) {
                                        var prev = FindContent(run.ContentStart, LogicalDirection.Backward);
                                        collapse = prev == null || prev.Symbol is Tag || 
                                            (IsWhitespace(prev.Symbol) && CollapseWs(prev.Element.GetValue<string>(WhitespaceProperty)));
                                    }
                                    if (collapse) {
                                        continue;
                                    }
                                    // The one surviving character is always a plain space, so a
                                    // kept tab also becomes a space.
                                    sb.Append(' ');
                                    continue;
                                }
                                // Non-collapsing modes such as pre keep spaces and tabs exactly as
                                // written.
                                break;
                            // A converted br becomes '\n' in every mode, so explicit breaks
                            // survive even where source newlines were flattened to spaces.
                            case LineSeparator:
                                sb.Append('\n');
                                continue;
                            // Appended straight away, before any collapse check, so a non-breaking
                            // space is never removed. The check on the next character also does
                            // not treat it as whitespace.
                            case NonBreakingSpace:
                                sb.Append(' ');
                                continue;
                        }
                        sb.Append(ch);
                    }
                    run.Text = sb.ToString();

                    // remove empty runs.
                    if (run.Text.Length == 0) {
                        // Removal is deferred to cleanup so the tree stays intact while the
                        // remaining runs inspect their neighbours through text pointers.
                        run.SetValue(RemoveProperty, true);
                    }
                    // Do not allow text to be *only* zero-width space.
                    else if (run.Text == ZeroWidthSpace.ToString()) {
                        // The run is emptied but not marked for removal, so the empty run that
                        // export wrote as a zero-width space comes back as an empty run.
                        run.Text = "";
                    }
                }
            }
            ProcessWhitespaceCleanup(null, document);
        }

        /// <summary>
        /// Recursively removes children marked for removal and renumbers the survivors. Their
        /// Index, PreviousSibling and NextSibling are rewritten to match the new order. The index
        /// advances only for kept children, because a removal shifts the next child into the same
        /// slot.
        /// </summary>
        static void ProcessWhitespaceCleanup(C1TextElement parent, C1TextElement element) {
            element.Style.Remove(WhitespaceProperty);

            C1TextElement prev = null;
            var index = 0;
            while (index < element.Children.Count) {
                var e = element.Children[index];
                if (e.Style.ContainsKey(RemoveProperty)) {
                    // The flag is raised only for the duration of the single removal.
                    element.UnsafeCollectionChange = true;
                    element.Remove(index, 1);
                    element.UnsafeCollectionChange = false;
                }
                else {
                    e.Index = index++;
                    e.PreviousSibling = prev;
                    e.NextSibling = null;
                    if (prev != null) {
                        prev.NextSibling = e;
                    }
                    prev = e;
                    ProcessWhitespaceCleanup(element, e);
                }
            }
        }

        static bool IsWhitespace(char ch) {
            return ch == ' ' || ch == '\t' || ch == '\n' || ch == '\r';
        }

        /// <summary>
        /// Pointer symbols are either characters or tag objects; only a character can count as
        /// whitespace.
        /// </summary>
        static bool IsWhitespace(object c) {
            return c is char && IsWhitespace((char)c);
        }

        /// <summary>
        /// Returns the first position in the given direction whose symbol is content or the tag of
        /// a block element, or null at the document edge. Inline boundaries are therefore stepped
        /// over, while block boundaries stop the search.
        /// </summary>
        static C1TextPointer FindContent(C1TextPointer pos, LogicalDirection direction) {
            return pos.Enumerate(direction).FirstOrDefault(p => {
                var sym = p.Symbol;
                var tag = sym as Tag;
                return tag == null || tag.Element is C1Block;
            });
        }
        /// <summary>
        /// These are the modes in which runs of spaces collapse to one.
        /// </summary>
        static bool CollapseWs(string ws) {
            return ws == "normal" || ws == "nowrap" || ws == "pre-line";
        }

        /// <summary>
        /// Rules from the defaults come first, followed by rulesets from every style element
        /// directly under head, in document order. Because later declarations overwrite earlier
        /// ones, document styles override the defaults for the same property.
        /// </summary>
        static void ComputeStyle(C1HtmlDocument document) {
            var stylesheet = new CssStylesheet(DefaultStylesheet);
            var head = document.Root.Children.OfType<C1HtmlElement>().FirstOrDefault(c => c.Name == "head");
            if (head != null) {
                foreach (var c in head.Children.OfType<C1HtmlElement>()) {
                    if (c.Name == "style") {
                        var text = new StringBuilder();
                        foreach (var t in c.Children.OfType<C1HtmlText>()) {
                            text.Append(t.Text);
                        }
                        var css = CssStylesheet.Parse(text.ToString());
                        stylesheet.Rulesets.AddRange(css.Rulesets);
                    }
                }
            }
            ComputeStyle(document.Root, stylesheet);
        }

        /// <summary>
        /// Precedence is fixed by the order of writes: matching rulesets in list order, then
        /// presentational attributes, then the inline style attribute, each overwriting the
        /// previous value. Clearing first makes a repeated computation start from nothing instead
        /// of mixing with earlier results.
        /// </summary>
        static void ComputeStyle(C1HtmlElement element, CssStylesheet stylesheet) {
            element.ComputedStyle.Clear();

            // Apply style sheet.
            foreach (var ruleset in stylesheet.Rulesets) {
                if (ruleset.Match(element)) {
                    AddDeclarations(element, ruleset.Declarations);
                }
            }

            ComputeAttributeStyle(element);

            // Apply inline style.
            string style;
            if (element.Attributes.TryGetValue("style", out style)) {
                AddDeclarations(element, CssStylesheet.ParseDeclarations(style));
            }

            // Compute style for child elements.
            foreach (var child in element.Children.OfType<C1HtmlElement>()) {
                ComputeStyle(child, stylesheet);
            }
        }

        /// <summary>
        /// Translates legacy HTML attributes into computed CSS. The groups are separate switches
        /// because one element name can fall into several of them; table, for example, takes
        /// cellspacing, bgColor and border.
        /// </summary>
        static void ComputeAttributeStyle(C1HtmlElement element) {
            string value;
            switch (element.Name) {
                case "font":
                case "basefont":
                    ParseAndApply(element, "face", CssProperty.FontFamily);
                    ParseAndApply(element, "color", CssProperty.Color);
                    if (element.Attributes.ContainsKey("size")) {
                        value = element.Attributes["size"];
                        // A signed size sets a relative size first, but the integer parse below
                        // can still overwrite it. Example: size "+2" parses as 2 and becomes 10px,
                        // while "-1" parses as -1, falls outside 1..7, and keeps "smaller".
                        if (value.StartsWith("+", StringComparison.Ordinal)) {
                            element.ComputedStyle[CssProperty.FontSize] = "larger";
                        }
                        else if (value.StartsWith("-", StringComparison.Ordinal)) {
                            element.ComputedStyle[CssProperty.FontSize] = "smaller";
                        }
                        int size;
                        if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out size) ||
                            size < 1 || size > 7) {
                            break;
                        }
                        // Sizes 1 to 7 map linearly to pixels: 3 gives 12px, and 7 gives 20px.
                        element.ComputedStyle[CssProperty.FontSize] = new C1CssLength(size * 2 + 6, C1CssUnit.Px);
                    }

                    break;

                case "img":
                    ParseAndApply(element, "hspace", CssProperty.MarginLeft);
                    ParseAndApply(element, "vspace", CssProperty.MarginTop);
                    break;

                case "table":
                    ParseAndApply(element, "cellspacing", CssProperty.BorderSpacing);
                    break;

                case "th":
                case "td":
                    // Finds the table that owns the cell, whether the cell sits in a row, a row
                    // group, or a row inside a row group, so that the table's cellpadding becomes
                    // the cell's padding.
                    var parent = element.Parent;
                    if (parent != null && new[] { "tr", "thead", "tbody", "tfoot" }.Contains(parent.Name)) {
                        parent = parent.Parent;
                        if (parent != null && new[] { "thead", "tbody", "tfoot" }.Contains(parent.Name)) {
                            parent = parent.Parent;
                        }
                    }
                    if (parent != null && parent.Name == "table") {
                        ParseAndApply(element, parent.Attributes, "cellpadding", CssProperty.Padding);
                    }
                    break;
            }
            switch (element.Name) {
                case "body":
                case "table":
                case "tr":
                case "th":
                case "td":
                    ParseAndApply(element, "bgColor", CssProperty.Background);
                    break;
            }

            switch (element.Name) {
                case "table":
                case "img":
                    if (element.Attributes.ContainsKey("border")) {
                        // Any border attribute makes all four sides solid; its value then sets the
                        // width, so border="2" gives 2px.
                        element.ComputedStyle[CssProperty.BorderLeftStyle] =
                            element.ComputedStyle[CssProperty.BorderTopStyle] =
                            element.ComputedStyle[CssProperty.BorderRightStyle] =
                            element.ComputedStyle[CssProperty.BorderBottomStyle] = "solid";
                        ParseAndApply(element, "border", CssProperty.BorderWidth);
                    }
                    break;
            }
            switch (element.Name) {
                case "col":
                case "colgroup":
                case "tbody":
                case "td":
                case "tfoot":
                case "th":
                case "thead":
                case "tr":
                    ParseAndApply(element, "valign", CssProperty.VerticalAlign);
                    break;
            }
            // These apply to every element name. A plain number gains px and other values are
            // parsed as CSS, so align="center" becomes text-align center.
            ParseAndApply(element, "width", CssProperty.Width);
            ParseAndApply(element, "height", CssProperty.Height);
            ParseAndApply(element, "align", CssProperty.TextAlign);
        }

        static void ParseAndApply(C1HtmlElement element, string attribute, CssProperty property) {
            ParseAndApply(element, element.Attributes, attribute, property);
        }

        /// <summary>
        /// A value made only of digits gains "px", so "10" is parsed as "10px", while "50%" or
        /// "auto" is parsed as written. The property's parser may return several entries, for
        /// example for a shorthand, and all of them are merged.
        /// </summary>
        static void ParseAndApply(C1HtmlElement element, IDictionary<string, string> attributes, string attribute, CssProperty property) {
            string value;
            if (attributes.TryGetValue(attribute, out value)) {
                var index = 0;
                if (Regex.Match(value, "^[0-9]+$").Success) {
                    value += "px";
                }
                AddDeclarations(element, property.Parse(CssTokenizer.Tokenize(value, false), ref index));
            }
        }

        /// <summary>
        /// Later writes replace earlier values for the same property, which is what gives the
        /// precedence used in ComputeStyle.
        /// </summary>
        static void AddDeclarations(C1HtmlElement element, Dictionary<CssProperty, object> declarations) {
            foreach (var pair in declarations) {
                element.ComputedStyle[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Converts C1Document to Html string.
        /// </summary>
        /// <param name="doc">C1Document to be converted.</param>
        /// <returns>Html string with converted document content.</returns>
        public string ConvertFromDocument(C1Document doc) {
            // Defaults to shared classes in a head style block.
            return ConvertFromDocument(doc, HtmlEncoding.StyleSheet);
        }

        /// <summary>
        /// Converts C1Document to Html string.
        /// </summary>
        /// <param name="doc">C1Document to be converted.</param>
        /// <param name="encoding">Define representation of general styles.</param>
        /// <returns>Html string with converted document content.</returns>
        public string ConvertFromDocument(C1Document doc, HtmlEncoding encoding) {
            // A document with no children and no style yields an empty string rather than an empty
            // html skeleton.
            if (doc.Children.Count == 0 && doc.Style.Count == 0) {
                return "";
            }
            return ConvertToHtmlDocument(doc, encoding).ToString();
        }

        /// <summary>
        /// Converts C1Document to html document.
        /// </summary>
        /// <param name="doc">C1Document to be converted.</param>
        /// <param name="encoding">Define representation of general styles.</param>
        /// <returns>Html document w/ converted document content.</returns>
        public C1HtmlDocument ConvertToHtmlDocument(C1Document doc, HtmlEncoding encoding) {
            var htmlDoc = new C1HtmlDocument();
            htmlDoc.Root = new C1HtmlElement("html");
            // The head is created before the content so a style block can be appended to it once
            // the classes are known.
            var head = new C1HtmlElement("head");
            htmlDoc.Root.Add(head);
            // The document itself goes through the mapping table, so it arrives as a body element
            // under html.
            Convert(htmlDoc.Root, doc);
            
            // Inline mode writes each element's style attribute. Otherwise identical style sets
            // share a class, and the class rules are written as ".c0 { color: red } .c1 { ... }".
            if (encoding == HtmlEncoding.Inline) {
                SerializeStyleInline(htmlDoc.Root);
            }
            else {
                var styles = new List<Dictionary<string, string>>();
                CollectStyles(htmlDoc.Root, styles);
                var b = new StringBuilder();
                for (var i = 0; i < styles.Count; i++) {
                    b.Append(".c");
                    b.Append(i);
                    b.Append(" { ");
                    PrintStyle(styles[i], b);
                    b.Append(" } ");
                }
                // The style element is added only when at least one element ended up with a class.
                if (b.Length > 0) {
                    var style = new C1HtmlElement("style");
                    style.Attributes["type"] = "text/css";
                    style.Add(new C1HtmlText(b.ToString()));
                    head.Add(style);
                }
            }
            return htmlDoc;
        }

        /// <summary>
        /// Occurs before converting C1Document node to Html node.
        /// </summary>
        public event EventHandler<ConvertingTextElementEventArgs> ConvertingTextElement;

        /// <summary>
        /// Occurs after converting C1Document node to Html node.
        /// </summary>
        public event EventHandler<ConvertedTextElementEventArgs> ConvertedTextElement;

        /// <summary>
        /// Converts C1Document element node to Html node.
        /// </summary>
        /// <param name="parent">Document element to create new element as a child of.</param>
        /// <param name="element">Document element to convert.</param>
        public void Convert(C1HtmlElement parent, C1TextElement element) {
            // A handler that sets Handled takes over the element: no HTML is created, and
            // ConvertedTextElement is not raised.
            if (ConvertingTextElement != null) {
                var e = new ConvertingTextElementEventArgs(parent, element);
                ConvertingTextElement(this, e);
                if (e.Handled) {
                    return;
                }
            }
            IEnumerable<C1HtmlNode> convertedNode;

            var run = element as C1Run;
            if (run != null) {
                // An unstyled run adds its text and br nodes directly to the parent. A styled run
                // is wrapped in a span that carries its style.
                if (run.Style.Count == 0) {
                    convertedNode = ConvertRunToHtml(run);
                    parent.AddRange(convertedNode);
                } else {
                    var span = new C1HtmlElement("span");
                    ComputeStyleAndAttributes(element, span);
                    span.AddRange(ConvertRunToHtml(run));
                    
                    parent.Add(span);
                    convertedNode = new[] { span };
                }
            }
            else {
                // Collects the element's type and all its base types, so the first table entry
                // whose type is anywhere in that chain is chosen.
                var types = new List<Type>() { element.GetType() };
                while (types.Last().BaseType != null) {
                    types.Add(types.Last().BaseType);
                }
                var mapping = _elementMappings.FirstOrDefault(m => types.Contains(m.TextElementType));
                // Elements with no entry become div if they are blocks and span otherwise.
                var htmlElement = mapping != null ? mapping.ConvertToHtml(element) :
                    (element is C1Block ? new C1HtmlElement("div") : new C1HtmlElement("span"));
                ComputeStyleAndAttributes(element, htmlElement);
                
                // Children are converted into the new element before it joins the parent, so
                // ConvertedTextElement always sees a complete subtree.
                foreach (var child in element.Children) {
                    Convert(htmlElement, child);
                }

                parent.Add(htmlElement);
                convertedNode = new[] { htmlElement };
            }

            if (ConvertedTextElement != null) {
                ConvertedTextElement(this, new ConvertedTextElementEventArgs(element, convertedNode));
            }
        }

        /// <summary>
        /// An id or title already set by the mapping's converter or by HtmlStyleFilter is kept; the
        /// element's own value fills only missing attributes.
        /// </summary>
        private static void ComputeStyleAndAttributes(C1TextElement element, C1HtmlElement htmlElement) {
            HtmlStyleFilter.ComputeStyle(element, htmlElement);
            
            if (!String.IsNullOrEmpty(element.Id) && !htmlElement.Attributes.ContainsKey("id")) {
                htmlElement.Attributes["id"] = element.Id;
            }

            object tooltip;
            element.Style.TryGetValue(C1TextElement.ToolTipProperty, out tooltip);
            if (tooltip is string && !htmlElement.Attributes.ContainsKey("title")) {
                htmlElement.Attributes["title"] = (string)tooltip;
            }
        }

        /// <summary>
        /// Writes each element's serialized computed style as its style attribute, recursing
        /// through child elements. A style attribute that already exists is left untouched.
        /// </summary>
        static void SerializeStyleInline(C1HtmlElement element) {
            var style = CssProperty.Serialize(element.ComputedStyle);
            if (style.Count > 0) {
                var b = new StringBuilder();
                PrintStyle(style, b);
                if (!element.Attributes.ContainsKey("style")) {
                    element.Attributes.Add("style", b.ToString());
                }
            }
            foreach (var c in element.Children.OfType<C1HtmlElement>()) {
                SerializeStyleInline(c);
            }
        }

        /// <summary>
        /// Writes "key: value; " for each entry, then trims the final separator. Example: color red
        /// and font-size 12px give "color: red; font-size: 12px".
        /// </summary>
        static void PrintStyle(Dictionary<string, string> style, StringBuilder styleString) {
            foreach (var item in style) {
                styleString.Append(item.Key);
                styleString.Append(": ");
                styleString.Append(item.Value);
                styleString.Append("; ");
            }
            if (styleString.Length > 1) {
                styleString.Remove(styleString.Length - 2, 2);
            }
        }

        /// <summary>
        /// Gives each element with a non-empty style the class "c" plus the index of its style set,
        /// adding a new set the first time it appears. Two elements styled only with color red
        /// therefore both get c0. The list is filled in document order, which fixes the numbering.
        /// </summary>
        static void CollectStyles(C1HtmlElement element, List<Dictionary<string, string>> styles) {
            var style = CssProperty.Serialize(element.ComputedStyle);
            if (style.Count > 0) {
                var i = 0;
                for (; i < styles.Count; i++) {
                    if (AreEqual(style, styles[i])) {
                        break;
                    }
                }
                if (i == styles.Count) {
                    styles.Add(style);
                }
                element.Attributes["class"] = "c" + i;
            }
            foreach (var c in element.Children.OfType<C1HtmlElement>()) {
                CollectStyles(c, styles);
            }
        }

        /// <summary>
        /// Two style sets are equal when they have the same keys with equal values; entry order
        /// does not matter.
        /// </summary>
        static bool AreEqual(Dictionary<string, string> style, Dictionary<string, string> style1) {
            if (style.Count != style1.Count) {
                return false;
            }
            string value;
            foreach (var item in style) {
                if (!style1.TryGetValue(item.Key, out value) || value != item.Value) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A start value is stored only when it is a valid integer other than 1, so a default list
        /// carries no explicit start index.
        /// </summary>
        C1TextElement ConvertListFromHtml(C1HtmlElement htmlElement) {
            var list = ConvertContainerFromHtml<C1List>(htmlElement);
            string value;
            int i;
            if (htmlElement.Attributes.TryGetValue("start", out value) &&
                Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) &&
                i != 1) {
                list.InternalSetValue(C1List.StartIndexProperty, i);
            }
            return list;
        }

        C1HtmlElement ConvertListToHtml(C1TextElement element) {
            C1HtmlElement htmlElement;
            // Numbered and lettered markers become ol, while every other marker style becomes ul.
            // The matching default rules map an ol back to decimal on import.
            switch (element.GetValue<TextMarkerStyle>(C1List.MarkerStyleProperty)) {
                case TextMarkerStyle.LowerRoman:
                case TextMarkerStyle.UpperRoman:
                case TextMarkerStyle.LowerLatin:
                case TextMarkerStyle.UpperLatin:
                case TextMarkerStyle.Decimal:
                    htmlElement = new C1HtmlElement("ol");
                    break;
                default:
                    htmlElement = new C1HtmlElement("ul");
                    break;
            }
            var start = element.GetValue<int>(C1List.StartIndexProperty);
            // Written only when it differs from 1, mirroring import.
            if (start != 1) {
                htmlElement.Attributes["start"] = start.ToString(CultureInfo.InvariantCulture);
            }
            return htmlElement;
        }

        /// <summary>
        /// Columns come first, from col and colgroup children. Then the first header group is
        /// converted, then the remaining children in source order, and the first footer group last,
        /// whatever their position in the markup. Only element children are converted, so text
        /// directly inside table is ignored.
        /// </summary>
        C1TextElement ConvertTableFromHtml(C1HtmlElement htmlElement) {
            object display;
            var table = new C1Table();

            AddColumns(htmlElement, table, C1Length.Auto);

            var thead =
                htmlElement.Children.OfType<C1HtmlElement>().FirstOrDefault(el =>
                    el.TryGetStyleValue(CssProperty.Display, out display) && "table-header-group".Equals(display));

            var tfoot =
                htmlElement.Children.OfType<C1HtmlElement>().FirstOrDefault(el =>
                    el.TryGetStyleValue(CssProperty.Display, out display) && "table-footer-group".Equals(display));

            if (thead != null) {
                Convert(table, thead);
            }
            foreach (var child in htmlElement.Children.OfType<C1HtmlElement>()) {
                child.TryGetStyleValue(CssProperty.Display, out display);
                // Column elements are skipped here because AddColumns already consumed them.
                if (child != thead && child != tfoot &&
                    !"table-column-group".Equals(display) && !"table-column".Equals(display)) {
                    Convert(table, child);
                }
            }
            if (tfoot != null) {
                Convert(table, tfoot);
            }
            return table;
        }

        /// <summary>
        /// Adds one C1TableColumn per column element, using an explicit width when present and
        /// defaultWidth otherwise. Percentages stay relative, while other units are converted to a
        /// fixed length against the table.
        /// </summary>
        void AddColumns(C1HtmlElement element, C1Table table, C1Length defaultWidth) {
            object display;
            foreach (var columnElement in element.Children.OfType<C1HtmlElement>()) {
                columnElement.TryGetStyleValue(CssProperty.Display, out display);
                var isGroup = "table-column-group".Equals(display);
                if ("table-column".Equals(display) || isGroup) {
                    var width = defaultWidth;
                    object w;
                    if (columnElement.TryGetStyleValue(CssProperty.Width, out w) && w is C1CssLength) {
                        var length = (C1CssLength)w;
                        if (length.Unit == C1CssUnit.Percent) {
                            width = new C1Length(length.Value, C1LengthUnitType.Percent);
                        }
                        else {
                            width = new C1Length(HtmlStyleFilter.ComputeLength(table, length));
                        }
                    }
                    var span = 1;
                    string value;
                    if (columnElement.Attributes.TryGetValue("span", out value)) {
                        Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out span);
                        // A missing or unparsable span leaves 1 or 0, and zero or negative values
                        // are raised to 1, so span="3" adds three columns and span="x" adds one.
                        span = Math.Max(1, span);
                    }
                    // A colgroup with child elements recurses with its own width as their default,
                    // and its span attribute is then ignored. An empty colgroup adds span columns
                    // itself.
                    if (isGroup && columnElement.Children.OfType<C1HtmlElement>().Any()) {
                        AddColumns(columnElement, table, width);
                    }
                    else {
                        object background = null;
                        // Only a background that is a Brush is kept; any other value leaves the
                        // column without one.
                        columnElement.TryGetStyleValue(CssProperty.BackgroundColor, out background);
                        for (var i = 0; i < span; i++) {
                            table.Columns.Add(new C1TableColumn() { Width = width, Background = background as Brush });
                        }
                    }
                }
            }
        }

        C1HtmlElement ConvertTableToHtml(C1TextElement element) {
            var htmlElement = new C1HtmlElement("table");
            var table = element as C1Table;
            if (table != null) {
                foreach (var column in table.Columns) {
                    var col = new C1HtmlElement("col");
                    // Auto or other unit types write no width, leaving the col unsized.
                    switch (column.Width.UnitType) {
                        case C1LengthUnitType.Percent:
                            col.ComputedStyle[CssProperty.Width] = new C1CssLength(column.Width.Value, C1CssUnit.Percent);
                            break;
                        case C1LengthUnitType.Pixel:
                            col.ComputedStyle[CssProperty.Width] = new C1CssLength(column.Width.Value, C1CssUnit.Px);
                            break;
                    }
                    // Only solid color brushes are written back; other brushes have no CSS color
                    // to map to.
                    var background = column.Background as SolidColorBrush;
                    if (background != null) {
                        col.ComputedStyle[CssProperty.BackgroundColor] = background;
                    }
                    htmlElement.Add(col);
                }
            }
            return htmlElement;
        }

        C1TextElement ConvertHyperlinkFromHtml(C1HtmlElement htmlElement) {
            var hyperlink = ConvertContainerFromHtml<C1Hyperlink>(htmlElement);
            string value;
            if (htmlElement.Attributes.TryGetValue("href", out value)) {
                // Relative references are resolved against the document's base address.
                hyperlink.NavigateUri = ResolveUri(value, htmlElement.Document.BaseUri);
            }
            if (htmlElement.Attributes.TryGetValue("target", out value)) {
                hyperlink.TargetName = value;
            }
            return hyperlink;
        }

        C1HtmlElement ConvertHyperlinkToHtml(C1TextElement element) {
            var htmlElement = new C1HtmlElement("a");
            var hyperlink = element as C1Hyperlink;
            if (hyperlink != null) {
                if (hyperlink.NavigateUri != null && 
                    (!string.IsNullOrEmpty(hyperlink.NavigateUri.OriginalString) || !string.IsNullOrEmpty(hyperlink.NavigateUri.ToString()))) {
                    // The text the link was created from is preferred, so a relative link keeps
                    // its original form.
                    htmlElement.Attributes["href"] = !string.IsNullOrEmpty(hyperlink.NavigateUri.OriginalString) ? hyperlink.NavigateUri.OriginalString : hyperlink.NavigateUri.ToString();
                }
                if (!String.IsNullOrEmpty(hyperlink.TargetName)) {
                    htmlElement.Attributes["target"] = hyperlink.TargetName;
                }
            }
            return htmlElement;
        }

        C1TextElement ConvertCellFromHtml(C1HtmlElement htmlElement) {
            var cell = ConvertContainerFromHtml<C1TableCell>(htmlElement);
            string value;
            int i;
            if (htmlElement.Attributes.TryGetValue("colspan", out value) &&
                Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) {
                cell.InternalSetValue(C1TableCell.ColumnSpanProperty, i);
            }
            if (htmlElement.Attributes.TryGetValue("rowspan", out value) &&
                Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) {
                cell.InternalSetValue(C1TableCell.RowSpanProperty, i);
            }
            return cell;
        }

        C1HtmlElement ConvertCellToHtml(C1TextElement element) {
            var htmlElement = new C1HtmlElement("td");
            var cell = element as C1TableCell;
            if (cell != null) {
                // Spans of 1 or less are omitted, which is the HTML default.
                if (cell.ColumnSpan > 1) {
                    htmlElement.Attributes["colspan"] = cell.ColumnSpan.ToString(CultureInfo.InvariantCulture);
                }
                if (cell.RowSpan > 1) {
                    htmlElement.Attributes["rowspan"] = cell.RowSpan.ToString(CultureInfo.InvariantCulture);
                }
            }
            return htmlElement;
        }

        /// <summary>
        /// Yields the HTML nodes for a run: text nodes, with a br element for each line break. An
        /// empty run yields a single zero-width space so its span keeps content.
        /// </summary>
        static IEnumerable<C1HtmlNode> ConvertRunToHtml(C1Run run) {
            if (String.IsNullOrEmpty(run.Text)) {
                yield return new C1HtmlText(ZeroWidthSpace.ToString());
            }
            else {
                var builder = new StringBuilder(run.Text.Length);
                for (var i = 0; i < run.Text.Length; i++) {
                    // The '\r' of a "\r\n" pair is skipped, so each pair produces a single br
                    // element.
                    if (run.Text[i] == '\r' && i + 1 < run.Text.Length && run.Text[i + 1] == '\n') {
                        continue;
                    }
                    if (run.Text[i] == '\n' || run.Text[i] == '\r') {
                        if (builder.Length > 0) {
                            yield return new C1HtmlText(builder.ToString());
                            builder.Clear();
                        }
                        yield return new C1HtmlElement("br");
                    }
                    else {
                        // Spaces at the start or end of the run, and any space after another
                        // space, become non-breaking. Example: "a  b " becomes "a", space, nbsp,
                        // "b", nbsp.
                        if (run.Text[i] == ' ' && (i == 0 || run.Text[i - 1] == ' ' || i == run.Text.Length - 1)) {
                            builder.Append(NonBreakingSpace.ToString());
                        }
                        else {
                            builder.Append(run.Text[i]);
                        }
                    }
                }
                if (builder.Length > 0) {
                    yield return new C1HtmlText(builder.ToString());
                }
            }
        }

        /// <summary>
        /// A span holding exactly one run without style or id is unwrapped and the run is returned
        /// instead. Convert then applies the span's style and attributes to that run, so the
        /// document avoids an extra wrapper.
        /// </summary>
        C1TextElement ConvertSpanFromHtml(C1HtmlElement htmlElement) {
            var span = ConvertContainerFromHtml<C1Span>(htmlElement);
            var child = span.Children.FirstOrDefault();
            if (span.Children.Count == 1 && child is C1Run && child.Style.Count == 0 && string.IsNullOrEmpty(child.Id)) {
                Remove(child);
                return child;
            }
            return span;
        }

        /// <summary>
        /// Consecutive text nodes and br elements are merged into one run, with LineSeparator
        /// marking each break. The pending text is flushed before any other child is converted.
        /// Example: "a&lt;br&gt;b&lt;i&gt;c&lt;/i&gt;" gives a run "a", LineSeparator, "b",
        /// followed by the converted i element.
        /// </summary>
        T ConvertContainerFromHtml<T>(C1HtmlElement htmlElement) where T : C1TextElement, new() {
            var container = new T();
            var text = new StringBuilder();
            foreach (var node in htmlElement.Children) {
                var t = node as C1HtmlText;
                var e = node as C1HtmlElement;
                if (t != null) {
                    text.Append(t.Text);
                }
                else if (e != null && e.Name == "br") {
                    text.Append(LineSeparator);
                }
                else {
                    // add any text before creating child element so that element order is maintained.
                    if (text.Length > 0) {
                        AddElement(container, new C1Run() { Text = text.ToString() });
                        text.Clear();
                    }

                    Convert(container, node);
                }

            }
            if (text.Length > 0) {
                AddElement(container, new C1Run() { Text = text.ToString() });
            }
            return container;
        }

        C1TextElement ConvertImageFromHtml(C1HtmlElement htmlElement) {
            BitmapImage image = null;

            string src;
            htmlElement.Attributes.TryGetValue("src", out src);
            if (!String.IsNullOrEmpty(src)) {
                // An image without src gets no content. A relative src is resolved against the
                // document's base address.
                image = new BitmapImage(ResolveUri(src, htmlElement.Document.BaseUri));
                // Prevent unhandled exception if image omitted
                image.ImageFailed += (a, b) => { };
            }

            object display;
            htmlElement.TryGetStyleValue(CssProperty.Display, out display);
            C1TextElement uiContainer;
            // Block display gives a block container; any other display, including none, gives an
            // inline container.
            if (!"block".Equals(display)) {
                uiContainer = new C1InlineUIContainer() { Content = image, ContentTemplate = ImageTemplate };
            }
            else {
                uiContainer = new C1BlockUIContainer() { Content = image, ContentTemplate = ImageTemplate };
            }
            return uiContainer;
        }

        C1HtmlElement ConvertImageToHtml(C1TextElement element) {
            var htmlElement = new C1HtmlElement("img");
            if (element is C1BlockUIContainer) {
                // A block container is written with display block so that import recreates a block
                // container.
                htmlElement.ComputedStyle[CssProperty.Display] = "block";
            }
            var image = (element is C1InlineUIContainer ? (element as C1InlineUIContainer).Content : 
                element is C1BlockUIContainer ? (element as C1BlockUIContainer).Content : null)
                as BitmapImage;
            // Only a BitmapImage with a source address produces a src attribute; any other content
            // writes an img element without one.
            if (image != null && image.UriSource != null) {
                htmlElement.Attributes["src"] = image.UriSource.ToString();
            }
            return htmlElement;
        }

        /// <summary>
        /// Leading '~' characters are stripped, so "~/img/a.png" becomes "/img/a.png". A relative
        /// result is then combined with baseUri when one is given. A string that cannot form a URI
        /// yields baseUri, or "/" as a relative URI when there is no base.
        /// </summary>
        private static Uri ResolveUri(string sourceUri, Uri baseUri) {
            try {
                sourceUri = sourceUri.TrimStart('~');
                var absoluteUri = new Uri(sourceUri, UriKind.RelativeOrAbsolute);
                if (!absoluteUri.IsAbsoluteUri && baseUri != null) {
                    absoluteUri = new Uri(baseUri, absoluteUri);
                }
                return absoluteUri;
            }
            catch (UriFormatException) {
                // return some weird uri that won't result in an exception
                return baseUri ?? new Uri("/", UriKind.Relative);
            }
        }

        /// <summary>
        /// One row of the conversion table: tag and display select it on import, the element type
        /// selects it on export, and the two delegates perform each direction.
        /// </summary>
        class ElementMapping {
            public string HtmlTag { get; private set; }
            public string Display { get; private set; }
            public Type TextElementType { get; private set; }
            public Func<C1HtmlElement, C1TextElement> ConvertFromHtml { get; private set; }
            public Func<C1TextElement, C1HtmlElement> ConvertToHtml { get; private set; }

            public ElementMapping(
                string htmlTag, 
                string display, 
                Type elementType, 
                Func<C1HtmlElement, C1TextElement> convertFromHtml,
                Func<C1TextElement, C1HtmlElement> convertToHtml) {
                    HtmlTag = htmlTag;
                    Display = display;
                    TextElementType = elementType;
                    ConvertToHtml = convertToHtml;
                    ConvertFromHtml = convertFromHtml;
            }
        }

        /// <summary>
        /// The parent's PreventCollectionChanged flag is raised only for the single insertion and
        /// lowered right after.
        /// </summary>
        static void AddElement(C1TextElement parent, C1TextElement element) {
            parent.PreventCollectionChanged = true;
            parent.Children.Add(element);
            parent.PreventCollectionChanged = false;
        }
        static void Remove(C1TextElement element) {
            // The parent is captured first so the flag can be lowered on it after the element has
            // been detached.
            var parent = element.Parent;
            parent.PreventCollectionChanged = true;
            element.Remove();
            parent.PreventCollectionChanged = false;
        }
    }
}
