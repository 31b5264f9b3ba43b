namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// Handles a state variable read back from the remote: the value is kept in the operation's
    /// old state variables under the index UnitData found, and set as the operation's attribute
    /// under the action's key.
    /// </summary>
    public static class StateVariable
    {
        public static void Process(OperationBase operation, string value, string key)
        {
            if (operation.AttributeContainsKey("UnitData::index"))
            {
                operation.OldStateVariables.Set(operation.GetAttribute("UnitData::index"), value);
            }
            operation.AddAttribute(key, value);
        }
    }
}
