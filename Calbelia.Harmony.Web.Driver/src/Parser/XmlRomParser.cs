/*
 * Turns an XML ROM document into Command objects for an operation. Parse finds the operation and
 * commands elements under the root and passes each command element to ParseCommand. ParseCommand
 * reads the command's attributes, collects send packets and hands any receive element to
 * ParseReceive. ParseReceive builds post actions through one IPostActionFactory in a fixed order:
 * processpackets, then sets, appends and checks, with validation last, so the actions sit on the
 * command in that order. Commands are appended to the caller's collection one at a time, so an
 * exception midway leaves the earlier commands already added.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Operation;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Parser
{
    /// <summary>
    /// Reads the ROM that RomBuilder generates: rom, operation, commands, then one command element
    /// (name, timeout, message, waitforreboot) holding send/packets/packet (hex) and receive
    /// (packets count, endpacket, processpackets, sets, appends, checks, validates).
    /// </summary>
    public class XmlRomParser : RomParser
    {
        private const string ConstantOperation = "operation";
        private const string ConstantCommands = "commands";
        private const string ConstantCommand = "command";
        private const string ConstantName = "name";
        private const string ConstantTimeout = "timeout";
        private const string ConstantMessage = "message";
        private const string ConstantWaitForReboot = "waitforreboot";
        private const string ConstantSend = "send";
        private const string ConstantReceive = "receive";
        private const string ConstantPackets = "packets";
        private const string ConstantPacket = "packet";
        private const string ConstantIndex = "index";
        private const string ConstantPosition = "position";
        private const string ConstantLength = "length";
        private const string ConstantEndPacket = "endpacket";
        private const string ConstantProcessPackets = "processpackets";
        private const string ConstantClassName = "classname";
        private const string ConstantParameters = "parameters";
        private const string ConstantSets = "sets";
        private const string ConstantAppends = "appends";
        private const string ConstantChecks = "checks";
        private const string ConstantValidates = "validates";
        private const string ConstantKey = "key";
        private const string ConstantValue = "value";
        private const string ConstantOperator = "operator";

        /// <summary>
        /// Created with the parser instead of injected, so every XmlRomParser builds its actions
        /// with a PostActionFactory shared by all of its commands.
        /// </summary>
        private IPostActionFactory m_PostActionFactory = new PostActionFactory();

        public override void Parse(XDocument rom, OperationBase operation, ICollection<Command> commands)
        {
            // A null document or one with no root fails at once with the rom-parse error code.
            if (rom == null || rom.Root == null)
            {
                throw new RomParseException(DesktopServiceCodeRepository.ConstantErrorRomParse, "XmlRomParser: no rom");
            }
            // The root element's own name is never checked; only its operation child matters.
            XElement operationElement = rom.Root.Element(ConstantOperation);
            // A missing operation element leaves commandsElement null, so it ends in the same
            // no-commands error.
            XElement commandsElement = operationElement == null ? null : operationElement.Element(ConstantCommands);
            if (commandsElement == null)
            {
                throw new RomParseException(DesktopServiceCodeRepository.ConstantErrorRomParse, "XmlRomParser: no commands in rom");
            }
            // Only direct command children are read, in document order; an empty commands element
            // adds nothing and raises no error.
            foreach (XElement commandElement in commandsElement.Elements(ConstantCommand))
            {
                commands.Add(ParseCommand(commandElement, operation));
            }
        }

        private Command ParseCommand(XElement commandElement, OperationBase operation)
        {
            // Missing name and message attributes stay null. A missing timeout is read as "0",
            // giving 0; a present timeout goes to StringToNumberWithDefaultValue with 0 as the
            // default.
            Command command = new Command(
                GetAttribute(commandElement, ConstantName),
                StringUtility.StringToNumberWithDefaultValue(GetAttribute(commandElement, ConstantTimeout) ?? "0", 0),
                GetAttribute(commandElement, ConstantMessage));
            // A missing waitforreboot attribute is read as bool.FalseString, so the command
            // defaults to not waiting.
            command.SetWaitForReboot(StringUtility.StringToBoolean(GetAttribute(commandElement, ConstantWaitForReboot) ?? bool.FalseString));

            XElement send = commandElement.Element(ConstantSend);
            // Send packets are optional. Each packet's text is trimmed and added as text in
            // document order; unlike the end packet, it is not turned into bytes here.
            if (send != null && send.Element(ConstantPackets) != null)
            {
                foreach (XElement packet in send.Element(ConstantPackets).Elements(ConstantPacket))
                {
                    command.AddSendingPacket(packet.Value.Trim());
                }
            }

            XElement receive = commandElement.Element(ConstantReceive);
            // A command with no receive element gets no post actions and keeps its default
            // receiving packet number.
            if (receive != null)
            {
                ParseReceive(receive, command, operation);
            }
            return command;
        }

        private void ParseReceive(XElement receive, Command command, OperationBase operation)
        {
            // The receive element's packets attribute gives the expected packet count; if it is
            // missing, "0" is used, giving 0.
            command.ReceivingPacketNumber = StringUtility.StringToNumberWithDefaultValue(GetAttribute(receive, ConstantPackets) ?? "0", 0);

            // The end packet comes first, since the process packet actions take it from the command.
            XElement endPacket = receive.Element(ConstantEndPacket);
            // An absent or empty endpacket element leaves the command without an end packet.
            if (endPacket != null && !string.IsNullOrEmpty(endPacket.Value))
            {
                command.SetEndPacket(ByteUtility.HexStringToBytes(endPacket.Value.Trim()));
            }

            foreach (XElement processPackets in receive.Elements(ConstantProcessPackets))
            {
                // Each processpackets element gets a fresh dictionary, so parameters never carry
                // over from one action to the next.
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                XElement parametersElement = processPackets.Element(ConstantParameters);
                if (parametersElement != null)
                {
                    foreach (XAttribute parameter in parametersElement.Attributes())
                    {
                        // Every attribute of the parameters child becomes one entry keyed by its
                        // name; <parameters offset="2" /> gives offset → "2". XName.ToString
                        // writes a namespaced name as {namespace}local.
                        parameters[parameter.Name.ToString()] = parameter.Value;
                    }
                }
                // A missing classname attribute arrives at the factory as null.
                command.AddPostAction(m_PostActionFactory.CreatePostAction(GetAttribute(processPackets, ConstantClassName), operation, command, parameters));
            }

            foreach (XElement sets in receive.Elements(ConstantSets))
            {
                // Every child of sets is taken as a set entry whatever its element name, and its
                // key attribute goes to CreateSetAction.
                foreach (XElement set in sets.Elements())
                {
                    PostAction setAction = m_PostActionFactory.CreateSetAction(GetAttribute(set, ConstantKey), operation);
                    // Packet infos are attached before the action joins the command, so the
                    // command receives it complete.
                    AddPacketInfos(set, setAction);
                    command.AddPostAction(setAction);
                }
            }

            foreach (XElement appends in receive.Elements(ConstantAppends))
            {
                // Appends are read the same way as sets but are built with CreateAppendAction;
                // they are added after all set actions.
                foreach (XElement append in appends.Elements())
                {
                    PostAction appendAction = m_PostActionFactory.CreateAppendAction(GetAttribute(append, ConstantKey), operation);
                    AddPacketInfos(append, appendAction);
                    command.AddPostAction(appendAction);
                }
            }

            foreach (XElement checks in receive.Elements(ConstantChecks))
            {
                foreach (XElement check in checks.Elements())
                {
                    // The value attribute feeds the factory and the operator attribute is copied
                    // as raw text; either is null when missing.
                    CheckAction checkAction = m_PostActionFactory.CreateCheckAction(GetAttribute(check, ConstantValue), operation);
                    checkAction.Operator = GetAttribute(check, ConstantOperator);
                    AddPacketInfos(check, checkAction);
                    command.AddPostAction(checkAction);
                }
            }

            // Runs after every other post action has been added. A missing validates element is
            // passed on as null.
            RomParserValidation.Validate(receive.Element(ConstantValidates), m_PostActionFactory, command, operation);
        }

        /// <summary>
        /// Reads packets/packet children into PacketInfo(index, position, length), taking index
        /// from an attribute and position and length from child elements. For example, &lt;packet
        /// index="1"&gt;&lt;position&gt;4&lt;/position&gt;&lt;length&gt;2&lt;/length&gt;&lt;/packet&gt;
        /// gives PacketInfo(1, 4, 2).
        /// </summary>
        private static void AddPacketInfos(XElement element, PostAction action)
        {
            XElement packets = element.Element(ConstantPackets);
            if (packets == null)
            {
                // An element with no packets child gets no packet infos and is not treated as an
                // error.
                return;
            }
            foreach (XElement packet in packets.Elements(ConstantPacket))
            {
                // The explicit string cast of an XElement yields null when the child is missing,
                // so StringToNumber receives null for a missing position or length.
                action.AddPacketInfo(new PacketInfo(
                    StringUtility.StringToNumber(GetAttribute(packet, ConstantIndex)),
                    StringUtility.StringToNumber((string)packet.Element(ConstantPosition)),
                    StringUtility.StringToNumber((string)packet.Element(ConstantLength))));
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the attribute is absent, so each caller supplies
        /// its own default with ??.
        /// </summary>
        private static string GetAttribute(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }
    }
}
