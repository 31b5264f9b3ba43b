namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// How a remote reaches its devices, as <see cref="Remote.Mode"/> holds it: an IR remote is
    /// mode 0 and an RF remote mode 1 (the touch upgrade flows take both); a remote extender has a
    /// mode of its own.
    /// </summary>
    public enum Mode
    {
        IRRemote = 0,
        RFRemote = 1,
        RemoteExtender = 6
    }
}
