namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when teaching IR commands ends: the outcome ("success", "cancel"...), the view
    /// that sent it and the name of the command taught.
    /// </summary>
    public class TeachIrCompletedMessage : MessageBase
    {
        public string Status { get; set; }
        public string Sender { get; set; }
        public string CommandsName { get; set; }
    }
}
