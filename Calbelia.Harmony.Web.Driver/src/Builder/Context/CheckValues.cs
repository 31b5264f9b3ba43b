using System;

namespace Calbelia.Harmony.Web.Driver.Builder.Context {
    /// <summary>
    /// Data value information of check element
    /// </summary>
     public class CheckValues {
        /// <summary>
        /// Literal that the Value getter swaps for a hex byte taken from Sequence.
        /// </summary>
        private const string ConstantSequenceNumber = "sequence.number";
        private string m_Value;
        /// <summary>
        /// Initialize the constructor
        /// </summary>
        public CheckValues() {
            m_Value = "";
        }

        /// <summary>
        /// Value attribute.
        /// </summary>
        /// <value>The value.</value>
        public string Value {
            get {
                string value = m_Value;
                // A "0x" value keeps only its last two characters, so "0x1A" reads as "1A" and
                // "0x123" as "23".
                if (value.StartsWith("0x", StringComparison.Ordinal)) {
                    value = value.Substring(value.Length - 2);
                }

                if (value == ConstantSequenceNumber) {
                    // Without a Sequence the literal "sequence.number" is returned unchanged.
                    if (Sequence == null) {
                        return value;
                    }
                    byte[] bytes;
                    // With Done at zero the high bit is set on Current, so Current 5 gives 0x85;
                    // otherwise Done is sent as it is.
                    if (Sequence.Done == 0) {
                        bytes = new byte[] {(byte) (128 | Sequence.Current)};
                    }
                    else {
                        bytes = new[] {Sequence.Done};
                    }
                    value = Utility.ByteUtility.BytesToHexString(bytes);
                }
                return value;
            }

            set{
                m_Value = value;
            }
        }

        /// <summary>
        /// Index attribute.
        /// </summary>
        /// <value>The index.</value>
        public string Index { get; set; }

        /// <summary>
        /// Length attribute.
        /// </summary>
        /// <value>The length.</value>
        public string Length { get; set; }

        /// <summary>
        /// Position attribute.
        /// </summary>
        /// <value>The position.</value>
        public string Position { get; set; }

        /// <summary>
        /// Operator attribute.
        /// </summary>
        /// <value>The operation.</value>
        public string Operator { get; set; }

        /// <summary>
        /// Operand attribute.
        /// </summary>
        /// <value>The operand.</value>
        public string Operand { get; set; }

        /// <summary>
        /// Sequence property
        /// </summary>
        /// <value>The sequence.</value>
        public Interfaces.ISequenceNumber Sequence { get; set; }
    }
}
