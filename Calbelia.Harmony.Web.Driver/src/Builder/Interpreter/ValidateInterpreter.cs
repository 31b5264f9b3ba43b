/*
 * Turns a validate template element into a ReceiveValidateWriter holding one ValidateValues per
 * validatevalues child and appends it to the receive packet's Validates list. Unlike the check
 * template, the key, type, value and operator attributes are stored as written, with no variable
 * evaluation. Any other child element or attribute name aborts with a DS3000 RomBuildException.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

using Calbelia.Harmony.Web.Driver.Builder.Context;
using Calbelia.Harmony.Web.Driver.Builder.Helper;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Interpreter {
    /// <summary>
    /// Wrapper class of ValidateInterpreter
    /// </summary>
    public sealed class ValidateInterpreter : IInterpreter {
        /// <summary>
        /// Common expression of ValidateInterpreter
        /// </summary>
        public const string ConstantValidateInterpreter = "validateinterpreter";

        /// <summary>
        /// Constant value of validate values
        /// </summary>
        private const string ConstantValidateValues = "validatevalues";

        /// <summary>
        /// Constant value of Key
        /// </summary>
        private const string ConstantKey = "key";

        /// <summary>
        /// COnstant value of Type
        /// </summary>
        private const string ConstantType = "type";

        /// <summary>
        /// COnstant value of Value
        /// </summary>
        private const string ConstantValue = "value";

        /// <summary>
        /// Constant value of Operator
        /// </summary>
        private const string ConstantOperator = "operator";

        /// <summary>
        /// Load values of ValidateInterpreter Element
        /// </summary>
        /// <param name="validateTemplate">Validate element</param>
        /// <param name="context">generating rom context</param>
        /// <param name="parser">resolving dependency parser</param>
        void IInterpreter.PrepareRomData(XElement validateTemplate, ICommandContext context, IParser parser) {
            // A single writer collects every validatevalues child of this template, so one
            // template adds one entry to Validates, or an empty writer if it has no children.
            var writer = new ReceiveValidateWriter();
            ValidateValues validateValues;
            foreach (XElement childElement in validateTemplate.Elements()) {
                // The child name must equal validatevalues with no namespace; attribute names
                // below are matched by LocalName, so any namespace prefix on them is ignored.
                if (childElement.Name == ConstantValidateValues) {
                    // Attributes missing from the element are never set, so the matching
                    // ValidateValues property is left as constructed.
                    validateValues = new ValidateValues();
                    foreach (XAttribute attribute in childElement.Attributes()) {
                        if (attribute.Name.LocalName == ConstantKey) {
                            validateValues.Key = attribute.Value;
                        }
                        else {
                            if (attribute.Name.LocalName == ConstantType) {
                                validateValues.Type = attribute.Value;
                            }
                            else {
                                if (attribute.Name.LocalName == ConstantValue) {
                                    // Value is kept as raw text even when it starts with %%, so
                                    // references are not resolved here.
                                    validateValues.Value = attribute.Value;
                                }
                                else {
                                    if (attribute.Name.LocalName == ConstantOperator) {
                                        validateValues.Operator = attribute.Value;
                                    }
                                    else {
                                        throw new
                                            RomBuildException("DS3000",
                                                              String.Format(CultureInfo.CurrentCulture,
                                                                            "ValidateInterpreter: PrepareROMData: The {0} attribute is not expected!",
                                                                            attribute.Name.LocalName));
                                    }
                                }
                            }
                        }
                    }
                    // The entry is added only after all its attributes are read, so an unexpected
                    // attribute throws before a partly filled ValidateValues reaches the writer.
                    writer.AddValidate(validateValues);
                }
                else {
                    throw new
                        RomBuildException("DS3000",
                                          String.Format(CultureInfo.CurrentCulture,
                                                        "ValidateInterpreter: PrepareROMData: The {0} element is not expected!",
                                                        childElement.Name));
                }
            }
            // Attaching the writer last means a throw anywhere in the loop leaves Validates
            // untouched.
            context.ReceivePacket.Validates.Add(writer);
        }
    }
}
