// Stand-in for the ComponentOne CSS properties (C1.Silverlight.RichTextBox.Documents.CssProperty): each property
// reads its value tokens into typed values (brushes, lengths, fonts, enums), shorthands set their long-hands, and
// Serialize writes the values back as CSS text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.Silverlight.RichTextBox.Documents
{
    public partial class CssProperty
    {
        static readonly Dictionary<string, CssProperty> ByName = new Dictionary<string, CssProperty>(StringComparer.OrdinalIgnoreCase);

        readonly Func<List<CssToken>, object> _parseValue;
        readonly Action<List<CssToken>, Dictionary<CssProperty, object>> _parseShorthand;

        CssProperty(string name, Func<List<CssToken>, object> parseValue)
        {
            Name = name;
            _parseValue = parseValue;
            ByName[name] = this;
        }

        CssProperty(string name, Action<List<CssToken>, Dictionary<CssProperty, object>> parseShorthand)
        {
            Name = name;
            _parseShorthand = parseShorthand;
            ByName[name] = this;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        public static CssProperty Find(string name)
        {
            CssProperty p;
            return name != null && ByName.TryGetValue(name, out p) ? p : null;
        }

        #region The properties

        public static readonly CssProperty Display = new CssProperty("display", Keyword);
        public static readonly CssProperty Visibility = new CssProperty("visibility", Keyword);
        public static readonly CssProperty Whitespace = new CssProperty("white-space", Keyword);
        public static readonly CssProperty Color = new CssProperty("color", ParseColor);
        public static readonly CssProperty BackgroundColor = new CssProperty("background-color", ParseColor);
        public static readonly CssProperty BackgroundImage = new CssProperty("background-image", ParseUri);
        public static readonly CssProperty Background = new CssProperty("background", (v, r) =>
        {
            foreach (var part in Split(v))
            {
                var uri = ParseUri(part) as Uri;
                if (uri != null) r[BackgroundImage] = uri;
                else
                {
                    var brush = ParseColor(part) as Brush;
                    if (brush != null) r[BackgroundColor] = brush;
                }
            }
        });
        public static readonly CssProperty FontFamily = new CssProperty("font-family", ParseFontFamily);
        public static readonly CssProperty FontStyle = new CssProperty("font-style", ParseFontStyle);
        public static readonly CssProperty FontWeight = new CssProperty("font-weight", ParseFontWeight);
        public static readonly CssProperty FontSize = new CssProperty("font-size", ParseFontSize);
        public static readonly CssProperty TextDecoration = new CssProperty("text-decoration", ParseTextDecoration);
        public static readonly CssProperty TextAlign = new CssProperty("text-align", v => ParseEnum<C1TextAlignment>(v));
        public static readonly CssProperty TextIndent = new CssProperty("text-indent", ParseLength);
        public static readonly CssProperty VerticalAlign = new CssProperty("vertical-align", v => ParseEnum<C1VerticalAlignment>(v));
        public static readonly CssProperty LineHeight = new CssProperty("line-height", ParseLength);
        public static readonly CssProperty Width = new CssProperty("width", ParseLength);
        public static readonly CssProperty Height = new CssProperty("height", ParseLength);
        public static readonly CssProperty MarginLeft = new CssProperty("margin-left", ParseLength);
        public static readonly CssProperty MarginTop = new CssProperty("margin-top", ParseLength);
        public static readonly CssProperty MarginRight = new CssProperty("margin-right", ParseLength);
        public static readonly CssProperty MarginBottom = new CssProperty("margin-bottom", ParseLength);
        public static readonly CssProperty Margin = Sides("margin", MarginTop, MarginRight, MarginBottom, MarginLeft);
        public static readonly CssProperty PaddingLeft = new CssProperty("padding-left", ParseLength);
        public static readonly CssProperty PaddingTop = new CssProperty("padding-top", ParseLength);
        public static readonly CssProperty PaddingRight = new CssProperty("padding-right", ParseLength);
        public static readonly CssProperty PaddingBottom = new CssProperty("padding-bottom", ParseLength);
        public static readonly CssProperty Padding = Sides("padding", PaddingTop, PaddingRight, PaddingBottom, PaddingLeft);
        public static readonly CssProperty BorderLeftWidth = new CssProperty("border-left-width", ParseBorderWidth);
        public static readonly CssProperty BorderTopWidth = new CssProperty("border-top-width", ParseBorderWidth);
        public static readonly CssProperty BorderRightWidth = new CssProperty("border-right-width", ParseBorderWidth);
        public static readonly CssProperty BorderBottomWidth = new CssProperty("border-bottom-width", ParseBorderWidth);
        public static readonly CssProperty BorderWidth = Sides("border-width", BorderTopWidth, BorderRightWidth, BorderBottomWidth, BorderLeftWidth);
        public static readonly CssProperty BorderLeftStyle = new CssProperty("border-left-style", Keyword);
        public static readonly CssProperty BorderTopStyle = new CssProperty("border-top-style", Keyword);
        public static readonly CssProperty BorderRightStyle = new CssProperty("border-right-style", Keyword);
        public static readonly CssProperty BorderBottomStyle = new CssProperty("border-bottom-style", Keyword);
        public static readonly CssProperty BorderStyle = Sides("border-style", BorderTopStyle, BorderRightStyle, BorderBottomStyle, BorderLeftStyle);
        public static readonly CssProperty BorderLeftColor = new CssProperty("border-left-color", ParseColor);
        public static readonly CssProperty BorderTopColor = new CssProperty("border-top-color", ParseColor);
        public static readonly CssProperty BorderRightColor = new CssProperty("border-right-color", ParseColor);
        public static readonly CssProperty BorderBottomColor = new CssProperty("border-bottom-color", ParseColor);
        public static readonly CssProperty BorderColor = Sides("border-color", BorderTopColor, BorderRightColor, BorderBottomColor, BorderLeftColor);
        public static readonly CssProperty BorderTop = Border("border-top", BorderTopWidth, BorderTopStyle, BorderTopColor);
        public static readonly CssProperty BorderRight = Border("border-right", BorderRightWidth, BorderRightStyle, BorderRightColor);
        public static readonly CssProperty BorderBottom = Border("border-bottom", BorderBottomWidth, BorderBottomStyle, BorderBottomColor);
        public static readonly CssProperty BorderLeft = Border("border-left", BorderLeftWidth, BorderLeftStyle, BorderLeftColor);
        public static readonly CssProperty BorderAll = new CssProperty("border", (v, r) =>
        {
            foreach (var side in new[] { BorderTop, BorderRight, BorderBottom, BorderLeft })
            {
                side._parseShorthand(v, r);
            }
        });
        public static readonly CssProperty BorderTopLeftRadius = new CssProperty("border-top-left-radius", ParseLength);
        public static readonly CssProperty BorderTopRightRadius = new CssProperty("border-top-right-radius", ParseLength);
        public static readonly CssProperty BorderBottomRightRadius = new CssProperty("border-bottom-right-radius", ParseLength);
        public static readonly CssProperty BorderBottomLeftRadius = new CssProperty("border-bottom-left-radius", ParseLength);
        public static readonly CssProperty BorderRadius = Sides("border-radius", BorderTopLeftRadius, BorderTopRightRadius, BorderBottomRightRadius, BorderBottomLeftRadius);
        public static readonly CssProperty BorderSpacing = new CssProperty("border-spacing", v => Split(v).Select(ParseLength).ToList());
        public static readonly CssProperty BorderCollapse = new CssProperty("border-collapse", v =>
        {
            var k = Keyword(v) as string;
            return k == "collapse" ? (object)true : k == "separate" ? (object)false : k;
        });
        public static readonly CssProperty ListStyleType = new CssProperty("list-style-type", ParseMarkerStyle);
        public static readonly CssProperty ListStyleImage = new CssProperty("list-style-image", ParseUri);
        public static readonly CssProperty ListStyle = new CssProperty("list-style", (v, r) =>
        {
            foreach (var part in Split(v))
            {
                var uri = ParseUri(part) as Uri;
                if (uri != null) r[ListStyleImage] = uri;
                else
                {
                    var marker = ParseMarkerStyle(part);
                    if (marker is TextMarkerStyle) r[ListStyleType] = marker;
                }
            }
        });
        public static readonly CssProperty Cursor = new CssProperty("cursor", ParseCursor);
        public static readonly CssProperty C1Editable = new CssProperty("-c1-editable", v =>
        {
            var k = Keyword(v) as string;
            return k == "true" ? (object)true : k == "false" ? (object)false : k;
        });
        public static readonly CssProperty PageBreakBefore = new CssProperty("page-break-before", v => ParseEnum<PageBreak>(v));
        public static readonly CssProperty PageBreakAfter = new CssProperty("page-break-after", v => ParseEnum<PageBreak>(v));

        #endregion

        /// <summary>
        /// Reads this property's value from the tokens at index, up to the next ';' or '}' (which is passed
        /// over), and gives the values it sets: itself, or the long-hands of a shorthand.
        /// </summary>
        public Dictionary<CssProperty, object> Parse(List<CssToken> tokens, ref int index)
        {
            var values = new List<CssToken>();
            while (index < tokens.Count && !tokens[index].IsDelim(';') && !tokens[index].IsDelim('}'))
            {
                var t = tokens[index++];
                if (t.IsDelim('!'))
                {
                    // "!important" carries no weight here.
                    index++;
                    continue;
                }
                values.Add(t);
            }
            if (index < tokens.Count && tokens[index].IsDelim(';'))
            {
                index++;
            }
            // Leading and trailing whitespace tokens say nothing.
            while (values.Count > 0 && values[0].Type == CssTokenType.Whitespace) values.RemoveAt(0);
            while (values.Count > 0 && values[values.Count - 1].Type == CssTokenType.Whitespace) values.RemoveAt(values.Count - 1);

            var result = new Dictionary<CssProperty, object>();
            if (values.Count == 0)
            {
                return result;
            }
            if (values.Count == 1 && values[0].Type == CssTokenType.Ident && values[0].Text.Equals("inherit", StringComparison.OrdinalIgnoreCase))
            {
                if (_parseValue != null) result[this] = "inherit";
                return result;
            }
            if (_parseShorthand != null)
            {
                _parseShorthand(values, result);
            }
            else
            {
                var value = _parseValue(values);
                if (value != null)
                {
                    result[this] = value;
                }
            }
            return result;
        }

        /// <summary>Writes each value as CSS text under its property's name.</summary>
        public static Dictionary<string, string> Serialize(Dictionary<CssProperty, object> style)
        {
            var result = new Dictionary<string, string>();
            foreach (var pair in style)
            {
                var text = Format(pair.Key, pair.Value);
                if (text != null)
                {
                    result[pair.Key.Name] = text;
                }
            }
            return result;
        }

        #region Reading values

        /// <summary>The value's components, split at whitespace and commas (a function stays whole).</summary>
        static List<List<CssToken>> Split(List<CssToken> values)
        {
            var parts = new List<List<CssToken>>();
            var current = new List<CssToken>();
            var depth = 0;
            foreach (var t in values)
            {
                if (t.Type == CssTokenType.Function) depth++;
                else if (t.IsDelim(')')) depth--;
                if (depth == 0 && (t.Type == CssTokenType.Whitespace || t.IsDelim(',')))
                {
                    if (current.Count > 0) parts.Add(current);
                    current = new List<CssToken>();
                    continue;
                }
                current.Add(t);
            }
            if (current.Count > 0) parts.Add(current);
            // Without whitespace tokens each token is its own component.
            return parts.SelectMany(p => p.Any(t => t.Type == CssTokenType.Function) ? new[] { p } : p.Select(t => new List<CssToken> { t })).ToList();
        }

        static object Keyword(List<CssToken> v)
        {
            return v.Count > 0 && v[0].Type == CssTokenType.Ident ? v[0].Text.ToLowerInvariant() : null;
        }

        static object ParseLength(List<CssToken> v)
        {
            if (v.Count == 0) return null;
            var t = v[0];
            switch (t.Type)
            {
                case CssTokenType.Percentage:
                    return new C1CssLength(t.Number, C1CssUnit.Percent);
                case CssTokenType.Number:
                    return t.Number == 0 ? new C1CssLength(0, C1CssUnit.Px) : new C1CssLength(t.Number, C1CssUnit.Number);
                case CssTokenType.Dimension:
                    C1CssUnit unit;
                    return Enum.TryParse(t.Text, true, out unit) && unit != C1CssUnit.Number && unit != C1CssUnit.Percent
                        ? (object)new C1CssLength(t.Number, unit) : null;
                case CssTokenType.Ident:
                    return t.Text.ToLowerInvariant();
            }
            return null;
        }

        static object ParseBorderWidth(List<CssToken> v)
        {
            switch (Keyword(v) as string)
            {
                case "thin": return new C1CssLength(1, C1CssUnit.Px);
                case "medium": return new C1CssLength(3, C1CssUnit.Px);
                case "thick": return new C1CssLength(5, C1CssUnit.Px);
            }
            return ParseLength(v);
        }

        static readonly Dictionary<string, double> FontSizes = new Dictionary<string, double>
        {
            { "xx-small", 9 }, { "x-small", 10 }, { "small", 13 }, { "medium", 16 }, { "large", 18 }, { "x-large", 24 }, { "xx-large", 32 }
        };

        static object ParseFontSize(List<CssToken> v)
        {
            var value = ParseLength(v);
            double px;
            if (value is string && FontSizes.TryGetValue((string)value, out px))
            {
                return new C1CssLength(px, C1CssUnit.Px);
            }
            return value;
        }

        static readonly Dictionary<string, Color> NamedColors = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase)
        {
            { "black", Rgb(0x000000) }, { "white", Rgb(0xFFFFFF) }, { "red", Rgb(0xFF0000) }, { "green", Rgb(0x008000) },
            { "blue", Rgb(0x0000FF) }, { "yellow", Rgb(0xFFFF00) }, { "gray", Rgb(0x808080) }, { "grey", Rgb(0x808080) },
            { "silver", Rgb(0xC0C0C0) }, { "maroon", Rgb(0x800000) }, { "purple", Rgb(0x800080) }, { "fuchsia", Rgb(0xFF00FF) },
            { "lime", Rgb(0x00FF00) }, { "olive", Rgb(0x808000) }, { "navy", Rgb(0x000080) }, { "teal", Rgb(0x008080) },
            { "aqua", Rgb(0x00FFFF) }, { "orange", Rgb(0xFFA500) }, { "transparent", System.Windows.Media.Color.FromArgb(0, 0, 0, 0) }
        };

        static Color Rgb(int rgb)
        {
            return System.Windows.Media.Color.FromArgb(255, (byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        }

        static object ParseColor(List<CssToken> v)
        {
            if (v.Count == 0) return null;
            var t = v[0];
            if (t.Type == CssTokenType.Hash)
            {
                var hex = t.Text;
                if (hex.Length == 3) hex = new string(new[] { hex[0], hex[0], hex[1], hex[1], hex[2], hex[2] });
                int rgb;
                if (hex.Length == 6 && int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
                {
                    return new SolidColorBrush(Rgb(rgb));
                }
                return null;
            }
            if (t.Type == CssTokenType.Ident)
            {
                Color c;
                return NamedColors.TryGetValue(t.Text, out c) ? (object)new SolidColorBrush(c) : null;
            }
            if (t.Type == CssTokenType.Function && (t.Text == "rgb" || t.Text == "rgba"))
            {
                var n = v.Skip(1).Where(x => x.Type == CssTokenType.Number || x.Type == CssTokenType.Percentage)
                    .Select(x => x.Type == CssTokenType.Percentage ? x.Number * 2.55 : x.Number).ToList();
                if (n.Count < 3) return null;
                Func<double, byte> b = d => (byte)Math.Max(0, Math.Min(255, Math.Round(d)));
                var a = n.Count > 3 ? b(n[3] * 255) : (byte)255;
                return new SolidColorBrush(System.Windows.Media.Color.FromArgb(a, b(n[0]), b(n[1]), b(n[2])));
            }
            return null;
        }

        static object ParseUri(List<CssToken> v)
        {
            return v.Count > 0 && v[0].Type == CssTokenType.Url ? new Uri(v[0].Text, UriKind.RelativeOrAbsolute) : null;
        }

        static readonly Dictionary<string, string> GenericFamilies = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "monospace", "Courier New" }, { "serif", "Times New Roman" }, { "sans-serif", "Arial" }
        };

        static object ParseFontFamily(List<CssToken> v)
        {
            var names = new List<string>();
            var current = new List<string>();
            foreach (var t in v.Concat(new[] { new CssToken { Type = CssTokenType.Delim, Text = "," } }))
            {
                if (t.IsDelim(','))
                {
                    if (current.Count > 0)
                    {
                        var name = string.Join(" ", current);
                        string generic;
                        names.Add(GenericFamilies.TryGetValue(name, out generic) ? generic : name);
                    }
                    current.Clear();
                }
                else if (t.Type == CssTokenType.Ident || t.Type == CssTokenType.String)
                {
                    current.Add(t.Text);
                }
            }
            return names.Count == 0 ? null : new FontFamily(string.Join(", ", names));
        }

        static object ParseFontStyle(List<CssToken> v)
        {
            switch (Keyword(v) as string)
            {
                case "italic":
                case "oblique":
                    return FontStyles.Italic;
                case "normal":
                    return FontStyles.Normal;
            }
            return null;
        }

        static readonly KeyValuePair<string, FontWeight>[] Weights =
        {
            new KeyValuePair<string, FontWeight>("100", FontWeights.Thin),
            new KeyValuePair<string, FontWeight>("200", FontWeights.ExtraLight),
            new KeyValuePair<string, FontWeight>("300", FontWeights.Light),
            new KeyValuePair<string, FontWeight>("normal", FontWeights.Normal),
            new KeyValuePair<string, FontWeight>("500", FontWeights.Medium),
            new KeyValuePair<string, FontWeight>("600", FontWeights.SemiBold),
            new KeyValuePair<string, FontWeight>("bold", FontWeights.Bold),
            new KeyValuePair<string, FontWeight>("800", FontWeights.ExtraBold),
            new KeyValuePair<string, FontWeight>("900", FontWeights.Black),
        };

        static object ParseFontWeight(List<CssToken> v)
        {
            if (v.Count == 0) return null;
            var t = v[0];
            var key = t.Type == CssTokenType.Number ? t.Number.ToString(CultureInfo.InvariantCulture) : t.Text.ToLowerInvariant();
            if (key == "400") key = "normal";
            if (key == "700") key = "bold";
            if (key == "bolder" || key == "lighter") return key;
            foreach (var w in Weights)
            {
                if (w.Key == key) return w.Value;
            }
            return null;
        }

        static object ParseTextDecoration(List<CssToken> v)
        {
            var result = new C1TextDecorationCollection();
            foreach (var t in v.Where(x => x.Type == CssTokenType.Ident))
            {
                switch (t.Text.ToLowerInvariant())
                {
                    case "underline": result.Add(new C1TextDecoration(C1TextDecorationLocation.Underline)); break;
                    case "line-through": result.Add(new C1TextDecoration(C1TextDecorationLocation.Strikethrough)); break;
                    case "overline": result.Add(new C1TextDecoration(C1TextDecorationLocation.OverLine)); break;
                }
            }
            return result;
        }

        static readonly Dictionary<string, TextMarkerStyle> MarkerStyles = new Dictionary<string, TextMarkerStyle>
        {
            { "none", TextMarkerStyle.None }, { "disc", TextMarkerStyle.Disc }, { "circle", TextMarkerStyle.Circle },
            { "square", TextMarkerStyle.Square }, { "decimal", TextMarkerStyle.Decimal },
            { "lower-alpha", TextMarkerStyle.LowerLatin }, { "lower-latin", TextMarkerStyle.LowerLatin },
            { "upper-alpha", TextMarkerStyle.UpperLatin }, { "upper-latin", TextMarkerStyle.UpperLatin },
            { "lower-roman", TextMarkerStyle.LowerRoman }, { "upper-roman", TextMarkerStyle.UpperRoman },
        };

        static object ParseMarkerStyle(List<CssToken> v)
        {
            TextMarkerStyle style;
            var k = Keyword(v) as string;
            return k != null && MarkerStyles.TryGetValue(k, out style) ? (object)style : null;
        }

        static object ParseCursor(List<CssToken> v)
        {
            switch (Keyword(v) as string)
            {
                case "pointer":
                case "hand": return Cursors.Hand;
                case "text": return Cursors.IBeam;
                case "wait": return Cursors.Wait;
                case "default":
                case "auto": return Cursors.Arrow;
            }
            return null;
        }

        /// <summary>A keyword as an enum value: "text-top" gives TextTop.</summary>
        static object ParseEnum<T>(List<CssToken> v) where T : struct
        {
            var k = Keyword(v) as string;
            T value;
            return k != null && Enum.TryParse(k.Replace("-", ""), true, out value) ? (object)value : null;
        }

        /// <summary>One to four values for top, right, bottom and left, as in "margin: 1px 2px".</summary>
        static CssProperty Sides(string name, CssProperty top, CssProperty right, CssProperty bottom, CssProperty left)
        {
            return new CssProperty(name, (v, r) =>
            {
                var parts = Split(v).Select(p => top._parseValue(p)).ToList();
                if (parts.Count == 0 || parts.Count > 4 || parts.Any(p => p == null)) return;
                r[top] = parts[0];
                r[right] = parts.Count > 1 ? parts[1] : parts[0];
                r[bottom] = parts.Count > 2 ? parts[2] : parts[0];
                r[left] = parts.Count > 3 ? parts[3] : r[right];
            });
        }

        static readonly HashSet<string> BorderStyles = new HashSet<string>
        {
            "none", "hidden", "dotted", "dashed", "solid", "double", "groove", "ridge", "inset", "outset"
        };

        /// <summary>A width, a style and a colour in any order, as in "border-top: 1px solid red".</summary>
        static CssProperty Border(string name, CssProperty width, CssProperty style, CssProperty color)
        {
            return new CssProperty(name, (v, r) =>
            {
                foreach (var part in Split(v))
                {
                    var k = Keyword(part) as string;
                    if (k != null && BorderStyles.Contains(k)) r[style] = k;
                    else if (ParseColor(part) != null) r[color] = ParseColor(part);
                    else if (ParseBorderWidth(part) is C1CssLength) r[width] = ParseBorderWidth(part);
                }
            });
        }

        #endregion

        #region Writing values

        static string Format(CssProperty property, object value)
        {
            if (value == null) return null;
            if (value is string) return (string)value;
            if (value is C1CssLength) return value.ToString();
            if (value is SolidColorBrush)
            {
                var c = ((SolidColorBrush)value).Color;
                return c.A == 0 ? "transparent" : string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
            }
            if (value is Brush) return null;
            if (value is FontFamily) return ((FontFamily)value).Source;
            if (value is FontWeight)
            {
                foreach (var w in Weights)
                {
                    if (w.Value.Equals(value)) return w.Key;
                }
                return "normal";
            }
            if (value is FontStyle) return value.Equals(FontStyles.Italic) ? "italic" : "normal";
            if (value is Uri) return "url(" + ((Uri)value).OriginalString + ")";
            if (value is bool)
            {
                if (property == BorderCollapse) return (bool)value ? "collapse" : "separate";
                return (bool)value ? "true" : "false";
            }
            if (value is TextMarkerStyle) return MarkerStyles.First(m => m.Value.Equals(value)).Key;
            if (value is C1TextDecorationCollection)
            {
                var d = (C1TextDecorationCollection)value;
                if (d.Count == 0) return "none";
                return string.Join(" ", d.Select(x => x.Location == C1TextDecorationLocation.Underline ? "underline"
                    : x.Location == C1TextDecorationLocation.Strikethrough ? "line-through" : "overline"));
            }
            if (value is List<object>) return string.Join(" ", ((List<object>)value).Select(x => Format(property, x)));
            if (value is Cursor)
            {
                return value == Cursors.Hand ? "pointer" : value == Cursors.IBeam ? "text" : value == Cursors.Wait ? "wait" : "default";
            }
            if (value is Enum)
            {
                // TextTop gives "text-top".
                var s = value.ToString();
                return string.Concat(s.Select((ch, i) => char.IsUpper(ch) && i > 0 ? "-" + char.ToLowerInvariant(ch) : char.ToLowerInvariant(ch).ToString()));
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
