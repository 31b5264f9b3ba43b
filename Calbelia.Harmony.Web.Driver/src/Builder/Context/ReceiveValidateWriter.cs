using System;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    /// <summary>
    /// Writes packet lines for Receive Validate executions
    /// </summary>  
    public sealed class ReceiveValidateWriter : IWriter
    {
        /// <summary>
        /// Constant validate key name
        /// </summary>
        public const string ConstantValidate = "validate";
        /// <summary>
        /// Constant key name
        /// </summary>
        public const string ConstantKey = "key";
        /// <summary>
        /// Constant value name
        /// </summary>
        public const string ConstantValue = "value";
        /// <summary>
        /// Constant type name
        /// </summary>
        public const string ConstantType = "type";
        /// <summary>
        /// Constant operator
        /// </summary>
        public const string ConstantOperator = "operator";

        /// <summary>
        /// Entries are written in the order they were added. The list is never cleared, so writing
        /// twice repeats them.
        /// </summary>
        List<ValidateValues> validateValuesList = new List<ValidateValues>();
        
        /// <summary>
        /// Add validate values
        /// </summary>
        /// <param name="bytes">bytes</param>
        public void AddValidate(ValidateValues bytes)
        {
            validateValuesList.Add(bytes);
        }

        /// <summary>
        /// Enumerate validate values
        /// </summary>
        public IEnumerable<ValidateValues> Validates
        {
            get { return validateValuesList; }
        }

        /// <summary>
        /// Write the rom data
        /// </summary>
        /// <param name="generatedRom">The input xml</param>
        /// <returns>The output xml</returns>
        XElement IWriter.WriteRomData(XElement generatedRom)
        {
            XElement validateNode;

            foreach (var receiver in validateValuesList)
            {
                // Key, type and value are always written as attributes. A null Type or Value would
                // make the XAttribute constructor throw.
                validateNode = new XElement(ConstantValidate,
                                    new XAttribute(ConstantKey, receiver.Key),
                                    new XAttribute(ConstantType, receiver.Type),
                                    new XAttribute(ConstantValue, receiver.Value)
                                    );
                // The operator attribute is optional and is left out when null.
                if (receiver.Operator != null)
                {
                    validateNode.Add(new XAttribute(ConstantOperator, receiver.Operator));
                }

                generatedRom.Add(validateNode);
            }

            return generatedRom;
        }
    }
    
    /// <summary>
    /// Validate values
    /// </summary>
    public class ValidateValues
    {
        private string key;

        /// <summary>
        /// Gets or sets Type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the Operator
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// Initializes a new instance of the ValidateValues class
        /// </summary>
        public ValidateValues()
        {
            // Key starts out empty rather than null, so the key attribute can always be written.
            this.key = string.Empty;
        }

        /// <summary>
        /// Gets or sets Key
        /// </summary>
        public string Key
        {
            get
            {
                return this.key;
            }

            set
            {
                this.key = value;
            }
        }
    }
}
