/*
 * Parses the header at the start of a read response. It switches on the repeat flags of the five
 * follow-up steps, stores the total size in MagicHead::size and sets the starting
 * DataIterator::next that DataIterator and UnitData advance. An unrecognised header switches those
 * flags to STOP instead.
 */
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Operation {
    public static class MagicHead {
        private const string ConstantDataSizeWord = "0xADDE";
        private const string CollectionDataSizeTriple = "0xEDFE";

        public static void Process(OperationBase operation, string rawHexValue) {
            // The flags are set before the header is inspected, so only the else branch has to
            // override them.
            SetRepeatForNextCommands(operation, "REPEAT");
            string next;
            string size;
            string dataSize = StringUtility.AddHexPrefixToRawHexStringValue(rawHexValue.Substring(0, 4));
            // Plain string equality is ordinal and case-sensitive, so the prefixed text must match
            // the constant exactly.
            if (dataSize == ConstantDataSizeWord) {
                // next equals the header length in bytes. The word form reads 4 marker characters
                // and 4 size characters, which is 8 hex characters or 4 bytes. The triple form
                // reads 10 characters, which is 5 bytes.
                next = "0x4";
                size = StringUtility.AddHexPrefixToRawHexStringValue(rawHexValue.Substring(4, 4));
                size = StringUtility.ChangeEndian(size);
                operation.AddAttribute("MagicHead::size", size);
                operation.AddAttribute("DataIterator::next", next);
            } else if (dataSize == CollectionDataSizeTriple) {
                next = "0x5";
                size = StringUtility.AddHexPrefixToRawHexStringValue(rawHexValue.Substring(4, 6));
                size = StringUtility.ChangeEndian(size);
                operation.AddAttribute("MagicHead::size", size);
                operation.AddAttribute("DataIterator::next", next);
            } else {
                // unknown magic head: stop the following commands
                SetRepeatForNextCommands(operation, "STOP");
            }
        }

        private static void SetRepeatForNextCommands(OperationBase operation, string value) {
            operation.AddAttribute("DataFinish::repeat", value);
            operation.AddAttribute("DataIterator::repeat", value);
            operation.AddAttribute("UnitData::repeat", value);
            operation.AddAttribute("ReadStateVariable::repeat", value);
            operation.AddAttribute("WriteStateVariable::repeat", value);
        }
    }
}
