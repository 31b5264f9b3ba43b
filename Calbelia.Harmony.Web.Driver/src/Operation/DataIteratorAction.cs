using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Operation {
    /// <summary>
    /// Action to parse the Data Iterator element
    /// </summary>
    public class DataIteratorAction : SetOperationAction {

        /// <summary>
        /// Creates a new instance of DataIteratorAction
        /// </summary>
        /// <param name="key">The key used to set the value to Operation</param>
        /// <param name="dataType">Data type</param>
        /// <param name="operation">Instance of current Operation</param>
        public DataIteratorAction(string key, string dataType, OperationBase operation) : base(key, dataType, operation) {
        }

        /// <summary>
        /// Do action to process Data Iterator packet.
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        public override void DoAction(ICollection<string> receivedPackets) {
            // Reads the record header and advances the iterator offset; nothing is stored under
            // Key.
            BuildValue(receivedPackets);
            // Relies on "DataIterator::next" having been set by MagicHead first.
            DataIterator.Process(Operation, Value);
        }
    }
}
