namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// A command made while an operation runs, inserted into its command list through
    /// OperationBase.InsertCommand rather than built from the ROM template.
    /// </summary>
    public class RuntimeCommand : Command
    {
        public RuntimeCommand(string name, int timeout, string message)
            : base(name, timeout, message)
        {
        }
    }
}
