namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// Why a chosen channel image was refused; None when it was accepted.
    /// </summary>
    public enum ChannelValidationErrorType
    {
        None
    }
}
