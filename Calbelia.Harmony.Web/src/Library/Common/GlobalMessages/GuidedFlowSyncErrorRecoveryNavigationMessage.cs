namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when the guided flow comes back from a sync error, so that the ready-to-sync
    /// page checks the hub again before the flow goes on.
    /// </summary>
    public class GuidedFlowSyncErrorRecoveryNavigationMessage : MessageBase
    {
    }
}
