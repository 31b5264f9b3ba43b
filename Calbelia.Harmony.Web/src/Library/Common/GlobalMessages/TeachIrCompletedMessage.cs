namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when teaching an IR command has finished: the status of the teaching, the view
    /// that sends it and the name of the command taught.
    /// </summary>
    public class TeachIrCompletedMessage : MessageBase
    {
        public string Status { get; set; }

        public string Sender { get; set; }

        public string CommandsName { get; set; }
    }
}
