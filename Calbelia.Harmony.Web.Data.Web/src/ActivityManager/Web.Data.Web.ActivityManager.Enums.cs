/*
 * Declares the two power actions, with PowerOn as 0 and PowerOff as 1.
 */
namespace Calbelia.Harmony.Web.Data.Web.ActivityManager
{
    public enum PowerActionType
    {
        PowerOn,
        PowerOff
    }
}
