// Stand-in for the ComponentOne CSS reader's tokenizer and length type (C1.Silverlight.RichTextBox.Documents).
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace C1.Silverlight.RichTextBox.Documents
{
    public enum C1CssUnit { Number, Px, Em, Ex, In, Cm, Mm, Pt, Pc, Percent }

    public partial struct C1CssLength
    {
        public C1CssLength(double value, C1CssUnit unit)
        {
            Value = value;
            Unit = unit;
        }

        public double Value { get; private set; }

        public C1CssUnit Unit { get; private set; }

        public override string ToString()
        {
            var v = Value.ToString(CultureInfo.InvariantCulture);
            switch (Unit)
            {
                case C1CssUnit.Number: return v;
                case C1CssUnit.Percent: return v + "%";
                default: return v + Unit.ToString().ToLowerInvariant();
            }
        }
    }

    public enum CssTokenType { Ident, Number, Dimension, Percentage, Hash, String, Url, Function, Delim, Whitespace }

    public partial class CssToken
    {
        public CssTokenType Type { get; internal set; }

        /// <summary>The name, text or character; the unit of a dimension.</summary>
        public string Text { get; internal set; }

        public double Number { get; internal set; }

        public bool IsDelim(char c)
        {
            return Type == CssTokenType.Delim && Text.Length == 1 && Text[0] == c;
        }
    }

    public static partial class CssTokenizer
    {
        /// <param name="keepWhitespace">Whether runs of whitespace are kept as tokens (selectors need them).</param>
        public static List<CssToken> Tokenize(string css, bool keepWhitespace)
        {
            var tokens = new List<CssToken>();
            var s = css ?? "";
            var i = 0;
            while (i < s.Length)
            {
                var c = s[i];
                if (char.IsWhiteSpace(c))
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    if (keepWhitespace) tokens.Add(new CssToken { Type = CssTokenType.Whitespace, Text = " " });
                }
                else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    var end = s.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
                    i = end < 0 ? s.Length : end + 2;
                }
                else if (c == '"' || c == '\'')
                {
                    var b = new StringBuilder();
                    i++;
                    while (i < s.Length && s[i] != c)
                    {
                        if (s[i] == '\\' && i + 1 < s.Length) i++;
                        b.Append(s[i++]);
                    }
                    i++;
                    tokens.Add(new CssToken { Type = CssTokenType.String, Text = b.ToString() });
                }
                else if (c == '#')
                {
                    var start = ++i;
                    while (i < s.Length && IsNameChar(s[i])) i++;
                    tokens.Add(new CssToken { Type = CssTokenType.Hash, Text = s.Substring(start, i - start) });
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1]))
                    || ((c == '-' || c == '+') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '.')))
                {
                    var start = i++;
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    var number = double.Parse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture);
                    if (i < s.Length && s[i] == '%')
                    {
                        i++;
                        tokens.Add(new CssToken { Type = CssTokenType.Percentage, Number = number, Text = "%" });
                    }
                    else if (i < s.Length && char.IsLetter(s[i]))
                    {
                        var u = i;
                        while (i < s.Length && char.IsLetter(s[i])) i++;
                        tokens.Add(new CssToken { Type = CssTokenType.Dimension, Number = number, Text = s.Substring(u, i - u).ToLowerInvariant() });
                    }
                    else
                    {
                        tokens.Add(new CssToken { Type = CssTokenType.Number, Number = number, Text = "" });
                    }
                }
                else if (IsNameStart(c) || (c == '-' && i + 1 < s.Length && IsNameStart(s[i + 1])))
                {
                    var start = i++;
                    while (i < s.Length && IsNameChar(s[i])) i++;
                    var name = s.Substring(start, i - start);
                    if (i < s.Length && s[i] == '(')
                    {
                        i++;
                        if (name.Equals("url", System.StringComparison.OrdinalIgnoreCase))
                        {
                            var end = s.IndexOf(')', i);
                            if (end < 0) end = s.Length;
                            var url = s.Substring(i, end - i).Trim().Trim('"', '\'');
                            i = end + 1;
                            tokens.Add(new CssToken { Type = CssTokenType.Url, Text = url });
                        }
                        else
                        {
                            tokens.Add(new CssToken { Type = CssTokenType.Function, Text = name.ToLowerInvariant() });
                        }
                    }
                    else
                    {
                        tokens.Add(new CssToken { Type = CssTokenType.Ident, Text = name });
                    }
                }
                else
                {
                    tokens.Add(new CssToken { Type = CssTokenType.Delim, Text = c.ToString() });
                    i++;
                }
            }
            return tokens;
        }

        static bool IsNameStart(char c)
        {
            return char.IsLetter(c) || c == '_' || c > 127;
        }

        static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '-' || c > 127;
        }
    }
}
