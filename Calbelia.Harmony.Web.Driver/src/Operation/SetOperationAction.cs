using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Operation {
    public class SetOperationAction : SetAction {

        /// <summary>
        /// The operation whose attribute table receives the value.
        /// </summary>
        protected OperationBase Operation { get; private set; }

        public SetOperationAction(string key, string dataType, OperationBase operation) : base(key, dataType) {
            Operation = operation;
        }

        /// <summary>
        /// Set the Operation attribute with the concatenated value. Use it in case the operation property come with command parameter.
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        public override void DoAction(ICollection<string> receivedPackets) {
            base.DoAction(receivedPackets);
            // Overwrites any attribute already stored under the same key.
            Operation.AddAttribute(Key, Value);
        }
    }
}
