namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Published when the user closes the application's error dialog.
    /// </summary>
    public class ExceptionDialogClosedMessage : MessageBase
    {
    }
}
