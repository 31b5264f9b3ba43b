/*
 * Selects how a sync proceeds; None is 0 and thus the default.
 */
namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    public enum SyncProgressMode
    {
        None,
        FirmwareUpgradeAndSync,
        OnlySync,
        SyncWithFWUpgrade,
        SyncAlone
    }
}
