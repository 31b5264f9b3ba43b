/*
 * Holds a list of read-flash entries and a cursor into it; each write renders only the entry under
 * the cursor, and Next moves the cursor on. The entry is wrapped in an element named after the key
 * type, tagged with Key, and placed inside a new "sets" or "appends" container that is added to
 * the root. ReadFlashData emits its read locations as a packets list, and ReadLocationData keeps
 * each location's numbers as culture-formatted strings.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    public sealed class ReadFlashWriter : IWriter
    {
        private string m_KeyType;
        private List<ReadFlashData> m_Values = new List<ReadFlashData>();
        /// <summary>
        /// Index of the entry that the next write or ExpectedNumberOfPackets reads. It starts at 0,
        /// and only Next changes it.
        /// </summary>
        private int m_CurrentReadFlashData;

        public void SetKeyType(string value)
        {
            m_KeyType = value;
        }

        public string Key { get; set; }

        public void AddData(ReadFlashData data)
        {
            m_Values.Add(data);
        }

        XElement IWriter.WriteRomData(XElement generatedRom)
        {
            Validate();

            // The key type doubles as the element name, so SetKeyType must have been called with a
            // valid XML name.
            XElement value = new XElement(m_KeyType, new XAttribute("key", Key));
            ReadFlashData readFlashData = m_Values[m_CurrentReadFlashData];
            readFlashData.WriteRomData(value);

            XElement setElement = new XElement("sets");
            XElement appendElement = new XElement("appends");

            // A key type other than "append" or "set" builds the element but adds nothing, and the
            // root is returned unchanged.
            if (m_KeyType.Equals("append"))
            {
                appendElement.Add(value);
                generatedRom.Add(appendElement);
            }

            if (m_KeyType.Equals("set"))
            {
                setElement.Add(value);
                generatedRom.Add(setElement);
            }

            return generatedRom;
        }

        public void Next()
        {
            m_CurrentReadFlashData++;
        }

        private void Validate()
        {
            // Throws once Next has been called as many times as there are entries, for example on
            // the first write after two Next calls on a two-entry list.
            if (m_Values.Count == m_CurrentReadFlashData)
            {
                throw new RomBuildException("DS3000",
                    string.Format(CultureInfo.CurrentCulture,
                    "ReadFlashWriter: number of current read flash data values is out of bound : {0}", m_Values.Count));
            }
        }

        public string ExpectedNumberOfPackets
        {
            get
            {
                Validate();
                return m_Values[m_CurrentReadFlashData].ExpectedNumberOfPackets;
            }
        }
    }

    public class ReadFlashData
    {
        private Collection<ReadLocationData> m_ReadLocations = new Collection<ReadLocationData>();

        internal string ExpectedNumberOfPackets { get; set; }

        public Collection<ReadLocationData> ReadLocations
        {
            get { return m_ReadLocations; }
        }

        public void WriteRomData(XContainer dataElement)
        {
            // A packets element is added even when there are no read locations.
            var packetValues = new XElement("packets");
            foreach (ReadLocationData item in m_ReadLocations)
            {
                XElement packetValue = new XElement("packet",
                    new XAttribute("index", item.Index),
                    new XElement("position", item.Position),
                    new XElement("length", item.Length));
                packetValues.Add(packetValue);
            }
            dataElement.Add(packetValues);
        }
    }

    public class ReadLocationData
    {
        public ReadLocationData(int index, int position, int length)
        {
            Index = index.ToString(CultureInfo.CurrentCulture);
            Position = position.ToString(CultureInfo.CurrentCulture);
            Length = length.ToString(CultureInfo.CurrentCulture);
        }

        public string Index { get; private set; }
        public string Position { get; private set; }
        public string Length { get; private set; }
    }
}
