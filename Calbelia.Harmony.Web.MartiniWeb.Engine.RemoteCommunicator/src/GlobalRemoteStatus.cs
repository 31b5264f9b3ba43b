namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// The platform's standing of a remote, looked up by its serial number.
    /// </summary>
    public enum GlobalRemoteStatus
    {
        None,
        Unknown,
        Available,
        Locked,
        Banished,
        Error
    }
}
