namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Constants
{
    /// <summary>
    /// Configuration value for confirming a devices paired power commands
    /// </summary>
    public static class ConfirmPowerCommandsConstants
    {
        /// <summary>
        /// The PowerToggle name
        /// </summary>
        public const string PowerToggleCommandName = "PowerToggle";

        /// <summary>
        /// The PowerOn name
        /// </summary>
        public const string PowerOnCommandName = "PowerOn";

        /// <summary>
        /// The PowerOff name
        /// </summary>
        public const string PowerOffCommandName = "PowerOff";
    }
}
