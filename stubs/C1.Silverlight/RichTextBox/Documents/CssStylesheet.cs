// Stand-in for the ComponentOne style sheet reader (C1.Silverlight.RichTextBox.Documents.CssStylesheet): rule
// sets of selectors (type, *, #id, .class, [attr], [attr=value], descendant and '>' child combinators) and
// declarations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace C1.Silverlight.RichTextBox.Documents
{
    public partial class CssStylesheet
    {
        public CssStylesheet()
        {
            Rulesets = new List<CssRuleset>();
        }

        public CssStylesheet(CssStylesheet other) : this()
        {
            Rulesets.AddRange(other.Rulesets);
        }

        public List<CssRuleset> Rulesets { get; private set; }

        public static CssStylesheet Parse(string css)
        {
            var sheet = new CssStylesheet();
            var tokens = CssTokenizer.Tokenize(css, true);
            var i = 0;
            while (i < tokens.Count)
            {
                var prelude = new List<CssToken>();
                while (i < tokens.Count && !tokens[i].IsDelim('{') && !tokens[i].IsDelim(';'))
                {
                    prelude.Add(tokens[i++]);
                }
                if (i >= tokens.Count)
                {
                    break;
                }
                if (tokens[i].IsDelim(';'))
                {
                    // An at-rule without a block ("@import ...;").
                    i++;
                    continue;
                }
                var block = new List<CssToken>();
                var depth = 0;
                for (i++; i < tokens.Count; i++)
                {
                    if (tokens[i].IsDelim('{')) depth++;
                    if (tokens[i].IsDelim('}') && depth-- == 0) break;
                    block.Add(tokens[i]);
                }
                i++;
                if (prelude.Any(t => t.IsDelim('@')))
                {
                    // At-rules (@media, @font-face...) are passed over.
                    continue;
                }
                var selectors = CssSelector.ParseList(prelude);
                if (selectors.Count > 0)
                {
                    sheet.Rulesets.Add(new CssRuleset(selectors, ParseDeclarations(block)));
                }
            }
            return sheet;
        }

        /// <summary>Reads "name: value; ..." into the values it sets; unknown properties are passed over.</summary>
        public static Dictionary<CssProperty, object> ParseDeclarations(string declarations)
        {
            return ParseDeclarations(CssTokenizer.Tokenize(declarations, true));
        }

        static Dictionary<CssProperty, object> ParseDeclarations(List<CssToken> tokens)
        {
            var result = new Dictionary<CssProperty, object>();
            var i = 0;
            while (i < tokens.Count)
            {
                var t = tokens[i];
                if (t.Type != CssTokenType.Ident)
                {
                    i++;
                    continue;
                }
                var j = i + 1;
                while (j < tokens.Count && tokens[j].Type == CssTokenType.Whitespace) j++;
                if (j >= tokens.Count || !tokens[j].IsDelim(':'))
                {
                    SkipDeclaration(tokens, ref i);
                    continue;
                }
                i = j + 1;
                var property = CssProperty.Find(t.Text);
                if (property == null)
                {
                    SkipDeclaration(tokens, ref i);
                    continue;
                }
                foreach (var pair in property.Parse(tokens, ref i))
                {
                    result[pair.Key] = pair.Value;
                }
            }
            return result;
        }

        static void SkipDeclaration(List<CssToken> tokens, ref int i)
        {
            while (i < tokens.Count && !tokens[i].IsDelim(';')) i++;
            i++;
        }
    }

    public partial class CssRuleset
    {
        internal CssRuleset(List<CssSelector> selectors, Dictionary<CssProperty, object> declarations)
        {
            Selectors = selectors;
            Declarations = declarations;
        }

        public List<CssSelector> Selectors { get; private set; }

        public Dictionary<CssProperty, object> Declarations { get; private set; }

        public bool Match(C1HtmlElement element)
        {
            return Selectors.Any(s => s.Match(element));
        }
    }

    public partial class CssSelector
    {
        sealed class Compound
        {
            public string Tag;
            public readonly List<string> Ids = new List<string>();
            public readonly List<string> Classes = new List<string>();
            public readonly List<KeyValuePair<string, string>> Attributes = new List<KeyValuePair<string, string>>();
            /// <summary>How this part joins the part on its left: ' ' descendant, '>' child.</summary>
            public char Combinator = ' ';

            public bool Match(C1HtmlElement e)
            {
                if (Tag != null && !string.Equals(Tag, e.Name, StringComparison.OrdinalIgnoreCase)) return false;
                if (Ids.Any(id => e.Attributes["id"] != id)) return false;
                var classes = (e.Attributes["class"] ?? "").Split(new[] { ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (Classes.Any(c => !classes.Contains(c))) return false;
                foreach (var a in Attributes)
                {
                    var value = e.Attributes[a.Key];
                    if (value == null || (a.Value != null && value != a.Value)) return false;
                }
                return true;
            }
        }

        readonly List<Compound> _parts;

        CssSelector(List<Compound> parts)
        {
            _parts = parts;
        }

        internal static List<CssSelector> ParseList(List<CssToken> tokens)
        {
            var result = new List<CssSelector>();
            var parts = new List<Compound>();
            Compound current = null;
            var combinator = ' ';
            var valid = true;
            Action finish = () =>
            {
                if (current != null) parts.Add(current);
                if (valid && parts.Count > 0) result.Add(new CssSelector(parts));
                parts = new List<Compound>();
                current = null;
                combinator = ' ';
                valid = true;
            };
            for (var i = 0; i < tokens.Count; i++)
            {
                var t = tokens[i];
                if (t.IsDelim(','))
                {
                    finish();
                    continue;
                }
                if (t.Type == CssTokenType.Whitespace || t.IsDelim('>'))
                {
                    if (current != null)
                    {
                        parts.Add(current);
                        current = null;
                        combinator = ' ';
                    }
                    if (t.IsDelim('>')) combinator = '>';
                    continue;
                }
                if (current == null)
                {
                    current = new Compound { Combinator = combinator };
                }
                if (t.Type == CssTokenType.Ident) current.Tag = t.Text;
                else if (t.IsDelim('*')) { }
                else if (t.Type == CssTokenType.Hash) current.Ids.Add(t.Text);
                else if (t.IsDelim('.') && i + 1 < tokens.Count && tokens[i + 1].Type == CssTokenType.Ident) current.Classes.Add(tokens[++i].Text);
                else if (t.IsDelim('['))
                {
                    var inside = new List<CssToken>();
                    for (i++; i < tokens.Count && !tokens[i].IsDelim(']'); i++)
                    {
                        if (tokens[i].Type != CssTokenType.Whitespace) inside.Add(tokens[i]);
                    }
                    if (inside.Count == 1 && inside[0].Type == CssTokenType.Ident)
                    {
                        current.Attributes.Add(new KeyValuePair<string, string>(inside[0].Text, null));
                    }
                    else if (inside.Count == 3 && inside[0].Type == CssTokenType.Ident && inside[1].IsDelim('='))
                    {
                        var v = inside[2].Type == CssTokenType.Number ? inside[2].Number.ToString(CultureInfo.InvariantCulture) : inside[2].Text;
                        current.Attributes.Add(new KeyValuePair<string, string>(inside[0].Text, v));
                    }
                    else valid = false;
                }
                else valid = false;
            }
            finish();
            return result;
        }

        public bool Match(C1HtmlElement element)
        {
            return Match(element, _parts.Count - 1);
        }

        bool Match(C1HtmlElement element, int part)
        {
            if (!_parts[part].Match(element)) return false;
            if (part == 0) return true;
            if (_parts[part].Combinator == '>')
            {
                return element.Parent != null && Match(element.Parent, part - 1);
            }
            for (var p = element.Parent; p != null; p = p.Parent)
            {
                if (Match(p, part - 1)) return true;
            }
            return false;
        }
    }
}
