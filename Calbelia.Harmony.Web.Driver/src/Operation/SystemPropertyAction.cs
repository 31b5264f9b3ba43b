/*
 * Reads a property listing returned by the device and copies selected entries onto the unit as
 * attributes. The constructor turns a comma-separated key list into a map from property name to an
 * optional data type. ProcessData takes the operation buffer and parses it into name/value pairs.
 * For each requested name that is present, it converts the value when a data type was given, then
 * stores it on the unit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Calbelia.Harmony.Web.Driver.Utility;
using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Parser;

namespace Calbelia.Harmony.Web.Driver.Operation {
    public class SystemPropertyAction : ReadFileAction {
        private const char ConstantKeySeparator = ',';
        private const string ConstantAttributeSeparator = "\n";
        private const string ConstantKeyValueSeparator = " ";
        private const string ConstantEndOfPropertySeparator = "\0";
        private const string ConstantDefaultKey = PostActionFactory.ConstantKeyPrefixUnit + "systeminfo";

        private IExtendedUnit m_Unit;
        private Dictionary<string, string> m_Properties = new Dictionary<string, string>();


        public SystemPropertyAction(string key, OperationBase operation) : 
            base(ConstantDefaultKey, operation) {
            m_Unit = operation.Unit;
            // Example: "unit::hex::serial,unit::model" maps serial to type hex and model to null.
            // Empty entries between commas are dropped, and a repeated name keeps the last data
            // type.
            string[] keys = SplitKeys(key);
            foreach (string eachKey in keys) {
                m_Properties[PostActionFactory.GetProcessedKey(eachKey)] = PostActionFactory.GetDataType(eachKey, PostActionFactory.ConstantKeyPrefixUnit);
            }
        }

        /// <summary>
        /// Do read runtime property from responded properties
        /// </summary>
        /// <param name="receivedPackets">The packets received during the command exchange for the current Operation.</param>
        /// <exception cref="OperationException">Raised if there is no expected property in responded data</exception>
        public override void DoAction(ICollection<string> receivedPackets) {
            // The listing is always read as a string, whatever data type was set before.
            DataType = ConstantDataTypeString;
            base.DoAction(receivedPackets);
        }

        /// <summary>
        /// ProcessData in packet.
        /// </summary>
        protected override void ProcessData() {
            StringBuilder buffer = Operation.GetBuffer(Key);
            if (buffer == null) {
                // A missing buffer under Key aborts with DS5012.
                throw new OperationException("DS5012");
            }
            Value = buffer.ToString();
            PropertiesParser parser = new PropertiesParser(new PropertyParser(ConstantKeyValueSeparator), ConstantAttributeSeparator);
            Dictionary<string, string> properties;
            // Text after the first NUL character is ignored. The rest is split into lines on
            // newline, and each line is split into name and value on a space.
            if (Value.Contains(ConstantEndOfPropertySeparator)) {
                properties = parser.Parse(Value.Substring(0, StringUtility.GetIndexOf(Value, ConstantEndOfPropertySeparator, 0)));
            } else {
                properties = parser.Parse(Value);                
            }

            foreach (KeyValuePair<string, string> pair in m_Properties) {
                // Requested names absent from the listing are skipped without error.
                // RefreshAttributes still runs once after the loop, even if nothing was added.
                if (properties.ContainsKey(pair.Key)) {
                    if (pair.Value != null) {
                        properties[pair.Key] = ProcessValue(properties[pair.Key], pair.Value);
                    }
                    m_Unit.AddAttribute(pair.Key, properties[pair.Key]);
                }
            }
            m_Unit.RefreshAttributes();
        }

        private static string[] SplitKeys(string keyString) {
            return keyString.Split(new [] { ConstantKeySeparator }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
