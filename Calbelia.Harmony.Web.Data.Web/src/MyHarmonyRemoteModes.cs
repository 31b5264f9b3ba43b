namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Values of <see cref="Remote.Mode"/> by what the remote is to the account: a hub is the
    /// network master (see <see cref="Remote.RemoteMode"/>).
    /// </summary>
    public static class MyHarmonyRemoteModes
    {
        public const int Hub = Remote.RemoteMode.REMOTE_MODE_NETWORK_MASTERED;
    }
}
