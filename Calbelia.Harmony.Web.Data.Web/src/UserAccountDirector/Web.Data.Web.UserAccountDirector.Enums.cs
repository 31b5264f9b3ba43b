/*
 * Two states whose lowercase names are exactly what ToString returns and what case-sensitive
 * Enum.Parse matches.
 */
namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    public enum CapabilityState
    {
        enabled,
        disabled
    }
}
