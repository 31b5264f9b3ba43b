/*
 * Enum of button states. Default is first, so it equals 0 and is the value of an unset field.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public enum ButtonState
    {
        Default,
        Original,
        Added,
        Modified,
        Deleted,
        Active,
        Disabled,
        Enabled,
        Favorite,
        Is_Pending_Change,
        Pending_Add,
        Pending_Delete,
        Restore,
        Unassigned
    }
}
