/*
 * Ignores the packets and mirrors UnitData::repeat: STOP there becomes STOP here, and any other
 * value becomes POSTPONE. UnitData::repeat must already be set.
 */
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Operation {
    public class WriteStateVariableAction : SetOperationAction {
        public WriteStateVariableAction(OperationBase operation) : base(null, null, operation) {
        }

        public override void DoAction(ICollection<string> receivedPackets) {
            if (Operation.GetAttribute("UnitData::repeat").Equals("STOP")) {
                Operation.AddAttribute("WriteStateVariable::repeat", "STOP");
            } else {
                Operation.AddAttribute("WriteStateVariable::repeat", "POSTPONE");
            }
        }
    }
}
