namespace Calbelia.Harmony.Web.Library.Common.CustomExceptions
{
    /// <summary>
    /// An error of the program's own logic or of the platform's services.
    /// </summary>
    public class ApplicationException : BaseException
    {
    }
}
