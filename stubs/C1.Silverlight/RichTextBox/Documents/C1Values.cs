// Stand-in for the ComponentOne rich text value types (C1.Silverlight.RichTextBox.Documents): lengths,
// alignments, visibility, page breaks, list markers and text decorations.
using System.Collections.Generic;

namespace C1.Silverlight.RichTextBox.Documents
{
    public enum C1LengthUnitType { Auto, Pixel, Percent }

    public partial struct C1Length
    {
        public static readonly C1Length Auto = new C1Length(0, C1LengthUnitType.Auto);

        public C1Length(double value) : this(value, C1LengthUnitType.Pixel) { }

        public C1Length(double value, C1LengthUnitType unitType)
        {
            Value = value;
            UnitType = unitType;
        }

        public double Value { get; private set; }

        public C1LengthUnitType UnitType { get; private set; }

        public bool IsPercent { get { return UnitType == C1LengthUnitType.Percent; } }
    }

    public enum C1Visibility { Visible, Hidden, Collapsed }

    public enum C1VerticalAlignment { Baseline, Sub, Super, Top, TextTop, Middle, Bottom, TextBottom }

    public enum C1TextAlignment { Left, Right, Center, Justify }

    public enum PageBreak { Auto, Always, Avoid, Left, Right }

    public enum TextMarkerStyle { None, Disc, Circle, Square, Box, LowerRoman, UpperRoman, LowerLatin, UpperLatin, Decimal }

    public enum C1TextDecorationLocation { Underline, Strikethrough, OverLine, Baseline }

    public partial class C1TextDecoration
    {
        public C1TextDecoration(C1TextDecorationLocation location)
        {
            Location = location;
        }

        public C1TextDecorationLocation Location { get; private set; }
    }

    public partial class C1TextDecorationCollection : List<C1TextDecoration>
    {
    }

    public static class C1TextDecorations
    {
        public static C1TextDecorationCollection Underline
        {
            get { return new C1TextDecorationCollection { new C1TextDecoration(C1TextDecorationLocation.Underline) }; }
        }
    }
}
