/*
 * Enum of compilation polling outcomes. Success is first, so an unset value reads as Success.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public enum CompilationPollingStatus
    {
        Success,
        CompilationCancelled,
        CompilationError,
        XmlError,
        HttpError,
        Timeout,
        Canceled,
        Compiled,
        Complete,
        Error,
        FailedResponseFormat,
        OK,
        Successful,
        TimedOut
    }
}
