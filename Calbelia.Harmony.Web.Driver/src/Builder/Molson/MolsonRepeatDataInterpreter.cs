/*
 * Expands a repeat element by running its data packets once per step of a repeat definition.
 * PrepareRomData parses the repeat attributes, links the definition to the parent one and resets
 * the index to its initial value. It then steps by Increment until Index reaches Length,
 * interpreting every child at each step with the same shared definition.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using Calbelia.Harmony.Web.Driver.Builder.Interfaces;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Interprets repeat element
    /// </summary>
    public sealed class MolsonRepeatDataInterpreter : MolsonRepeatInterpreter, IInterpreter
    {
        #region IInterpreter Members

        /// <summary>
        /// Interprets the repeat element command.
        /// Interprets the child data packets once for each step of the repeat definition
        /// </summary>
        /// <param name="repeatElement">Repeat element</param>
        /// <param name="context">Command context</param>
        /// <param name="parser">Parser</param>
        void IInterpreter.PrepareRomData(XElement repeatElement, ICommandContext context, IParser parser)
        {
            RepeatDefinition = ParseRepeatAttributes(repeatElement, context);
            RepeatDefinition.Parent = ParentRepeatDefinition;
            RepeatDefinition.Reset();

            while (RepeatDefinition.Index < RepeatDefinition.Length)
            {
                // The last step is shortened to what is left. Example: Initial 0, Increment 16,
                // Length 40 visits 0, 16 and 32; at 32 only 8 remain, so Increment becomes 8 and
                // the next MoveNext reaches 40. For HID the shortened step is passed through
                // CalculatePacketSize with the packet width. The changed Increment stays on the
                // definition afterwards.
                if (RepeatDefinition.Length - RepeatDefinition.Index < RepeatDefinition.Increment)
                {
                    RepeatDefinition.Increment = RepeatDefinition.Length - RepeatDefinition.Index;
                    if (context.MolsonCommand.Protocol == ProtocolType.Hid)
                    {
                        RepeatDefinition.Increment = Helper.BytesHelper.CalculatePacketSize(RepeatDefinition.Increment, context.MolsonCommand.PacketWidth);
                    }
                }

                InterpretChildPackets(context, repeatElement);

                RepeatDefinition.MoveNext();
            }
        }

        /// <summary>
        /// Traverses children elements of the repeat element and interprets them
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="repeatElement">Repeat element</param>
        private void InterpretChildPackets(ICommandContext context, XElement repeatElement)
        {
            foreach (XElement element in repeatElement.Elements())
            {
                string type = element.Attribute(ConstantType).Value;
                if (element.Name == ConstantPacket && type == ConstantData)
                {
                    // A new data packet interpreter is built for each child and given the current
                    // definition, so it sees this step's Index and Increment; no parser is passed
                    // to it.
                    MolsonDataPacketInterpreter dataPacketInterpreter = new MolsonDataPacketInterpreter();
                    dataPacketInterpreter.RepeatDefinition = RepeatDefinition;
                    IInterpreter tempInterpreter = dataPacketInterpreter;
                    tempInterpreter.PrepareRomData(element, context, null);
                }
                else
                {
                    // Only packet children of type data are allowed; anything else stops the
                    // build.
                    throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, "RepeatDataInterpreter: unsupprted element {0}", element.Name.LocalName));
                }
            }
        }

        #endregion
    }
}
