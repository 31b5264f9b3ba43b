namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Values of <see cref="Remote.Mode"/> for a remote's upgrade path: stand-alone (an IR remote
    /// on its own) or connected to a hub (the network-mastered mode).
    /// </summary>
    public static class IRMode
    {
        public const int StandAlone = 0;
        public const int ConnectedXMode = Remote.RemoteMode.REMOTE_MODE_NETWORK_MASTERED;
    }
}
