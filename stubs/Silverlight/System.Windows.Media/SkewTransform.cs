// Stand-in for Silverlight's SkewTransform: kept in a transform group, nothing is drawn.
namespace System.Windows.Media
{
    public sealed partial class SkewTransform : Transform
    {
    }
}
