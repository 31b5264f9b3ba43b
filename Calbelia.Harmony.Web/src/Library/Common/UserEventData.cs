namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// The subtypes that a user event is logged with (ClientSideLogger.Log): a screen loaded, an
    /// action that failed or one that succeeded.
    /// </summary>
    public static class UserEventData
    {
        public const SubType ActionSubtype_Load = SubType.Load;

        public const SubType ActionSubtype_Error = SubType.Error;

        public const SubType ActionSubtype_Success = SubType.Success;
    }
}
