using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System;

    using Context;
    using Interfaces;
    using Utility;

    /// <summary>
    /// Collects the send packets of one command and the shared receive packet, then emits one
    /// command element per send packet, each repeated Multiplier times.
    /// </summary>
    public class MolsonCommandWriter
    {
        /// <summary>
        /// Constant command
        /// </summary>
        public const string  ConstantCommand = "command";

        /// <summary>
        /// Constant name from the xml rule file 
        /// </summary>
        public const string  ConstantName = "name";

        /// <summary>
        /// Constant timeout from the xml rule file 
        /// </summary>
        public const string  ConstantTimeout = "timeout";

        /// <summary>
        /// Constant message from the xml rule file 
        /// </summary>
        public const string  ConstantMessage = "message";

        /// <summary>
        /// Constant id from the xml rule file 
        /// </summary>
        public const string  ConstantId = "id";

        /// <summary>
        /// Constant width from the xml rule file 
        /// </summary>
        public const string  ConstantWidth = "width";

        /// <summary>
        /// Constant multiplier from the xml rule file 
        /// </summary>
        public const string  ConstantMultiplier = "multiplier";

        /// <summary>
        /// Constant waitForReboot from the xml rule file 
        /// </summary>
        public const string  ConstantWaitForReboot = "waitforreboot";

        /// <summary>
        /// Constant protocol from the xml rule file 
        /// </summary>
        public const string  ConstantProtocol = "protocol";

        /// <summary>
        /// Constant protocol value HID from the xml rule file 
        /// </summary>
        public const string  ConstantProtocolHid = "hid";

        /// <summary>
        /// Constant protocol value Molson from the xml rule file 
        /// </summary>
        public const string  ConstantProtocolMolson = "molson";

        /// <summary>
        /// default timeout
        /// </summary>
        public const int     ConstantDefaultTimeout = 10000;

        /// <summary>
        /// default message
        /// </summary>
        public const string  ConstantDefaultMessage = "";

        #region Constructor(s)

        //---------------------
        //          Constructors
        //---------------------

        ///<summary>Constructor
        ///</summary>
        ///<param name="command">Xml Command element</param>
        ///<param name="manager">Dependency Manager</param>
        public MolsonCommandWriter(XElement command, DependencyManager manager)
        {
            // Check Attributes Here, but the value might refer to a variable, epends on the rule set
            XAttribute attribute = command.Attribute(ConstantId);
            // The id is required because it becomes the name attribute of every emitted command
            // element.
            if (attribute == null)
            {
                throw new RomBuildException("DS3000", "CommandWriter: missing 'id' attribute in command element");
            }

            this.Name = attribute.Value;

            // Timeout falls back to 10000 when the attribute is absent; the attribute value is
            // parsed as it stands, without variable evaluation.
            this.Timeout = ConstantDefaultTimeout;
            if (command.Attribute(ConstantTimeout) != null)
            {
                this.Timeout = StringUtility.StringToNumber(command.Attribute(ConstantTimeout).Value);
            }

            this.Message = ConstantDefaultMessage;
            if (command.Attribute(ConstantMessage) != null)
            {
                // Unlike timeout, the message text goes through the dependency manager so it may
                // refer to a rule-set variable.
                this.Message = manager.EvaluateVariable(command.Attribute(ConstantMessage).Value);
            }

            // Width has no default; every data packet is padded to it, so a command without it
            // cannot be built.
            if (command.Attribute(ConstantWidth) == null)
            {
                throw new RomBuildException("DS3000", "CommandWriter: missing 'width' attribute in 'commandbuild' element");
            }

            // Width is evaluated as a variable first and only then converted to a number.
            var packetWidth = manager.EvaluateVariable(command.Attribute(ConstantWidth).Value);
            this.PacketWidth = StringUtility.StringToNumber(packetWidth);

            if (command.Attribute(ConstantWaitForReboot) != null)
            {
                this.WaitForReboot = StringUtility.StringToBoolean(command.Attribute(ConstantWaitForReboot).Value);
            }

            // Protocol always starts as Molson here; the data packet interpreter picks Molson or
            // HID framing from this property.
            this.Protocol = ProtocolType.Molson;

            // reset multiplier flag
            this.Multiplier = 1;
            if (command.Attribute(ConstantMultiplier) != null)
            {
                // A multiplier of zero or less makes the command produce no elements at all.
                this.Multiplier = StringUtility.StringToNumber(command.Attribute(ConstantMultiplier).Value);
            }
        }

        #endregion Constructor(s)

        //-----------------------
        //          Properties
        //-----------------------

        /// <summary>
        /// Gets or sets XML receive packet
        /// </summary>
        /// <value>XML receive packet</value>
        public ReceivePacketWriter ReceivePacket
        {
            get;
            set;
        }

        /// <summary>
        /// Gets current send packet
        /// </summary>
        /// <value>current send packet</value>
        public MolsonSendPacketWriter CurrentSendPacket
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets name of the message
        /// </summary>
        /// <value>name of the message</value>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets timeout associated with the message
        /// </summary>
        /// <value>timeout associated with the message</value>
        public int Timeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets message associated with the command
        /// </summary>
        /// <value>message associated with the command</value>
        public string Message
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets packet width
        /// </summary>
        /// <value>packet width</value>
        public int PacketWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets protocol type
        /// </summary>
        /// <value>protocol type</value>
        public ProtocolType Protocol
        {
            get;
            set;
        }

        /// <summary>
        /// Gets wait for reboot
        /// </summary>
        /// <value>wait for reboot bit</value>
        public bool WaitForReboot
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets multiplier bit
        /// </summary>
        /// <value>Multiplier bit</value>
        public int Multiplier
        {
            get;
            private set;
        }

        #region Public Methods

        /// <summary>
        /// Adds send packet writer
        /// </summary>
        /// <param name="writer">XML packet writer</param>
        public void AddSendPacketWriter(IWriter writer)
        {
            if (writer == null)
            {
                throw new RomBuildException("DS3000", "CommandWriter: AddSendPacketWriter: null parameter");
            }

            // The latest writer becomes the current one, so packet interpreters run after this
            // call add their packets to it.
            this.CurrentSendPacket = (MolsonSendPacketWriter)writer;
            this.m_SendPacketWrites.Add(writer);
        }

        #endregion Public Methods

        #region Private Fields

        /// <summary>List of send packet</summary>
        private Collection<IWriter> m_SendPacketWrites = new Collection<IWriter>();

        #endregion Private Fields

        #region Private Methods

        /// <summary>
        /// Checks that a name, at least one send packet and a receive packet are present before any
        /// element is built.
        /// </summary>
        private void Validate()
        {
            if (this.Name == null)
            {
                throw new RomBuildException("DS3000", "CommandWriter: Validate: Name is null");
            }

            if (this.m_SendPacketWrites.Count < 1)
            {
                throw new RomBuildException("DS3000", "CommandWriter: Validate: No send packet defined");
            }

            if (this.ReceivePacket == null)
            {
                throw new RomBuildException("DS3000", "CommandWriter: Validate: receive packet writer not set");
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Gets the command
        /// </summary>

        /// <value>list of XML commands</value>
        public Collection<XElement> Commands
        {
            get
            {
                // Validation runs on every read of this property, so reading it before the packets
                // are added throws.
                this.Validate();

                var command = new Collection<XElement>();

                foreach (IWriter writer in this.m_SendPacketWrites)
                {
                    // Each send packet gets its own element carrying the same name, timeout,
                    // message and waitforreboot attributes.
                    var element = new XElement(
                                            ConstantCommand, 
                                            new XAttribute(ConstantName, this.Name), 
                                            new XAttribute(ConstantTimeout, this.Timeout), 
                                            new XAttribute(ConstantMessage, this.Message), 
                                            new XAttribute(ConstantWaitForReboot, this.WaitForReboot));
                    writer.WriteRomData(element);

                    // Add the receive packet for each send packet
                    element.Add(((IWriter)this.ReceivePacket).WriteRomData(null));

                    // The same XElement instance is added Multiplier times; with multiplier 3 the
                    // list holds one element three times.
                    for (int i = 0; i < this.Multiplier; i++)
                    {
                        command.Add(element);
                    }
                }
                
                return command;
            }
        }
    }
}
