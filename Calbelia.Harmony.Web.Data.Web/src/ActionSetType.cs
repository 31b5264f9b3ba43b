namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The kind of the action set an input's actions make (Action.ActionSetTypeId): one IR
    /// command sent to the device, or an IR command followed by more actions.
    /// </summary>
    public enum ActionSetType
    {
        SingleIRIRDev = 1,
        MultiMethodIR = 2
    }
}
