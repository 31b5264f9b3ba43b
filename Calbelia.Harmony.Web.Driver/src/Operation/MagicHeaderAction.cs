using System;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Operation {
    /// <summary>
    /// Action to parse the Magic Head packet
    /// </summary>
    public class MagicHeaderAction : SetOperationAction {
        /// <summary>
        /// Creates a new instance of MagicHeaderAction
        /// </summary>
        /// <param name="operation">Instance of current Operation</param>
        public MagicHeaderAction(OperationBase operation) : base(null, null, operation) {
        }

        /// <summary>
        /// Implement the method to process Magic Header. The body part is always skipped.
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        public override void DoAction(ICollection<string> receivedPackets) {
            // Skips the base store because Key is null; MagicHead sets the attributes itself.
            BuildValue(receivedPackets);
            // Value must hold at least 4 hex characters, or Substring in Process throws.
            MagicHead.Process(Operation, Value);
        }
    }
}
