namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    /// <summary>
    /// Return codes of the hub's replies.
    /// </summary>
    public static class SpringBoardErrorCode
    {
        public const int RETURN_CODE_SUCCESS = 200;
    }
}
