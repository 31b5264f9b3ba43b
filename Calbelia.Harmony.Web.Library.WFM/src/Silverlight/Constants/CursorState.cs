/*
 * Cursor modes; Busy shares Wait's value, so the two compare equal.
 */
namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Constants
{
    public enum CursorState
    {
        None,
        Normal,
        Wait,
        Busy = Wait
    }
}
