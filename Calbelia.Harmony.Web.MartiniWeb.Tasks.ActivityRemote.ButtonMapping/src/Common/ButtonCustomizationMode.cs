namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Common
{
    /// <summary>
    /// Mode the Button Mapping page is working within.
    /// </summary>
    public enum ButtonCustomizationMode
    {
        /// <summary>
        /// Editing buttons for a device.
        /// </summary>
        Device,

        /// <summary>
        /// Editing buttons for an activity.
        /// </summary>
        Activity
    }
}
