namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The type of an account's setup session (SetupSession.Type): None (1) is a setup that has
    /// no device set up yet, a setup not yet completed.
    /// </summary>
    public enum SupportedDevice
    {
        None = 1
    }
}
