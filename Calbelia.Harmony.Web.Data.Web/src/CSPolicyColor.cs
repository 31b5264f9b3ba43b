/*
 * Enum of policy colours. None is 0, so it is the default.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public enum CSPolicyColor
    {
        None,
        Yellow,
        Orange,
        Red
    }
}
