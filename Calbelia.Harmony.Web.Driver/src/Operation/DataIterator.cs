/*
 * Reads the record header at the start of a hex value and stores its kind and item size as
 * operation attributes. It then moves DataIterator::next past that header. It reads
 * DataIterator::next, which MagicHead sets first, and writes DataIterator::type, which UnitData
 * later uses as its field width.
 */
using System;
using System.Globalization;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Operation {
    public static class DataIterator {
        private const string ConstantByteRecordMagic = "0xA5";
        private const string ConstantWordRecordMagic = "0xA7";

        public static void Process(OperationBase operation, string rawHexValue) {
            // The first two hex characters pick the record kind. A value shorter than two
            // characters makes Substring throw ArgumentOutOfRangeException.
            string recordMagic = StringUtility.AddHexPrefixToRawHexStringValue(rawHexValue.Substring(0, 2));
            if (recordMagic.Equals(ConstantByteRecordMagic)) {
                operation.AddAttribute("DataIterator::type", "1");

                string itemSize = StringUtility.AddHexPrefixToRawHexStringValue(rawHexValue.Substring(2, 2));
                operation.AddAttribute("DataIterator::item.size", itemSize);

                string next = operation.GetAttribute("DataIterator::next");
                // Example: with next at 4, the stored next becomes 6.
                int nextValue = StringUtility.StringToNumber(next) + 1 + 1; // head('A5') and len('10') 
                operation.AddAttribute("DataIterator::next", StringUtility.ConvertToHex(nextValue));
                operation.AddAttribute("DataIterator::repeat", "POSTPONE");

            } else if (recordMagic.Equals(ConstantWordRecordMagic)) {
                operation.AddAttribute("DataIterator::type", "2");

                // Here the size spans four hex characters and goes through ChangeEndian before it
                // is stored.
                string itemSize = StringUtility.AddHexPrefixToRawHexStringValue(rawHexValue.Substring(2, 4));
                itemSize = StringUtility.ChangeEndian(itemSize);
                operation.AddAttribute("DataIterator::item.size", itemSize);

                string next = operation.GetAttribute("DataIterator::next");
                // Example: with next at 4, the stored next becomes 7.
                int nextValue = StringUtility.StringToNumber(next) + 1 + 2; // head and len are word size
                operation.AddAttribute("DataIterator::next", StringUtility.ConvertToHex(nextValue));
                operation.AddAttribute("DataIterator::repeat", "POSTPONE");
            } else {
                // For any other marker, DS7000 is thrown before any attribute is written.
                throw new OperationException("DS7000", string.Format(CultureInfo.CurrentCulture, "DataIterator: Process: unexpected record type {0}", recordMagic));
            }
        }
    }
}
