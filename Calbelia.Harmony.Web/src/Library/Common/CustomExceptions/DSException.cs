namespace Calbelia.Harmony.Web.Library.Common.CustomExceptions
{
    /// <summary>
    /// An error of the desktop service or of the remote behind it.
    /// </summary>
    public class DSException : BaseException
    {
    }
}
