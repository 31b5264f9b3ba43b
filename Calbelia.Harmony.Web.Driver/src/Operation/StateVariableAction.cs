/*
 * Concatenates the packets and passes the value and key to StateVariable.Process, skipping the
 * base step that stores an operation attribute.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Operation {
    public class StateVariableAction : SetOperationAction {
        public StateVariableAction(string key, string dataType, OperationBase operation) : base(key, dataType, operation) {
        }

        public override void DoAction(ICollection<string> receivedPackets) {
            BuildValue(receivedPackets);
            StateVariable.Process(Operation, Value, Key);
        }
    }
}
