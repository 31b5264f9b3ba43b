using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Driver.Operation {
    /// <summary>
    /// Base for actions that build a value from response packets and store it under Key.
    /// </summary>
    public class SetAction : PostAction {

        public string Key { get; set; }

        public SetAction(string key, string dataType) : base(dataType) {
            Key = key;
        }

        /// <summary>
        /// Concatenate value based on the received packets
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        public override void DoAction(ICollection<string> receivedPackets) {
            // Only builds Value; subclasses decide where it is stored.
            BuildValue(receivedPackets);
        }
    }
}
