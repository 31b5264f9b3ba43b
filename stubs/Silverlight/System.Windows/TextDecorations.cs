// Stand-in for Silverlight's TextDecorationCollection and TextDecorations (Underline, the only one Silverlight has).
namespace System.Windows
{
    public sealed partial class TextDecorationCollection
    {
        internal TextDecorationCollection() { }
    }

    public static partial class TextDecorations
    {
        static readonly TextDecorationCollection _underline = new TextDecorationCollection();

        public static TextDecorationCollection Underline { get { return _underline; } }
    }
}
