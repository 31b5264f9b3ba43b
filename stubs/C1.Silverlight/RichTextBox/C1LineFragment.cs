// Stand-in for C1.Silverlight.RichTextBox.C1LineFragment: the font of a piece of a laid-out line (nothing is laid out here).
namespace C1.Silverlight.RichTextBox
{
    public partial class C1LineFragment
    {
        public uint FontFamilyCode { get; set; }

        public uint FontWeightCode { get; set; }

        public uint FontStyleCode { get; set; }

        public double FontSize { get; set; }
    }
}
