// Stand-in for Silverlight's font values: FontWeight/FontWeights, FontStyle/FontStyles, FontStretch/FontStretches
// (System.Windows) and
// FontFamily (System.Windows.Media); plain values compared by what they hold.
namespace System.Windows
{
    public partial struct FontWeight : IEquatable<FontWeight>
    {
        internal FontWeight(int weight) { Weight = weight; }

        internal int Weight { get; private set; }

        public bool Equals(FontWeight other) { return Weight == other.Weight; }
        public override bool Equals(object obj) { return obj is FontWeight && Equals((FontWeight)obj); }
        public override int GetHashCode() { return Weight; }
        public static bool operator ==(FontWeight a, FontWeight b) { return a.Weight == b.Weight; }
        public static bool operator !=(FontWeight a, FontWeight b) { return a.Weight != b.Weight; }
    }

    public static partial class FontWeights
    {
        public static FontWeight Thin { get { return new FontWeight(100); } }
        public static FontWeight ExtraLight { get { return new FontWeight(200); } }
        public static FontWeight Light { get { return new FontWeight(300); } }
        public static FontWeight Normal { get { return new FontWeight(400); } }
        public static FontWeight Medium { get { return new FontWeight(500); } }
        public static FontWeight SemiBold { get { return new FontWeight(600); } }
        public static FontWeight Bold { get { return new FontWeight(700); } }
        public static FontWeight ExtraBold { get { return new FontWeight(800); } }
        public static FontWeight Black { get { return new FontWeight(900); } }
        public static FontWeight ExtraBlack { get { return new FontWeight(950); } }
    }

    public partial struct FontStyle : IEquatable<FontStyle>
    {
        internal FontStyle(int style) { Style = style; }

        internal int Style { get; private set; }

        public bool Equals(FontStyle other) { return Style == other.Style; }
        public override bool Equals(object obj) { return obj is FontStyle && Equals((FontStyle)obj); }
        public override int GetHashCode() { return Style; }
        public static bool operator ==(FontStyle a, FontStyle b) { return a.Style == b.Style; }
        public static bool operator !=(FontStyle a, FontStyle b) { return a.Style != b.Style; }
    }

    public partial struct FontStretch : IEquatable<FontStretch>
    {
        internal FontStretch(int stretch) { Stretch = stretch; }

        internal int Stretch { get; private set; }

        public bool Equals(FontStretch other) { return Stretch == other.Stretch; }
        public override bool Equals(object obj) { return obj is FontStretch && Equals((FontStretch)obj); }
        public override int GetHashCode() { return Stretch; }
    }

    public static partial class FontStretches
    {
        /// <summary>
        /// Only Normal is given. Silverlight's FontStretches also lists the condensed and expanded
        /// values, from UltraCondensed to UltraExpanded.
        /// </summary>
        public static FontStretch Normal { get { return new FontStretch(5); } }
    }

    public static partial class FontStyles
    {
        public static FontStyle Normal { get { return new FontStyle(0); } }
        public static FontStyle Italic { get { return new FontStyle(1); } }
    }
}

namespace System.Windows.Media
{
    public partial class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }

        public string Source { get; private set; }

        public override bool Equals(object o) { return o is FontFamily && ((FontFamily)o).Source == Source; }
        public override int GetHashCode() { return Source == null ? 0 : Source.GetHashCode(); }
        public override string ToString() { return Source; }
    }
}
