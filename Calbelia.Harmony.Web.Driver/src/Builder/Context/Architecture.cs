namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    /// <summary>
    /// The remote architectures named by the architectureid attribute of a ROM template's remote
    /// description. The legacy ones among them speak the Hid protocol.
    /// </summary>
    public enum Architecture
    {
        XSeries = 1,
        ZigbeeOnMega64 = 2,
        HidMega64Isp = 3
    }
}
