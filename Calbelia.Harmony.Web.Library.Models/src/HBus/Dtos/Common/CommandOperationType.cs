namespace Calbelia.Harmony.Web.Library.HBus.Dtos.Common
{
    /// <summary>
    /// How a button command is sent to the hub: pressed, held or released.
    /// </summary>
    public enum CommandOperationType
    {
        Press,
        Hold,
        Release
    }
}
