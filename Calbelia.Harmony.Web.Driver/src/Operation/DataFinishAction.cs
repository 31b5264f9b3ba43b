using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Operation {
    /// <summary>
    /// Action to parse the Data Finish element
    /// </summary>
    public class DataFinishAction : SetOperationAction {

        /// <summary>
        /// Creates a new instance of DataFinishAction
        /// </summary>
        /// <param name="key">The key used to set the value to Operation</param>
        /// <param name="operation">Instance of current Operation</param>
        public DataFinishAction(string key, OperationBase operation) : base(key, null, operation) {
        }

        /// <summary>
        /// Do action to process Data Finish packet.
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        public override void DoAction(ICollection<string> receivedPackets) {
            BuildValue(receivedPackets);
            // The raw hex gets a hex prefix so later numeric parsing reads it as hex.
            Operation.AddAttribute(Key, StringUtility.AddHexPrefixToRawHexStringValue(Value));
            // Stops the data finish command from repeating once its packet has been handled.
            Operation.AddAttribute("DataFinish::repeat", "STOP");
        }
    }
}
