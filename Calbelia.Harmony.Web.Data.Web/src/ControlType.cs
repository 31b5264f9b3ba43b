namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Control Protocol.
    /// </summary>
    public enum ControlType
    {
        /// <summary>
        /// Infra Red
        /// </summary>
        IR,
        /// <summary>
        /// Human Interface Device
        /// </summary>
        HID,
        /// <summary>
        /// Consumer Electronics Control
        /// </summary>
        CEC,
        /// <summary>
        /// TCP Blaster
        /// </summary>
        TCP,
        Default,
        Dongle,
        Empty,
        None,
        Text,
        TextControl,
        VirtualCombine
    }
}
