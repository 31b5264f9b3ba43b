/*
 * Builds the receive element of an operation's ROM data by combining the child writers it holds. A
 * set EchoElement makes WriteRomData return that element's existing receive child and skip
 * everything else. Otherwise the packets attribute comes first. The end packet, process packets
 * and read flash writers follow when present. Then the non-empty sets, checks and validates
 * collections each get a wrapper element. The read flash writer also supplies the packet count and
 * is advanced once per write.
 */
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    // Writes the receive element of an operation: the expected number of packets,
    // the optional end packet, process packets and read flash parts, and the sets, checks and validates lists.
    public sealed class ReceivePacketWriter: Interfaces.IWriter
    {
        // name of the receive element
        public const string ConstantReceive = "receive";

        // name of the attribute that holds the total number of packets
        public const string ConstantPackets = "packets";

        /// <summary>
        /// Names of the wrapper elements that hold the child lists; a wrapper is only emitted when
        /// its list has at least one entry.
        /// </summary>
        public const string ConstantChecks = "checks";
        public const string ConstantSets = "sets";
        public const string ConstantAppends = "appends";
        public const string ConstantValidates = "validates";

        // the number of packets that are expected
        private string m_ExpectedNumberOfPackets;

        // reference to the checks and sets element
        private Collection<ReceiveCheckWriter> m_Checks;
        /// <summary>
        /// Optional child writers; a null field means that part is left out of the receive element.
        /// </summary>
        private Collection<ReceiveSetWriter> m_Sets;
        private ReadFlashWriter m_ReadFlash;
        private EndPacketWriter m_EndPacketWriter;
        private ProcessPacketsWriter m_ProcessPacketsWriter;

        /// <summary>
        /// Can be replaced during WriteRomData by the read flash writer's own count, so reading it
        /// after a write may return a different value than was set.
        /// </summary>
        public string ExpectedNumberOfPackets
        {
            get { return m_ExpectedNumberOfPackets; }
            set { m_ExpectedNumberOfPackets = value; }
        }

        public Collection<ReceiveCheckWriter> Checks
        {
            get { return m_Checks; }
        }

        public Collection<ReceiveSetWriter> Sets
        {
            get { return m_Sets; }
        }

        public ReadFlashWriter ReadFlash
        {
            get
            {
                return m_ReadFlash;
            }
            set
            {
                m_ReadFlash = value;
            }
        }
        public EndPacketWriter EndPacketWriter
        {
            get
            {
                return m_EndPacketWriter;
            }
            set
            {
                m_EndPacketWriter = value;
            }
        }

        public ProcessPacketsWriter ProcessPacketsWriter
        {
            get
            {
                return m_ProcessPacketsWriter;
            }
            set
            {
                m_ProcessPacketsWriter = value;
            }
        }

        private XElement m_EchoElement;
        /// <summary>
        /// When not null, this element replaces all generated content: WriteRomData returns its
        /// receive child as it stands.
        /// </summary>
        public XElement EchoElement
        {
            get
            {
                return m_EchoElement;
            }
            set
            {
                m_EchoElement = value;
            }
        }

        /// <summary>
        /// Echo mode depends only on whether EchoElement is set, not on its content.
        /// </summary>
        private bool IsEcho()
        {
            return (m_EchoElement != null);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ReceivePacketWriter()
        {
            // The three collections are created here and exposed read-only, so callers fill them
            // through Add rather than replacing them.
            m_Checks = new Collection<ReceiveCheckWriter>();
            m_Sets = new Collection<ReceiveSetWriter>();
            validates = new Collection<ReceiveValidateWriter>();
        }

        // Reference to the validates list
        private Collection<ReceiveValidateWriter> validates;


        /// <summary>
        /// Same pattern as Checks and Sets: the collection itself is fixed, only its contents
        /// change.
        /// </summary>
        public Collection<ReceiveValidateWriter> Validates
        {
            get
            {
                return validates;
            }
        }

        /// <summary>
        /// Returns the new receive element rather than attaching it to generatedRom; each child
        /// writer is handed receiveElement as its argument. Child order in the output follows the
        /// order of the steps below.
        /// </summary>
        XElement Interfaces.IWriter.WriteRomData(XElement generatedRom)
        {
            if (IsEcho())
            {
                // XElement.Element returns null when the echo element has no receive child, so
                // null can be returned here.
                return m_EchoElement.Element(ConstantReceive);
            }

            // creating the receive element
            XElement receiveElement = new XElement(ConstantReceive);

            // A read flash writer overrides any count set directly, and the stored field keeps the
            // new value. The XAttribute constructor below throws if the count is still null.
            if(m_ReadFlash != null)
            {
                m_ExpectedNumberOfPackets = m_ReadFlash.ExpectedNumberOfPackets;
            }

            //adding the packets attribute
            receiveElement.Add(new XAttribute(ConstantPackets, m_ExpectedNumberOfPackets));

            // End packet and process packets are written before read flash, so their content comes
            // first inside receive.
            if(m_EndPacketWriter != null)
            {
                ((Interfaces.IWriter)m_EndPacketWriter).WriteRomData(receiveElement);
            }

            if (m_ProcessPacketsWriter != null)
            {
                ((Interfaces.IWriter)m_ProcessPacketsWriter).WriteRomData(receiveElement);
            }

            if (m_ReadFlash != null)
            {
                ((Interfaces.IWriter)m_ReadFlash).WriteRomData(receiveElement);
                // Next runs once per WriteRomData, only after the read flash writer has written
                // its part and after its count was copied above.
                m_ReadFlash.Next();
            }

            // adding the sets list
            if (m_Sets.Count > 0)
            {
                // Each set writer is given the wrappers element; the wrapper is attached to
                // receive only after all sets are written.
                XElement setsElement = new XElement(ConstantSets);
                foreach(ReceiveSetWriter set in m_Sets)
                {
                    ((Interfaces.IWriter)set).WriteRomData(setsElement);
                }
                receiveElement.Add(setsElement);
            }

            // adding the checks list
            if (m_Checks.Count > 0)
            {
                XElement checksElement = new XElement(ConstantChecks);
                foreach (ReceiveCheckWriter check in m_Checks)
                {
                    ((Interfaces.IWriter)check).WriteRomData(checksElement);
                }
                receiveElement.Add(checksElement);
            }

            // adding the validates list
            if (validates.Count > 0)
            {
                XElement validatesElement = new XElement(ConstantValidates);
                foreach (ReceiveValidateWriter validate in validates)
                {
                    ((Interfaces.IWriter)validate).WriteRomData(validatesElement);
                }
                receiveElement.Add(validatesElement);
            }
            // With no optional writers and empty lists the result holds just the packets
            // attribute.
            return receiveElement;
        }

    }
}
