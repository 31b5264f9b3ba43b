namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A remote's Mode in a household of a hub and its remotes, with the numbers of
    /// RemoteInfoConstants.ActiveRemoteMode: a broadcaster (0) is a hub with its remote, a client
    /// (2) a remote added beside a hub, a hub is 3 and a portable remote, paired to a hub, is 4.
    /// </summary>
    public enum REMOTE_MODE
    {
        BROADCASTER = 0,
        CLIENT = 2,
        HUB = 3,
        PORTABLE = 4
    }
}
