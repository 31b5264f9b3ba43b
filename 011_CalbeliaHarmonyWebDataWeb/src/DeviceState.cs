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
        /// The platform's not-set-up state (DeviceManager.DeviceState.NotSetup): the device is kept
        /// off the lists until its setup runs again.
        /// </summary>
        Hidden = 2
    }
}
