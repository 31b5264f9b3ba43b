// Stand-in for C1.Silverlight.RichTextBox.Documents.StyleMapping: one style property of the document paired with
// the CSS properties that it is read from and written to.
using System;

namespace C1.Silverlight.RichTextBox.Documents
{
    internal partial class StyleMapping
    {
        readonly Action<C1HtmlElement, C1TextElement> _apply;
        readonly Action<C1TextElement, C1HtmlElement> _compute;

        public StyleMapping(StyleProperty styleProperty, CssProperty[] cssProperties,
            Action<C1HtmlElement, C1TextElement> apply, Action<C1TextElement, C1HtmlElement> compute)
        {
            StyleProperty = styleProperty;
            CssProperties = cssProperties;
            _apply = apply;
            _compute = compute;
        }

        public StyleProperty StyleProperty { get; private set; }

        public CssProperty[] CssProperties { get; private set; }

        public void Apply(C1HtmlElement htmlElement, C1TextElement element)
        {
            _apply(htmlElement, element);
        }

        public void Compute(C1TextElement element, C1HtmlElement htmlElement)
        {
            _compute(element, htmlElement);
        }
    }
}
