using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Operation {
    /// <summary>
    /// Action to parse the Unit Data element
    /// </summary>
    public class UnitDataAction : SetOperationAction {

        /// <summary>
        /// Creates a new instance of UnitDataAction
        /// </summary>
        /// <param name="key">The key used to set the value to Operation</param>
        /// <param name="dataType">Data type</param>
        /// <param name="operation">Instance of current Operation</param>
        public UnitDataAction(string key, string dataType, OperationBase operation) : base(key, dataType, operation) {
        }

        /// <summary>
        /// Do action to process Unit Data packet.
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        public override void DoAction(ICollection<string> receivedPackets) {
            BuildValue(receivedPackets);
            // Relies on the iterator type, item size, next and magic head size attributes that
            // earlier actions set.
            UnitData.Process(Operation, Value);
        }
    }
}
