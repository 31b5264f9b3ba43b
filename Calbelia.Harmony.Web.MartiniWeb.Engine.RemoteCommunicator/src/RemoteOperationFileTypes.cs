namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// The kinds of firmware file a remote operation takes, named by their file extension as the
    /// driver reads them (an .ezhex or .zip package, an .hfw or .hfw2 firmware); unknown for any
    /// other.
    /// </summary>
    public enum RemoteOperationFileTypes
    {
        unknown,
        ezhex,
        zip,
        hfw,
        hfw2
    }
}
