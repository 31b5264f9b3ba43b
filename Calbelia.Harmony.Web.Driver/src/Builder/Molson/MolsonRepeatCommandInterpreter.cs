/*
 * Expands a repeat element into one send packet per loop pass. PrepareRomData parses the repeat
 * definition, then loops while Index is below Length; each pass adds a new MolsonSendPacketWriter
 * to the command, which becomes its current send packet, interprets a fresh copy of the repeat's
 * children against it, and advances the definition. Command packets have repeat tokens substituted
 * in the copy, data packets share this definition so "repeat.data" takes this pass's slice, "done"
 * packets appear on every pass for Hid but only on the last for Molson, and nested repeats run
 * with this definition as their parent.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;

    using Interfaces;

    /// <summary>Repeat command interpreter</summary>
    public sealed class MolsonRepeatCommandInterpreter : MolsonRepeatInterpreter, IInterpreter
    {
        #region Fields

        //---------------
        //     Fields
        //---------------

        /// <summary>last loop flag</summary>
        private bool m_LastLoop;

        #endregion Fields

        #region Methods

        //---------------------
        //          Methods
        //---------------------

        /// <summary>Prepares rom data.</summary>
        /// <param name="repeatElement">repeat element</param>
        /// <param name="context">command context</param>
        /// <param name="parser">parser</param>
        void IInterpreter.PrepareRomData(XElement repeatElement, ICommandContext context, IParser parser)
        {
            this.RepeatDefinition = this.ParseRepeatAttributes(repeatElement, context);
            this.RepeatDefinition.Reset();
            // Cleared on every call so a reused instance does not carry the final-pass flag into a
            // new repeat.
            this.m_LastLoop = false;

            while (this.RepeatDefinition.Index < this.RepeatDefinition.Length)
            {
                // When the remaining span is no larger than Increment, Increment shrinks to the
                // remainder and the pass is marked last. Example: Length 10, Index 8, Increment 4
                // leaves 2, so Increment becomes 2 and this pass emits any "done" packet.
                if (this.RepeatDefinition.Length - this.RepeatDefinition.Index <= 
                    this.RepeatDefinition.Increment)
                {
                    this.RepeatDefinition.Increment = this.RepeatDefinition.Length - this.RepeatDefinition.Index;
                    this.m_LastLoop = true;
                }

                // Added before the children are interpreted, because the data packet interpreter
                // writes into the command's current send packet.
                context.MolsonCommand.AddSendPacketWriter(new MolsonSendPacketWriter());

                // Token substitution rewrites attributes and text in place, so each pass works on
                // a copy; otherwise the first pass's numbers would stay in the repeat element and
                // later passes would find no tokens to replace.
                XElement currentChangeRepeat = new XElement(repeatElement);
                this.InterpretChildPackets(context, currentChangeRepeat);
                this.RepeatDefinition.MoveNext();
            }
        }
        #endregion Methods

        #region Private Methods

        /// <summary>Interprets child packets</summary>
        /// <param name="context">command context</param>
        /// <param name="repeatElement">repeat element</param>
        private void InterpretChildPackets(ICommandContext context, XElement repeatElement)
        {
            foreach (var child in repeatElement.Elements())
            {
                //-----------------------
                //    ProtocolCommand
                //-----------------------
                if (child.Name == ConstantPacket)
                {
                    string type = child.Attribute(ConstantType).Value;
                    if (type == ConstantCommand)
                    {
                        // Tokens are replaced before interpretation so the command packet
                        // interpreter sees plain numbers.
                        this.ResolveRepeatVariables(child);
                        IInterpreter commandPacketInterpreter = new MolsonCommandPacketInterpreter();
                        commandPacketInterpreter.PrepareRomData(child, context, null);
                    } 
                    else if (type == ConstantData)
                    {
                        // Data packets are not token-substituted; they read this pass's slice
                        // through the shared definition instead.
                        IInterpreter dataPacketInterpreter =new MolsonDataPacketInterpreter {RepeatDefinition = this.RepeatDefinition};
                        dataPacketInterpreter.PrepareRomData(child, context, null);
                    }
                    else if (type == ConstantDone)
                    {
                        // For Molson the done packet appears only once, at the end of the loop.
                        if (context.MolsonCommand.Protocol == ProtocolType.Hid || this.m_LastLoop == true )
                        {
                            this.ResolveRepeatVariables(child);
                            IInterpreter commandPacketInterpreter = new MolsonCommandPacketInterpreter();
                            commandPacketInterpreter.PrepareRomData(child, context, null);
                        }
                    } 
                    else 
                    {
                          throw new RomBuildException("DS3000", string.Format(CultureInfo.CurrentCulture, 
                            "RepeatCommandInterpreter: not supported element {0}", child.Name.LocalName));
                    }
                }
                else if (child.Name == ConstantRepeat)
                {
                    var repeatDataInterpreter = new MolsonRepeatDataInterpreter();
                    // The nested repeat resolves parent.repeat.index against this definition's
                    // Index at the current pass.
                    repeatDataInterpreter.ParentRepeatDefinition = this.RepeatDefinition;
                    IInterpreter interpreter = repeatDataInterpreter;
                    interpreter.PrepareRomData(child, context, null);
                }
            }
        }

        /// <summary>
        /// Replaces tokens in this element's attributes and in the text of leaf sub-elements,
        /// recursing into sub-elements that have children. Attributes of leaf sub-elements are left
        /// unchanged.
        /// </summary>
        private void ResolveRepeatVariables(XElement element)
        {
            foreach (var attribute in element.Attributes())
            {
                attribute.Value = this.ResolveRepeatVariables(attribute.Value);
            }

            foreach (var subElement in element.Elements())
            {
                if (subElement.HasElements)
                {
                    this.ResolveRepeatVariables(subElement);
                }
                else
                {
                    subElement.Value = this.ResolveRepeatVariables(subElement.Value);
                }
            }
        }
        #endregion Private Methods
    }
}
