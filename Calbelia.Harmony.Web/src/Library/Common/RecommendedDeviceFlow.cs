namespace Calbelia.Harmony.Web.Library.Common
{
    /// <summary>
    /// The setup help recommended for a device; Unknown = 0 when none was chosen.
    /// </summary>
    public enum RecommendedDeviceFlow
    {
        Unknown = 0,
        Droplet,
        RadialMenu
    }
}
