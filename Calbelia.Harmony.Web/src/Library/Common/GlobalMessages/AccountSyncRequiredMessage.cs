namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when the account comes to need a sync, saying whether the sync overlay is shown.
    /// </summary>
    public class AccountSyncRequiredMessage : MessageBase
    {
        public bool IsSyncOverlayRequired { get; set; }
    }
}
