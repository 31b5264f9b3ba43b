// Stand-in for Silverlight's Storyboard.Seek: the storyboard has no clock here (its Begin completes on the
// dispatcher), so moving it to a point in time changes nothing that is kept.
namespace System.Windows.Media.Animation
{
    public sealed partial class Storyboard
    {
        public void Seek(TimeSpan offset)
        {
        }
    }
}
