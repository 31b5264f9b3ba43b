namespace Calbelia.Harmony.Web.Driver.Operation
{
    using System.Collections.Generic;

    using Calbelia.Harmony.Web.Driver.Unit;

    /// <summary>
    /// Represents an action that appends the read packets to a buffer
    /// until file size is reached and then sets the device's list of properties to
    /// what was read.
    /// </summary>
    public class ReadListOfPropertiesAction : ReadFileAction
    {
        #region Globals

        /// <summary>
        /// This constant represents the properties separator.
        /// </summary>
        private const string ConstantPropertiesSeparator = "item";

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
        private const string ConstantDefaultKey = "unit::syswifi";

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
        /// Initializes a new instance of the <see cref="ReadListOfPropertiesAction" /> class.
        /// </summary>
        /// <param name="operation">Operation that this action belongs to.</param>
        public ReadListOfPropertiesAction(OperationBase operation) : base(ConstantDefaultKey, operation)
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

            // Parsing has three levels. The text is split into items on "item", each item into
            // lines on newline, and each line into a key and value on a comma.
            var parser = new Utility.PropertiesListParser(new Utility.PropertiesParser(new Utility.PropertyParser(ConstantKeyValueSeparator), ConstantAttributeSeparator), ConstantPropertiesSeparator);

            // This replaces the unit's whole list rather than merging into it.
            m_Unit.ListOfProperties = parser.Parse(Value);
        }
        #endregion
    }
}
