/*
 * Turns a check template element into a ReceiveCheckWriter holding one CheckValues per checkvalues
 * child, and appends that writer to the receive packet's Checks list in the command context.
 * Value, index, position and length attributes are resolved through the context's dependency
 * manager, while operator and operand are copied verbatim. Any other child element or attribute
 * name aborts the whole template with a DS3000 RomBuildException, and since the writer is appended
 * only after the loop, nothing reaches the packet in that case.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

using Calbelia.Harmony.Web.Driver.Builder.Context;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Interpreter {
    /// <summary>
    /// Wrapper class of CheckInterpreter
    /// </summary>
    public sealed class CheckInterpreter : IInterpreter {
        /// <summary>
        /// CheckInterpreter common
        /// </summary>
        public const string ConstantCheckInterpreter = "checkinterpreter";

        /// <summary>
        /// Constant value check values
        /// </summary>
        private const string ConstantCheckValues = "checkvalues";

        /// <summary>
        /// Constant value value
        /// </summary>
        private const string ConstantValue = "value";

        /// <summary>
        /// Constant value index
        /// </summary>
        private const string ConstantIndex = "index";

        /// <summary>
        /// Constant value of position
        /// </summary>
        private const string ConstantPosition = "position";

        /// <summary>
        /// Constant value of length
        /// </summary>
        private const string ConstantLength = "length";

        /// <summary>
        /// Constant value of operator
        /// </summary>
        private const string ConstantOperator = "operator";

        /// <summary>
        /// Constant value of operand
        /// </summary>
        private const string COnstantOperand = "operand";

        /// <summary>
        /// Constant sequencenumber
        /// </summary>
        private const string ConstantSequenceNumber = "sequence.number";

        /// <summary>
        /// Constant Last 
        /// </summary>
        private const string ConstantLast = "last";

        /// <summary>
        /// Load values of CheckInterpreter Element
        /// </summary>
        /// <param name="checkTemplate">Check Element</param>
        /// <param name="context">generating rom context</param>
        /// <param name="parser">resolving dependency parser</param>
        void IInterpreter.PrepareRomData(XElement checkTemplate, ICommandContext context, IParser parser) {
            // One writer is created per call, so each check template adds a single entry to Checks
            // however many checkvalues children it has.
            var writer = new ReceiveCheckWriter();
            CheckValues checkValues;
            foreach (XElement childElement in checkTemplate.Elements()) {
                // The element name is compared with a namespace-less XName, while attributes below
                // are matched by LocalName only, so a namespaced checkvalues element is rejected
                // but namespaced attributes are accepted.
                if (childElement.Name == ConstantCheckValues) {
                    // A fresh CheckValues starts with Value set to the empty string and its other
                    // properties null, and any attribute absent from the element leaves that
                    // default in place.
                    checkValues = new CheckValues();
                    foreach (XAttribute attribute in childElement.Attributes()) {
                        if (attribute.Name.LocalName == ConstantValue) {
                            checkValues.Value = context.DependencyManager.EvaluateVariable(attribute.Value);
                            // The raw attribute text, not the evaluated result, decides whether
                            // the packet sequence counter is attached; CheckValues.Value turns
                            // that counter into a hex byte only when its stored value also reads
                            // sequence.number.
                            if (attribute.Value == ConstantSequenceNumber) {
                                checkValues.Sequence = context.PacketSequenceNumber;
                            }
                        }
                        else {
                            if (attribute.Name.LocalName == ConstantIndex) {
                                // The keyword last is stored as the string -1 without evaluation;
                                // any other index goes through the dependency manager.
                                if (attribute.Value == ConstantLast) {
                                    checkValues.Index = Convert.ToString(-1, CultureInfo.CurrentCulture);
                                }
                                else {
                                    checkValues.Index =
                                        context.DependencyManager.EvaluateVariable(attribute.Value);
                                }
                            }
                            else {
                                if (attribute.Name.LocalName == ConstantPosition) {
                                    checkValues.Position = context.DependencyManager.EvaluateVariable(attribute.Value);
                                }
                                else {
                                    if (attribute.Name.LocalName == ConstantLength) {
                                        checkValues.Length =
                                            context.DependencyManager.EvaluateVariable(attribute.Value);
                                    }
                                    else {
                                        // Operator and operand keep their literal text; unlike the
                                        // fields above, they are not passed through
                                        // EvaluateVariable.
                                        if (attribute.Name.LocalName == ConstantOperator) {
                                            checkValues.Operator = attribute.Value;
                                        }
                                        else {
                                            if (attribute.Name.LocalName == COnstantOperand) {
                                                checkValues.Operand = attribute.Value;
                                            }
                                            else {
                                                throw new RomBuildException("DS3000",
                                                                            string.
                                                                                Format(CultureInfo.CurrentCulture,
                                                                                       "CheckInterpreter: PrepareROMData: The {0} attribute is not expected!",
                                                                                       attribute.Name.LocalName));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    writer.AddCheck(checkValues);
                }
                else {
                    throw new RomBuildException("DS3000",
                                                string.Format(CultureInfo.CurrentCulture,
                                                              "CheckInterpreter: PrepareROMData: The {0} element is not expected!",
                                                              childElement.Name));
                }
            }
            // The writer is appended even when the template has no checkvalues children, leaving
            // an empty writer in Checks.
            context.ReceivePacket.Checks.Add(writer);
        }
    }
}
