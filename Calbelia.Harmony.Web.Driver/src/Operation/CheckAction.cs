using System;
using System.Collections.Generic;
using System.Globalization;

namespace Calbelia.Harmony.Web.Driver.Operation {

    /// <summary>
    /// Action to handle CheckAction element, runs after all other post actions
    /// </summary>
    public class CheckAction : PostAction {
        private string m_ValueToBeChecked;
        private const string ProhibitValueOperator = "NOT";
        private string m_Operator;

        /// <summary>
        /// Gets current operation
        /// </summary>
        protected OperationBase Operation { get; private set; }

        /// <summary>
        /// Construct a check post action with value for the key of command response, and data type description for concatenated value
        /// </summary>
        /// <param name="value">Expected value of the property specified by the key.</param>
        /// <param name="dataType">Data type of the property specified by the key.</param>
        /// <param name="operation">Current operation.</param>
        public CheckAction(string value, string dataType, OperationBase operation) : base(dataType) {
            ValueToBeChecked = value;
            Operation = operation;
        }

        /// <summary>
        /// Implement check action detail. Check the response value equals to the value to be checked or not. Use concatenated value if the dataType is not null. 
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        /// <exception cref="OperationException">Raised if the response value is not equal to the value to be checked</exception>
        public override void DoAction(ICollection<string> receivedPackets) {
            BuildValue(receivedPackets);
            // The comparison is true on failure in both modes: with NOT, a match fails; without
            // it, a mismatch fails.
            if (ValueToBeChecked.Equals(Value) == ProhibitValueOperator.Equals(m_Operator)) {
                if (ProhibitValueOperator.Equals(m_Operator)) {
                    // Both failures share code DS5011 and differ only in the message text.
                    throw new OperationException("DS5011", "Prohibited value [" + ValueToBeChecked + "]; was received actual [" + Value + "] " + Operation);
                }
                throw new OperationException("DS5011", "Expected [" + ValueToBeChecked + "]; actual [" + Value + "] " + Operation);
            }
            return;
        }

        /// <summary>
        /// Gets or sets the value to be checked
        /// </summary>
        public string ValueToBeChecked {
            get { return m_ValueToBeChecked; }
            set {
                // Stored upper-cased and trimmed, so a check value of " ab " matches a received
                // "AB"; a null value throws here.
                m_ValueToBeChecked = value.ToUpper(CultureInfo.InvariantCulture).Trim();
            }
        }

        /// <summary>
        /// Gets or sets the operator
        /// </summary>
        public string Operator {
            get { return m_Operator; }
            // A null operator is ignored, so a previously set operator stays in force.
            set { if (value != null) m_Operator = value.ToUpper(CultureInfo.InvariantCulture); }
        }
    }
}
