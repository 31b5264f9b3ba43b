/*
 * Builds the bytes of a magic header from an XML definition and returns them as a hex string. The
 * constructor checks the inputs and the root attributes. Parse then resolves the total length,
 * fills a byte array from each bytes child and computes a word checksum for each calc child.
 * Expressions in attributes and text are resolved through the dependency manager, so its state at
 * Parse time decides the output. Children run in document order: a checksum covers only bytes
 * already written, and only later bytes elements can place it.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Xml.Linq;
    using Helper;
    using Utility;

    /// <summary>
    /// MagicSection
    /// </summary>
    public class MagicSection
    {
        private const string ConstantLength = "length";
        private const string ConstantArchitectureId = "architectureid";
        private const string ConstantBytes = "bytes";
        private const string ConstantPosition = "position";
        private const string ConstantCalculate = "calc";
        private const string ConstantId = "id";
        private const string ConstantChecksum = "checksum";
        private const string ConstantSeed = "seed";

        /// <summary>
        /// Hex form of the built header; GetMagicData returns null until Parse has finished once.
        /// </summary>
        private string m_MagicData;
        private DependencyManager m_DependencyManager;
        private XElement m_MagicSectionElement;

        /// <summary>
        /// Initializes a new instance of the MagicSection class
        /// </summary>
        /// <param name="magicDefinition">Magic definition</param>
        /// <param name="dependencyManager">Dependency manager</param>
        public MagicSection(XElement magicDefinition, DependencyManager dependencyManager)
        {
            // Only the presence of length and architectureid is checked here; their values are
            // resolved later in Parse.
            Validate(magicDefinition, dependencyManager);

            m_DependencyManager = dependencyManager;
            m_MagicSectionElement = magicDefinition;
        }

        /// <summary>
        /// Gets magic data
        /// </summary>
        /// <returns>Returns magic data</returns>
        public string GetMagicData()
        {
            return m_MagicData;
        }

        /// <summary>
        /// Verifies magic data
        /// </summary>
        /// <param name="magicdef">Magic definition</param>
        /// <param name="dependencyManager">Dependency manages</param>
        private static void Validate(XElement magicdef, DependencyManager dependencyManager)
        {
            if (magicdef == null || dependencyManager == null)
            {
                throw new RomBuildException("DS3008", "Magic header not found");
            }

            if (magicdef.Attribute(ConstantLength) == null)
            {
                throw new RomBuildException("DS3008", "Magic header doesn't define \"length\" attribute");
            }

            if (magicdef.Attribute(ConstantArchitectureId) == null)
            {
                throw new RomBuildException("DS3008", "Magic header doesn't define \"architectureid\" attribute");
            }
        }

        /// <summary>
        /// Parses magic definition
        /// </summary>
        public void Parse()
        {
            string lengthString = m_MagicSectionElement.Attribute(ConstantLength).Value;

            // The length text may be an expression; the dependency manager evaluates it before
            // conversion, and a result of -1 is taken as unresolved.
            var total = StringUtility.StringToNumber(m_DependencyManager.CalculateExpression(lengthString));

            if (total == -1)
            {
                throw new RomBuildException("DS3008", "Fail to resolve the total length of magic section");
            }

            // replacedValue holds the id set by the last calc element and value the checksum it
            // produced; -1 means no checksum has been computed yet.
            string replacedValue = string.Empty;
            int value = -1;
            var data = new byte[total];
            foreach (XElement element in m_MagicSectionElement.Elements())
            {
                if (element.Name.LocalName == ConstantBytes)
                {
                    int position =
                        StringUtility.StringToNumber(
                            m_DependencyManager.CalculateExpression(element.Attribute(ConstantPosition).Value));
                    int length =
                        StringUtility.StringToNumber(
                            m_DependencyManager.CalculateExpression(element.Attribute(ConstantLength).Value));

                    string valueString;
                    // A bytes element whose text equals the calc id takes the last computed
                    // checksum, written as decimal text, instead of evaluating its own text.
                    if (element.Value == replacedValue)
                    {
                        if (value == -1)
                        {
                            throw new RomBuildException(
                                "DS3008",
                                "The checksum value not found in magic header");
                        }

                        valueString = Convert.ToString(value, CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        valueString = m_DependencyManager.CalculateExpression(element.Value);
                    }

                    // Length 1 writes the number as one byte, keeping only its low 8 bits; for
                    // example 0x1FF stores 0xFF.
                    if (length == 1)
                    {
                        data[position] = (byte)StringUtility.StringToNumber(valueString);
                    }
                    else if (length == 2 || length == 3)
                    {
                        // Lengths 2 and 3 write the number low byte first; for example value
                        // 0x1234 with length 2 at position 4 gives data[4]=0x34 and data[5]=0x12.
                        byte[] lengthBytes = BytesHelper.GetBytes(
                            StringUtility.StringToNumber(valueString), length, ByteOrder.LittleEndian);
                        Array.Copy(lengthBytes, 0, data, position, length);
                    }
                    else
                    {
                        // Any other length treats the text as hex for the whole section. It must
                        // decode to at least total bytes, and only the slice of length bytes
                        // starting at position is copied, to the same offsets.
                        byte[] valueBytes = ByteUtility.HexStringToBytes(valueString);
                        if (valueBytes.Length < data.Length)
                        {
                            throw new RomBuildException(
                                "DS3008", "The data size in magic header mismatches with the actual data");
                        }

                        Array.Copy(valueBytes, position, data, position, length);
                    }
                }
                else if (element.Name.LocalName == ConstantCalculate)
                {
                    // The only accepted calc id is checksum, so that word becomes the text that
                    // later bytes elements match.
                    replacedValue = element.Attribute(ConstantId).Value;
                    if (replacedValue == null || replacedValue != ConstantChecksum)
                    {
                        throw new RomBuildException("DS3008", "Unsupported calc type in magic header");
                    }

                    int seed = StringUtility.StringToNumber(element.Attribute(ConstantSeed).Value);
                    int checkSumPosition = StringUtility.StringToNumber(
                        m_DependencyManager.CalculateExpression(element.Attribute(ConstantPosition).Value));
                    int checkSumLength = StringUtility.StringToNumber(
                        m_DependencyManager.CalculateExpression(element.Attribute(ConstantLength).Value));

                    // Values below 1, including the -1 of an unresolved expression, are rejected,
                    // so the checksum range cannot start at offset 0.
                    if (seed < 1 || checkSumPosition < 1 || checkSumLength < 1)
                    {
                        throw new RomBuildException("DS3008", "Missing required attributes in magic header");
                    }

                    // The checksum covers data as filled so far; bytes elements after this point
                    // do not affect it, and a later calc element replaces the value.
                    value = ByteUtility.CalculateWordChecksum(data, checkSumPosition, checkSumLength, seed);
                }
                else
                {
                    // Any child other than bytes or calc stops the build.
                    throw new RomBuildException(
                        "DS3008",
                        string.Format(
                            CultureInfo.CurrentCulture,
                            "Not supported tag \"{0}\" in magic header",
                            element.Name.LocalName));
                }
            }

            // Stored only after every child succeeded; an exception leaves any earlier result in
            // place.
            m_MagicData = ByteUtility.BytesToHexString(data);
        }
    }
}
