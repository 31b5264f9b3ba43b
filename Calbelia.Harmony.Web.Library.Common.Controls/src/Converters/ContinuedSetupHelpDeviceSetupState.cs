namespace Calbelia.Harmony.Web.Library.Common.Controls.Converters
{
    /// <summary>
    /// Where a device stands in the continued setup help: the states DeviceStateToMessageConverter
    /// turns into a message, NotApplicable for a device with nothing to report.
    /// </summary>
    public enum ContinuedSetupHelpDeviceSetupState
    {
        NotApplicable,
        Skipped,
        Fixed,
        WrongModelNumber,
        MultipleCodeset
    }
}
