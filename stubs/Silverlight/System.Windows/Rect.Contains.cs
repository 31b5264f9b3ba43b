// Stand-in for Silverlight's Rect (continued): Contains, edges included.
// Stand-in for Silverlight's Rect.Contains: whether a point lies in the rectangle, edges included.
namespace System.Windows
{
    public partial struct Rect
    {
        public bool Contains(Point point)
        {
            return point.X >= X && point.X <= X + Width && point.Y >= Y && point.Y <= Y + Height;
        }
    }
}
