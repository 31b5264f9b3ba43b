namespace Calbelia.Harmony.Web.Driver.Operation
{
    using System.Collections.Generic;

    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Represents an action that appends the read packets to a buffer
    /// until file size is reached and then sets the device's properties to
    /// what was read.
    /// </summary>
    public class ToggleDebugAction : ReadFileAction
    {
        #region Globals

        /// <summary>
        /// This constant represents the key to use when we just read the whole file.
        /// </summary>
        public const string ConstantDefaultKey = "debugmode";

        private string ConstantDebugEnable = "toggle.value";

        /// <summary>
        /// Character used to separate keys.
        /// </summary>
        private const char ConstantKeySeparator = ',';

        /// <summary>
        /// This constant represents the attribute separator.
        /// </summary>
        private const string ConstantAttributeSeparator = "\n";

        /// <summary>
        /// This constant represents the key-value separator.
        /// </summary>
        private const string ConstantKeyValueSeparator = " ";

        /// <summary>
        /// This constant represents the end of property separator.
        /// </summary>
        private const string ConstantEndOfPropertySeparator = "\0";

        /// <summary>
        /// Holds on to the unit.
        /// </summary>
        private IExtendedUnit m_unit;

        /// <summary>
        /// Constant for the attribute
        /// </summary>
        private const string ConstantStatus = "arg::status";

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="operation">Operation that this action belongs to.</param>
        public ToggleDebugAction(OperationBase operation) : base(ConstantDefaultKey, operation)
        {
            this.m_unit = operation.Unit;
        }

        #endregion

        #region Functions: PostAction overrides

        /// <summary>
        /// Performs the action with the already read packets.
        /// </summary>
        /// <param name="receivedPackets">Already read packets.</param>
        public override void DoAction(ICollection<string> receivedPackets)
        {
            // The data type must be set before the base read, so the received state is decoded as
            // text.
            this.DataType = ConstantDataTypeString;

            base.DoAction(receivedPackets);
        }

        protected override void ProcessData()
        {
            var buffer = Operation.GetBuffer(Key);

            if (buffer == null)
            {
                throw new OperationException("DS5012");
            }

            Value = buffer.ToString();

            // A current state of exactly "1" leads to the disabled branch; any other text,
            // including an empty one, leads to the enabled branch.
            if (Value.Equals("1"))
            {
                this.Operation.AppendToBuffer(ConstantStatus, "Disabled");
                // "0x30" and "0x31" are the hex codes for the characters "0" and "1", so the value
                // written is the opposite of the one read.
                this.Operation.AddAttribute(ConstantDebugEnable, "0x30");
            }
            else
            {
                this.Operation.AppendToBuffer(ConstantStatus, "Enabled");
                this.Operation.AddAttribute(ConstantDebugEnable, "0x31");
            }

            // This replaces all unit properties with the single debug-mode entry.
            m_unit.Properties = new Dictionary<string, string>();

            m_unit.Properties.Add(Key, Value);
        }
        #endregion
    }
}
