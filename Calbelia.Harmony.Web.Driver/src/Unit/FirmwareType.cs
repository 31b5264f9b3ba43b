namespace Calbelia.Harmony.Web.Driver.Unit
{
    /// <summary>
    /// Type of firmware 
    /// </summary>
    public enum FirmwareType
    {
        /// <summary>
        /// Numeric value representing NormalMode firmware
        /// </summary>
        NormalMode,

        /// <summary>
        /// Numeric value representing SafeMode firmware
        /// </summary>
        SafeMode,

        /// <summary>
        /// Numeric value representing BootLoader firmware
        /// </summary>
        BootLoader,

        /// <summary>
        /// Firmware type is unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// Firmware of a hub that guides its own firmware update
        /// </summary>
        CIL
    }
}
