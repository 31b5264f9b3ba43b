namespace Calbelia.Harmony.Web.Library.Common.GlobalMessages
{
    /// <summary>
    /// Tells the dashboard that the user closed the mobile activity alert, so the activity change
    /// that opened it can go on.
    /// </summary>
    public class DoneAlertActivityMessage : MessageBase
    {
    }
}
