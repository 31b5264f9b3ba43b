// Stand-in for the ComponentOne HTML parser front end (C1.Silverlight.RichTextBox.Documents.HtmlDocumentBuilder):
// a plain forgiving HTML reader building html/head/body with the usual implied end tags.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace C1.Silverlight.RichTextBox.Documents
{
    internal static partial class HtmlDocumentBuilder
    {
        static readonly HashSet<string> HeadElements = new HashSet<string> { "title", "meta", "link", "style", "base", "script" };
        static readonly HashSet<string> RawText = new HashSet<string> { "script", "style", "title", "textarea" };
        static readonly HashSet<string> ClosesP = new HashSet<string>
        {
            "address", "blockquote", "center", "dir", "div", "dl", "fieldset", "form", "h1", "h2", "h3", "h4", "h5", "h6",
            "hr", "menu", "ol", "p", "pre", "table", "ul"
        };

        public static C1HtmlDocument Parse(string html)
        {
            var doc = new C1HtmlDocument();
            var root = new C1HtmlElement("html");
            doc.Root = root;
            var head = new C1HtmlElement("head");
            var body = new C1HtmlElement("body");
            root.Add(head);
            root.Add(body);
            new Reader(html ?? "", head, body).Run();
            return doc;
        }

        sealed class Reader
        {
            readonly string _s;
            readonly C1HtmlElement _head, _body;
            readonly List<C1HtmlElement> _open = new List<C1HtmlElement>();
            int _pos;
            bool _inBody;

            public Reader(string s, C1HtmlElement head, C1HtmlElement body)
            {
                _s = s;
                _head = head;
                _body = body;
            }

            C1HtmlElement Current { get { return _open.Count > 0 ? _open[_open.Count - 1] : (_inBody ? _body : _head); } }

            public void Run()
            {
                var text = new StringBuilder();
                while (_pos < _s.Length)
                {
                    var c = _s[_pos];
                    if (c == '<' && _pos + 1 < _s.Length && (char.IsLetter(_s[_pos + 1]) || _s[_pos + 1] == '/' || _s[_pos + 1] == '!' || _s[_pos + 1] == '?'))
                    {
                        Text(text);
                        Markup();
                    }
                    else
                    {
                        text.Append(c);
                        _pos++;
                    }
                }
                Text(text);
            }

            void Text(StringBuilder text)
            {
                if (text.Length == 0)
                {
                    return;
                }
                var value = WebUtility.HtmlDecode(text.ToString());
                text.Clear();
                if (!_inBody && _open.Count == 0)
                {
                    // Whitespace before the body's content is dropped; other text starts the body.
                    if (value.Trim().Length == 0)
                    {
                        return;
                    }
                    _inBody = true;
                }
                Current.Add(new C1HtmlText(value));
            }

            void Markup()
            {
                if (string.CompareOrdinal(_s, _pos, "<!--", 0, 4) == 0)
                {
                    var end = _s.IndexOf("-->", _pos + 4, StringComparison.Ordinal);
                    _pos = end < 0 ? _s.Length : end + 3;
                    return;
                }
                if (_s[_pos + 1] == '!' || _s[_pos + 1] == '?')
                {
                    var end = _s.IndexOf('>', _pos);
                    _pos = end < 0 ? _s.Length : end + 1;
                    return;
                }
                var closing = _s[_pos + 1] == '/';
                _pos += closing ? 2 : 1;
                var name = Name().ToLowerInvariant();
                var attributes = new C1HtmlAttributes();
                var selfClosing = false;
                while (_pos < _s.Length && _s[_pos] != '>')
                {
                    if (_s[_pos] == '/')
                    {
                        selfClosing = true;
                        _pos++;
                        continue;
                    }
                    if (char.IsWhiteSpace(_s[_pos]))
                    {
                        _pos++;
                        continue;
                    }
                    var attr = Name();
                    if (attr.Length == 0)
                    {
                        _pos++;
                        continue;
                    }
                    SkipSpace();
                    string value = "";
                    if (_pos < _s.Length && _s[_pos] == '=')
                    {
                        _pos++;
                        SkipSpace();
                        value = WebUtility.HtmlDecode(Value());
                    }
                    if (!attributes.ContainsKey(attr))
                    {
                        attributes.Add(attr, value);
                    }
                }
                _pos++;
                if (name.Length == 0)
                {
                    return;
                }
                if (closing)
                {
                    End(name);
                }
                else
                {
                    Start(name, attributes, selfClosing);
                }
            }

            string Name()
            {
                var start = _pos;
                while (_pos < _s.Length && !char.IsWhiteSpace(_s[_pos]) && _s[_pos] != '>' && _s[_pos] != '/' && _s[_pos] != '=')
                {
                    _pos++;
                }
                return _s.Substring(start, _pos - start);
            }

            string Value()
            {
                if (_pos < _s.Length && (_s[_pos] == '"' || _s[_pos] == '\''))
                {
                    var q = _s[_pos];
                    var end = _s.IndexOf(q, _pos + 1);
                    if (end < 0)
                    {
                        end = _s.Length;
                    }
                    var v = _s.Substring(_pos + 1, end - _pos - 1);
                    _pos = Math.Min(end + 1, _s.Length);
                    return v;
                }
                var start = _pos;
                while (_pos < _s.Length && !char.IsWhiteSpace(_s[_pos]) && _s[_pos] != '>')
                {
                    _pos++;
                }
                return _s.Substring(start, _pos - start);
            }

            void SkipSpace()
            {
                while (_pos < _s.Length && char.IsWhiteSpace(_s[_pos]))
                {
                    _pos++;
                }
            }

            void Start(string name, C1HtmlAttributes attributes, bool selfClosing)
            {
                switch (name)
                {
                    case "html":
                        return;
                    case "head":
                        return;
                    case "body":
                        _inBody = true;
                        _open.Clear();
                        foreach (var a in attributes)
                        {
                            if (!_body.Attributes.ContainsKey(a.Key))
                            {
                                _body.Attributes.Add(a.Key, a.Value);
                            }
                        }
                        return;
                }
                if (!_inBody && _open.Count == 0 && !HeadElements.Contains(name))
                {
                    _inBody = true;
                }
                if (ClosesP.Contains(name))
                {
                    CloseIfOpen("p", "table");
                }
                switch (name)
                {
                    case "li":
                        CloseIfOpen("li", "ul", "ol");
                        break;
                    case "dt":
                    case "dd":
                        CloseIfOpen("dt", "dl");
                        CloseIfOpen("dd", "dl");
                        break;
                    case "tr":
                        CloseIfOpen("tr", "table", "tbody", "thead", "tfoot");
                        break;
                    case "td":
                    case "th":
                        CloseIfOpen("td", "tr", "table");
                        CloseIfOpen("th", "tr", "table");
                        break;
                    case "thead":
                    case "tbody":
                    case "tfoot":
                        CloseIfOpen("thead", "table");
                        CloseIfOpen("tbody", "table");
                        CloseIfOpen("tfoot", "table");
                        break;
                    case "option":
                        CloseIfOpen("option", "select");
                        break;
                }
                // Rows are always in a row group, and cells in a row, as HTML5 builds tables.
                if (name == "tr" && Current.Name == "table")
                {
                    Open(new C1HtmlElement("tbody"));
                }
                if ((name == "td" || name == "th") && (Current.Name == "table" || Current.Name == "tbody" || Current.Name == "thead" || Current.Name == "tfoot"))
                {
                    if (Current.Name == "table")
                    {
                        Open(new C1HtmlElement("tbody"));
                    }
                    Open(new C1HtmlElement("tr"));
                }
                var element = new C1HtmlElement(name);
                foreach (var a in attributes)
                {
                    element.Attributes.Add(a.Key, a.Value);
                }
                Current.Add(element);
                if (C1HtmlElement.VoidElements.Contains(name) || selfClosing)
                {
                    return;
                }
                if (RawText.Contains(name))
                {
                    var end = _s.IndexOf("</" + name, _pos, StringComparison.OrdinalIgnoreCase);
                    if (end < 0)
                    {
                        end = _s.Length;
                    }
                    var raw = _s.Substring(_pos, end - _pos);
                    if (raw.Length > 0)
                    {
                        element.Add(new C1HtmlText(name == "script" || name == "style" ? raw : WebUtility.HtmlDecode(raw)));
                    }
                    _pos = end;
                    var close = _s.IndexOf('>', _pos);
                    _pos = close < 0 ? _s.Length : close + 1;
                    return;
                }
                _open.Add(element);
            }

            void Open(C1HtmlElement element)
            {
                Current.Add(element);
                _open.Add(element);
            }

            /// <summary>Closes the innermost open element of that name unless one of the boundaries comes first.</summary>
            void CloseIfOpen(string name, params string[] boundaries)
            {
                for (var i = _open.Count - 1; i >= 0; i--)
                {
                    if (_open[i].Name == name)
                    {
                        _open.RemoveRange(i, _open.Count - i);
                        return;
                    }
                    if (boundaries.Contains(_open[i].Name))
                    {
                        return;
                    }
                }
            }

            void End(string name)
            {
                switch (name)
                {
                    case "html":
                    case "body":
                        return;
                    case "head":
                        _open.Clear();
                        _inBody = true;
                        return;
                    case "br":
                        Start("br", new C1HtmlAttributes(), true);
                        return;
                }
                for (var i = _open.Count - 1; i >= 0; i--)
                {
                    if (_open[i].Name == name)
                    {
                        _open.RemoveRange(i, _open.Count - i);
                        return;
                    }
                }
            }
        }
    }
}
