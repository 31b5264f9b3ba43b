namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main
{
    /// <summary>
    /// Values of a device's State as the dashboard reads them. Set up (1) and not set up (2) keep
    /// the platform's numbers (DeviceManager.DeviceState); both count as devices present on the
    /// account (Installed, InUse), as the other tasks count them (0 unknown and 3 archived do not).
    /// NoGood and Issue are the setup help's states of a device that fails.
    /// </summary>
    public enum DeviceState
    {
        Good = 1,
        Installed = Good,
        NotSetup = 2,
        InUse = NotSetup,
        NoGood = 4,
        Issue = 5,
        Unknown = 0
    }
}
