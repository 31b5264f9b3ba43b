namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when teaching IR is left because the remote was disconnected, with its status.
    /// </summary>
    public class RemoteDisconnectedTeachIrMessage : MessageBase
    {
        public string Status { get; set; }
    }
}
