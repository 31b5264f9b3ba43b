/*
 * Lists four directions something can expand in, plus None, for use inside this assembly only.
 */
namespace Calbelia.Harmony.Web.Library.Common.Controls
{
    internal enum ExpandDirection
    {
        Down,
        Up,
        Left,
        Right,
        None
    }
}
