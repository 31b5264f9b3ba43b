using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Calbelia.Harmony.Web.Driver.Builder.File {
    /// <summary>
    /// Class containing the contents of an harmony firmware file version 2
    /// </summary>
    public class HarmonyFirmwareTwo : HarmonyFirmwareBase {

        /// <summary>
        /// Constant for description xml
        /// </summary>
        public const string ConstantDescriptionXml = "Description.xml";
        /// <summary>
        /// Constant extension name for Harmony FirmwareTwo
        /// </summary>
        public const string ConstantExtensionName = "hfw2";


        private DescriptionXml m_DescriptionXml;

        /// <summary>
        /// Gets the description of the firmware file
        /// </summary>
        public DescriptionXml DescriptionXml {
            get {
                return m_DescriptionXml;
            }
        }

        /// <summary>
        /// Constructor of Harmony Firmware that loads xml from memory.
        /// </summary>
        /// <param name="stream">Contents of Eztutorial file in Byte Array.</param>
        public HarmonyFirmwareTwo(byte[] stream) {
            m_Stream = stream;

            // The description is parsed and checked in the constructor, so an update package with
            // a bad Description.xml is rejected straight away.
            var descFileStr = ReadHeaderXml(ConstantDescriptionXml, -1);
            m_DescriptionXml = (DescriptionXml) Helper.HarmonyXmlSerializer.Deserialize(descFileStr, typeof (DescriptionXml));

            // Must run before LoadCurrentFile, because it links each order element to its
            // RemoteFile.
            m_DescriptionXml.Validate();
        }

        /// <summary>
        /// Gets the current file with binary content
        /// </summary>
        /// <param name="currentIndex">index of the file in the upload order</param>
        /// <returns>the order element with its binary data</returns>
        public IOrderElement LoadCurrentFile(int currentIndex) {
            Validate(currentIndex);
            // Elements come back in the order they were listed in the description.
            var file = m_DescriptionXml.Order.OrderElements[currentIndex];
            // SIZE must parse as an integer, or Convert throws.
            var filestream = GetZipEntryByNameAndSize(file.RemoteFile.Name,Convert.ToInt32(file.RemoteFile.Size, CultureInfo.InvariantCulture));
            filestream.Seek(0, SeekOrigin.Begin);
            var fileByteArray = new byte[filestream.Length];
            // A single Read call is trusted to fill the whole buffer.
            filestream.Read(fileByteArray, 0, Convert.ToInt32(filestream.Length));

            // The binary data is stored on the shared order element, so loading the same index
            // again replaces it.
            file.SetData(fileByteArray);
            return file;
        }

        /// <summary>
        /// Makes sure the current index is not out of bounds
        /// </summary>
        private void Validate(int index) {
            // Only the upper bound is checked; a negative index fails in the collection indexer.
            if (index >= m_DescriptionXml.Order.OrderElements.Count) {
                throw new RomBuildException("DS3000", "index out of bound! " + index);
            }
        }

        /// <summary>
        /// Gets the number of files to upload
        /// </summary>
        public int NumberOfFiles {
            get {
                return this.m_DescriptionXml.Order.OrderElements.Count;
            }
        }
    }

    /// <summary>
    /// Description of the contents of an update file
    /// </summary>
    [XmlRoot(ElementName = "DATA")]
    public class DescriptionXml {

        /// <summary>
        /// Remote files in Update file
        /// </summary>
        [XmlElement("FILES")]
        public RemoteFiles RemoteFiles { get; set; }

        /// <summary>
        /// Intended skins list in Update file
        /// </summary>
        [XmlElement("INTENDED")]
        public Intended Intended { get; set; }

        /// <summary>
        /// Upload order list in Update file
        /// </summary>
        [XmlElement("ORDER")]
        public Order Order { get; set; }

        /// <summary>
        /// Validate the file
        /// </summary>
        public void Validate() {
            bool validateState = false;
            // Each order entry needs a FILES entry with the same name, or the build fails with
            // DS3006.
            foreach (var orderElement in this.Order.OrderElements)
            {
                validateState = false;
                foreach (var file in this.RemoteFiles.Files)
                {
                    // On duplicate names the last matching file wins; a file with no NAME throws
                    // here.
                    if (file.Name.Equals(orderElement.Name))
                    {
                        validateState = true;
                        orderElement.RemoteFile = file;
                    }
                }
                if (!validateState) {
                    throw new RomBuildException("DS3006");
                }
            }
        }
    }

    /// <summary>
    /// Remote files list in Update file
    /// </summary>
    public class RemoteFiles
    {
        private Collection<RemoteFile> m_Files;

        /// <summary>
        /// Remote files in Update file
        /// </summary>
        [XmlElement("FILE")]
        public Collection<RemoteFile> Files {
            // Getter-only collection; XmlSerializer fills it through Add, so the constructor must
            // create it.
            get { return m_Files; }
        }

        /// <summary>
        /// Initializes a new instance of the RemoteFiles class
        /// </summary>
        public RemoteFiles()
        {
            m_Files = new Collection<RemoteFile>();
        }

        /// <summary>
        /// Add one remote file instance to the m_files
        /// </summary>
        /// <param name="remoteFile">Single remote file instance</param>
        public void AddFile(RemoteFile remoteFile) {
            Files.Add(remoteFile);
        }
    }

    /// <summary>
    /// Remote file in Update file
    /// </summary>
    public class RemoteFile
    {
        /// <summary>
        /// Gets or sets the file name
        /// </summary>
        [XmlAttribute("NAME")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the file size
        /// </summary>
        [XmlAttribute("SIZE")]
        public string Size { get; set; }

        /// <summary>
        /// Gets or sets the file path
        /// </summary>
        [XmlAttribute("PATH")]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the file version
        /// </summary>
        [XmlAttribute("VERSION")]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the file operation type
        /// </summary>
        [XmlAttribute("OPERATIONTYPE")]
        public string OperationType { get; set; }

        /// <summary>
        /// Gets or sets the checksum element of the file
        /// </summary>
        [XmlElement("CHECKSUM")]
        public Checksum Checksum { get; set; }

        /// <summary>
        /// check remote file instance equals
        /// </summary>
        /// <param name="obj">remote file instances</param>
        /// <returns>true or false</returns>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            // Exact type match, so subclasses never compare equal.
            if (obj.GetType() != typeof(RemoteFile)) {
                return false;
            }
            RemoteFile rf = (RemoteFile)obj;
            // Equality is by Name alone, with no case folding.
            if(!rf.Name.Equals(Name)){
                return false;
            }
            return true;
        }

        /// <summary>
        /// the hash code
        /// </summary>
        /// <returns>always zero</returns>
        public override int GetHashCode() {
            // A constant hash keeps it consistent with the name-only Equals, but every instance
            // falls in the same hash bucket.
            return 0;
        }
    }

    /// <summary>
    /// Checksum in Update file
    /// </summary>
    public class Checksum
    {
        /// <summary>
        /// Gets or sets the checksum seed
        /// </summary>
        [XmlAttribute("SEED")]
        public string Seed { get; set; }

        /// <summary>
        /// Gets or sets the checksum offset
        /// </summary>
        [XmlAttribute("OFFSET")]
        public string Offset { get; set; }

        /// <summary>
        /// Gets or sets the checksum length
        /// </summary>
        [XmlAttribute("LENGTH")]
        public string Length { get; set; }

        /// <summary>
        /// Gets or sets the expected checksum value
        /// </summary>
        [XmlAttribute("EXPECTEDVALUE")]
        public string ExpectedValue { get; set; }

        /// <summary>
        /// Gets or sets the checksum type
        /// </summary>
        [XmlAttribute("TYPE")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Intended skins list in Update file
    /// </summary>
    public class Intended
    {
        private Collection<string> m_Skins; 

        /// <summary>
        /// Initializes a new instance of the Intended class
        /// </summary>
        public Intended()
        {
            m_Skins = new Collection<string>();
        }

        /// <summary>
        /// Intended skin name
        /// </summary>
        [XmlElement("SKIN")]
        public Collection<string> Skin {
            get { return m_Skins; }
        }

        /// <summary>
        /// Check if the skin is an intended skin
        /// </summary>
        /// <param name="skin">The skin to check</param>
        /// <returns>true/false if the skin is intended to be updated.</returns>
        public bool Contains(string skin) {
            // Exact, case-sensitive match against the SKIN entries.
            if (!m_Skins.Contains(skin)) {
                return false;
            }
            return true;
        }

        /// <see cref="System.String"/>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("Intended skins [");
            foreach (var skin in Skin)
            {
                sb.Append("{").Append(skin).Append("}");
            }
            sb.Append("]");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Upload order list in Update file
    /// </summary>
    public class Order
    {
        private Collection<OrderElement> m_OrderElements;

        /// <summary>
        /// Upload order list in Update file
        /// </summary>
        [XmlElement("ORDER_ELEMENT")]
        public Collection<OrderElement> OrderElements {
            get { return m_OrderElements; }
        }

        /// <summary>
        /// Initializes a new instance of the Order class
        /// </summary>
        public Order()
        {
            // Created here because the getter-only collection is filled by the deserializer.
            m_OrderElements = new Collection<OrderElement>();
        }
    }

    /// <summary>
    /// Upload order details of each file in Update file
    /// </summary>
    public class OrderElement : IOrderElement
    {
        /// <summary>
        /// Constant Default true
        /// </summary>
        public const string ConstantResetDefaultValue = "true";
        /// <summary>
        /// Constant Default false
        /// </summary>
        public const string ConstantOptionalDefaultValue = "false";

        /// <summary>
        /// Gets or sets the name of the file
        /// </summary>
        [XmlAttribute("NAME")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets if Reset is needed after uploading this file
        /// </summary>
        [XmlAttribute(AttributeName="RESET", DataType = "boolean")]
        public bool Reset { get; set; }

        /// <summary>
        /// Gets or sets if this file can be skipped for update
        /// </summary>
        [XmlAttribute("OPTIONAL", DataType = "boolean")]
        public bool Optional { get; set; }

        /// <summary>
        /// Gets or sets the remote file information of the file
        /// </summary>
        public RemoteFile RemoteFile { get; set; }

        private byte[] m_Data;

        /// <summary>
        /// Sets the file binary data
        /// </summary>
        public void SetData(byte[] data) {
            m_Data = data;
        }

        #region Implementation of IOrderElement

        string IOrderElement.Name {
            get { return Name; }
        }

        string IOrderElement.Path {
            // Needs RemoteFile to be linked by DescriptionXml.Validate, or the getter throws a
            // NullReferenceException.
            get { return this.RemoteFile.Path; }
        }

        string IOrderElement.RegionId {
            get { return null; }
        }

        string IOrderElement.OperationType {
            get { return this.RemoteFile.OperationType; }
        }

        string IOrderElement.ChecksumSeed {
            // The checksum getters throw when the file has no CHECKSUM element.
            get { return this.RemoteFile.Checksum.Seed; }
        }

        string IOrderElement.ChecksumOffset {
            get { return this.RemoteFile.Checksum.Offset; }
        }

        string IOrderElement.ChecksumLength {
            get { return this.RemoteFile.Checksum.Length; }
        }

        string IOrderElement.ChecksumExpectedValue {
            get { return this.RemoteFile.Checksum.ExpectedValue; }
        }

        string IOrderElement.ChecksumType {
            get { return this.RemoteFile.Checksum.Type; }
        }

        string IOrderElement.NeedReset {
            // bool.ToString gives "True" or "False", capitalised.
            get { return Reset.ToString(); }
        }

        string IOrderElement.OptionalOperation {
            get { return Optional.ToString(); }
        }

        string IOrderElement.Extension {
            // The text after the last dot; the exact result when there is no dot depends on
            // GetLastIndexOf.
            get { return Name.Substring(Utility.StringUtility.GetLastIndexOf(Name, ".") + 1); }
        }

        byte[] IOrderElement.Data {
            get { return m_Data; }
        }

        #endregion
    }
}
