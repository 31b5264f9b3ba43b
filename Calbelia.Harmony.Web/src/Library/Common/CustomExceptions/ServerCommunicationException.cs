namespace Calbelia.Harmony.Web.Library.Common.CustomExceptions
{
    /// <summary>
    /// A service call that failed on the way (no answer, cancelled, transport error) rather than
    /// with a fault from the service.
    /// </summary>
    public class ServerCommunicationException : BaseException
    {
    }
}
