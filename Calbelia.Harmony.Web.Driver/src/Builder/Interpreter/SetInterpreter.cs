namespace Calbelia.Harmony.Web.Driver.Builder.Interpreter
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using Calbelia.Harmony.Web.Driver.Builder.Context;
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using Calbelia.Harmony.Web.Driver.Framework.Diagnostics;

    /// <summary>
    /// Command builder logic: prepare the ROM.
    /// </summary>
    [DiagCore("Calbelia.Harmony.Web.Driver.Builder.Interpreter.SetInterpreter")]
    public sealed class SetInterpreter : IInterpreter
    {
        /// <summary>
        ///  constant for the set interpreter element
        /// </summary>
        public const string ConstantSetInterpreter = "setinterpreter";

        /// <summary>
        ///  constant for the setvalues element
        /// </summary>
        private const string ConstantSetValues = "setvalues";

        /// <summary>
        ///  constant for the key attribute
        /// </summary>
        private const string ConstantKey = "key";

        /// <summary>
        ///  constant for the index attribute
        /// </summary>
        private const string ConstantIndex = "index";

        /// <summary>
        ///  constant for the position attribute
        /// </summary>
        private const string ConstantPosition = "position";

        /// <summary>
        ///  constant for the length attribute
        /// </summary>
        private const string ConstantLength = "length";

        /// <summary>
        /// Perform Set attributes and children initialization.
        /// </summary>
        /// <param name="setTemplate">The xml node containing the set values.</param>
        /// <param name="context">Information about the command being built.</param>
        /// <param name="parser">Instance of any other parser, not used by this method.</param>
        /// <exception cref="RomBuildException">Thrown if null setvalues element.</exception>
        void IInterpreter.PrepareRomData(XElement setTemplate, ICommandContext context, IParser parser)
        {
            ReceiveSetWriter rcvSetWriter = new ReceiveSetWriter();
            SetValues setValues;

            // Only setvalues children are allowed; any other child element aborts the build.
            foreach (XElement el in setTemplate.Elements())
            {
                if (el.Name == ConstantSetValues)
                {
                    // Each setvalues element becomes its own entry. Attributes it does not carry
                    // stay at their default values.
                    setValues = new SetValues();
                    foreach (XAttribute attribute in el.Attributes())
                    {
                        if (attribute.Name.LocalName == SetInterpreter.ConstantKey)
                        {
                            setValues.Key = context.DependencyManager.EvaluateVariable(attribute.Value);                           
                        }
                        else if (attribute.Name.LocalName == SetInterpreter.ConstantIndex)
                        {
                            setValues.Index = context.DependencyManager.EvaluateVariable(attribute.Value);
                        }
                        else if (attribute.Name.LocalName == SetInterpreter.ConstantPosition)
                        {
                            setValues.Position = context.DependencyManager.EvaluateVariable(attribute.Value);
                        }
                        else if (attribute.Name.LocalName == SetInterpreter.ConstantLength)
                        {
                            setValues.Length = context.DependencyManager.EvaluateVariable(attribute.Value);
                        }
                        else
                        {
                            // Unknown attributes are rejected so that template typos fail loudly
                            // instead of being silently ignored.
                            throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "SetInterpreter: PrepareROMData: The {0} attribute is not expected!", attribute.Name));
                        }
                    }

                    rcvSetWriter.AddSet(setValues);
                }
                else
                {
                    throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "SetInterpreter: PrepareROMData: The {0} element is not expected!", el.Name));
                }
            }

            // All sets from this template go in as a single writer, appended to any sets already
            // on the receive packet.
            context.ReceivePacket.Sets.Add(rcvSetWriter);
        }
    }
}
