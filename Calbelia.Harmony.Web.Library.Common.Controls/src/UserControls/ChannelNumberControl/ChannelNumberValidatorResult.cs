namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls.ChannelNumberControl
{
    /// <summary>
    /// The class that holds the channel number validation result.
    /// </summary>
    public class ChannelNumberValidatorResult
    {
        /// <summary>
        /// Valid, or the reason the channel number was rejected.
        /// </summary>
        public ChannelNumberValidatorStatus Status;

        /// <summary>
        /// The illegal command
        /// </summary>
        public string IllegalCommand;
    }
}
