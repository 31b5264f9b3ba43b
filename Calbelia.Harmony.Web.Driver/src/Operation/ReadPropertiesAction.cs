namespace Calbelia.Harmony.Web.Driver.Operation
{
    using System.Collections.Generic;

    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Represents an action that appends the read packets to a buffer
    /// until file size is reached and then sets the device's properties to
    /// what was read.
    /// </summary>
    public class ReadPropertiesAction : ReadFileAction
    {
        #region Globals

        /// <summary>
        /// This constant represents the attribute separator.
        /// </summary>
        private const string ConstantAttributeSeparator = "\n";

        /// <summary>
        /// This constant represents the key-value separator.
        /// </summary>
        private const string ConstantKeyValueSeparator = ",";

        /// <summary>
        /// This constant represents the key to use when we just read the whole file.
        /// </summary>
        private const string ConstantDefaultKey = "unit::cfgproperties";

        /// <summary>
        /// Holds on to the unit.
        /// </summary>
        private IExtendedUnit m_Unit;

        /// <summary>
        /// Holds on to a dictionary of properties and values.
        /// </summary>
        private Dictionary<string, string> m_Properties = new Dictionary<string, string>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadPropertiesAction" /> class.
        /// </summary>
        /// <param name="operation">Operation that this action belongs to.</param>
        public ReadPropertiesAction(OperationBase operation) : base(ConstantDefaultKey, operation)
        {
            this.m_Unit = operation.Unit;
        }

        #endregion

        #region Functions: PostAction overrides

        /// <summary>
        /// Performs the action with the already read packets.
        /// </summary>
        /// <param name="receivedPackets">Already read packets.</param>
        public override void DoAction(ICollection<string> receivedPackets)
        {
            // The data type must be set before the base read, so the collected hex is decoded as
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

            // The text is split into lines on newline, and each line into a key and value on a
            // comma.
            var parser = new Utility.PropertiesParser(new Utility.PropertyParser(ConstantKeyValueSeparator), ConstantAttributeSeparator);

            // This replaces the unit's properties wholesale.
            m_Unit.Properties = parser.Parse(Value);
        }
        #endregion
    }
}
