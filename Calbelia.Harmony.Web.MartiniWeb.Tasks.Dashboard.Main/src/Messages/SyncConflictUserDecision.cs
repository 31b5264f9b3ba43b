/*
 * Choices a user can make when a sync conflict is raised.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages
{
    public enum SyncConflictUserDecision
    {
        SyncNow,
        IgnoreChanges,
        ReturnToGallery,
        StayInActiveView
    }
}
