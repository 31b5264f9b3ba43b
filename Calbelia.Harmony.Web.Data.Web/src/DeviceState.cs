namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A device's State as an add or update device operation stores it: configured is the platform's
    /// set-up state (DeviceManager.DeviceState.Setup).
    /// </summary>
    public enum DeviceState
    {
        Configured = 1,
        /// <summary>
        /// The states of the devices the dashboard lists: set up (the platform's Setup, 1) and
        /// not set up (NotSetup, 2), which stays on the account and the remote until the user
        /// removes it or finishes its setup; unknown (0) and archived (3) devices are left out.
        /// </summary>
        DeviceStateValid = Configured,
        DeviceStatePendingRemove = 2,
        /// <summary>
        /// The platform's not-set-up state (DeviceManager.DeviceState.NotSetup): the device is kept
        /// off the lists until its setup runs again.
        /// </summary>
        Hidden = DeviceStatePendingRemove
    }
}
