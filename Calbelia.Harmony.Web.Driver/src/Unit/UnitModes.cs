namespace Calbelia.Harmony.Web.Driver.Unit
{
    /// <summary>
    /// The mode a plugged remote unit is registered with: IR and RF (2, as the remote sync's
    /// registration of the same unit writes it).
    /// </summary>
    public enum UnitModes
    {
        IR_RF = 2
    }
}
