namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// How a remote reaches its devices, as <see cref="Remote.Mode"/> holds it: an IR remote of a
    /// hub (extender) configuration has the hub's mode 3, as the dashboard's upgrade control reads
    /// it (its RemoteModeIR), and an RF remote mode 1 (the touch upgrade flows take both); a
    /// stand-alone remote keeps the platform's mode 0 (<see cref="IRMode.StandAlone"/>); a remote
    /// extender has a mode of its own.
    /// </summary>
    public enum Mode
    {
        IRRemote = 3,
        RFRemote = 1,
        RemoteExtender = 6
    }
}
