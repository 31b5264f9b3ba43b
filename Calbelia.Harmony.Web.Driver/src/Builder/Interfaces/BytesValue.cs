using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Builder.Interfaces {
    /// <summary>
    /// This class contains content data of response from device and the type and byte order of the content will be converted into this format.
    /// </summary>
    public class BytesValue {
        /// <summary>
        /// Data type of the StatusCode data
        /// </summary>
        public BytesType ByteType { get; set; }

        /// <summary>
        /// Data object
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Byte order of the data
        /// </summary>
        public ByteOrder Encoding { get; set; }
    }
}
