using System.Collections.Generic;
using System.Threading;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Operation {
    public class LearnIRAction : SetOperationAction {

        public const string ConstantSetKey = "arg::learnir_data";
        public const string ConstantHidProtocol = "hid";
        public const string ConstantMolsonProtocol = "molson";

        private string m_Protocol;
        private Parser.Teach.IAnalyzer m_IrdaAnalyzer;

        public LearnIRAction(OperationBase operation, string protocol) : base(ConstantSetKey, null, operation) {
            m_Protocol = protocol;
            // The cast requires the operation to be a LearnIR; any other type throws
            // InvalidCastException.
            m_IrdaAnalyzer = ((LearnIR)operation).IrdaAnalyzer;
        }

        /// <summary>
        /// Learn packets form remote and set the analyzed result to operation
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        public override void DoAction(ICollection<string> receivedPackets) {
            // After an earlier error, further packets are ignored.
            if (Operation.Error == null) {
                try {
                    // An empty analyzer means this is the first batch of the learning exchange.
                    bool starting = m_IrdaAnalyzer.PacketCount() == 0;
                    m_IrdaAnalyzer.AddPackets(RemoveProtocolFormatter(receivedPackets, starting));
                    if (starting) {
                        // give sometime to move device
                        Thread.Sleep(1000);
                    } else {
                        // IR data is published after every later batch, so the attribute holds the
                        // latest analysis.
                        Operation.AddAttribute(Key, m_IrdaAnalyzer.IRData());
                    }
                } catch (Parser.Teach.InvalidIRDataException e) {
                    // Invalid IR data is reported to the operation instead of propagating out of
                    // the action.
                    Operation.ReactToError(e);
                }
            }
        }

        /// <summary>
        /// To remove the protocol header and timeout, since IR data doesn't has them
        /// </summary>
        /// <param name="packets">responded data</param>
        /// <param name="starting">if the packets are for beginning of learning</param>
        /// <returns>IR data</returns>
        protected ICollection<byte[]> RemoveProtocolFormatter(ICollection<string> packets, bool starting) {
            // the first is Magic Header and timeout, molson protocol
            ICollection<byte[]> irdaData = new List<byte[]>();
            int index = 0;
            foreach (string packet in packets) {
                // Only the first packet of the first molson batch is dropped; all other packets
                // are kept.
                if (m_Protocol != ConstantMolsonProtocol || index != 0 || starting == false) {
                    irdaData.Add(ByteUtility.HexStringToBytes(packet));
                }
                index++;
            }
            return irdaData;
        }
    }
}
