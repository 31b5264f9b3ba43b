namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.Models
{
    /// <summary>
    /// Where a <see cref="Poller"/> stands. SyncStatusCompletedWithoutPollingCompleting: polling
    /// ran out of attempts before its completion check held.
    /// </summary>
    public enum PollingStatus
    {
        NotStarted,
        Polling,
        Completed,
        Cancelled,
        SyncStatusCompletedWithoutPollingCompleting
    }
}
