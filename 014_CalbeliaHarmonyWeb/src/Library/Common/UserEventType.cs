namespace Calbelia.Harmony.Web.Library.Common
{
    public enum UserEventType
    {
        /// <summary>
        /// None = 0 is the default for an unset event type, and later members follow by position.
        /// </summary>
        None,
        ClientSideEvent,
        KaSideEvent,
        Hp
    }
}
