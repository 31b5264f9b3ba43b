/*
 * A post action that checks one property of the unit's system info against an expected value.
 * DoAction reads the operation's "unit::systeminfo" buffer and parses it into key/value pairs,
 * using newlines between properties and a space between key and value. It then looks up the
 * configured key and compares the result according to Operator. A mismatch throws
 * DesktopServiceRuntimeException DS5015.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Calbelia.Harmony.Web.Driver.Utility;
using System.Globalization;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    public class ValidateAction : PostAction
    {
        private const string ProhibitValueOperator = "NOT";
        private const string EqualityValueOperator = "EQUAL";
        private const char ConstantKeySeparator = ',';
        private const string ConstantAttributeSeparator = "\n";
        private const string ConstantKeyValueSeparator = " ";
        private const string ConstantEndOfPropertySeparator = "\0";
        private const string ConstantDefaultKey = "unit::systeminfo";

        protected OperationBase Operation { get; private set; }

        public ValidateAction(string valueToBeChecked, string value, string dataType, OperationBase operation)
            : base(dataType)
        {
            ValueToBeChecked = valueToBeChecked;
            ValueToBeExpected = value;
            Operation = operation;
        }

        public override void DoAction(ICollection<string> receivedPackets)
        {
            //Create value to be checked
            BuildValue(receivedPackets);

            // A missing buffer means there is nothing to validate, so the action fails with
            // DS5012.
            StringBuilder buffer = Operation.GetBuffer(ConstantDefaultKey);
            if (buffer == null)
            {
                throw new OperationException("DS5012"); 
            }

            Value = buffer.ToString();
            
            PropertiesParser parser = new PropertiesParser(new PropertyParser(ConstantKeyValueSeparator), ConstantAttributeSeparator);
            Dictionary<string, string> parsedValues;
            // Text after the first "\0" is ignored, so trailing bytes past the terminator are not
            // parsed as properties.
            if (Value.Contains(ConstantEndOfPropertySeparator))
            {
                parsedValues = parser.Parse(Value.Substring(0, StringUtility.GetIndexOf(Value, ConstantEndOfPropertySeparator, 0)));
            }
            else
            {
                parsedValues = parser.Parse(Value);
            }
            // The field still holds the key given to the constructor, upper-cased by the setter.
            // It is lower-cased here for the lookup and then replaced by the received value. A key
            // that is absent makes the dictionary indexer throw KeyNotFoundException.
            ValueToBeChecked = parsedValues[valueToBeChecked.ToLower()];
            Validate();
        }

        public void Validate()
        {
            // Both values were upper-cased and trimmed by their setters, so the comparison ignores
            // case. For example, expected "abc " and received "Abc" both become "ABC", and EQUAL
            // passes. Any operator other than EQUAL or NOT, including none, accepts every value.
            switch (m_Operator)
            {
                case EqualityValueOperator:
                    if (!ValueToBeChecked.Equals(ValueToBeExpected))
                    {
                        RaiseValidationError();
                    }
                    break;
                case ProhibitValueOperator:
                    if (ValueToBeChecked.Equals(ValueToBeExpected))
                    {
                        RaiseValidationError();
                    }
                    break;
            }
        }

        public void RaiseValidationError()
        {
            throw new DesktopServiceRuntimeException("DS5015", "Validation error: value [" + ValueToBeChecked + "] received does not match the expected value ["+ValueToBeExpected+"] with operation [" + Operation.Name + "]");
        }

        private string m_Operator;
        private string valueToBeChecked;

        public string ValueToBeChecked
        {
            get { return valueToBeChecked; }
            // A null value throws here, because ToUpper is called on it.
            set { valueToBeChecked = value.ToUpper(CultureInfo.InvariantCulture).Trim(); }
        }
        
        private string valueToBeExpected;

        public string ValueToBeExpected
        {
            get { return valueToBeExpected; }
            set { valueToBeExpected = value.ToUpper(CultureInfo.InvariantCulture).Trim(); }
        }

        public string Operator
        {
            get { return m_Operator; }
            // Null is ignored, so an operator set earlier is kept.
            set { if (value != null) m_Operator = value.ToUpper(CultureInfo.InvariantCulture); }
        }

        public string Type
        {
            get { return type; }
            set { if (value != null) type = value.ToUpper(CultureInfo.InvariantCulture).Trim(); }
        }

        private string type; 
    }
}
