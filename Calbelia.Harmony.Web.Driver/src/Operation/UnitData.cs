/*
 * Decodes one item while iterating over a block described by MagicHead. It advances
 * DataIterator::next by the item size, and it stops the iterator and itself once the end reaches
 * MagicHead::size. It uses DataIterator::type as the width in bytes of the inner type and index
 * fields. An item whose inner type is 1 has its index and ASCII-converted data stored, and the
 * state variable steps are set to REPEAT. Any other item sets them to POSTPONE, or to STOP on the
 * last item.
 */
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Operation {
    public static class UnitData {
        private const int ConstantStateVariableType = 1;
        
        public static void Process(OperationBase operation, string rawHexValue) {
            operation.AddAttribute("UnitData::repeat", "POSTPONE");
            string next = operation.GetAttribute("DataIterator::next");
            string itemSize = operation.GetAttribute("DataIterator::item.size");
            // Example: next 6 and item size 16 give 22. With a size of 20 this is the final item,
            // and next is left unchanged.
            int nextValue = StringUtility.StringToNumber(next) + StringUtility.StringToNumber(itemSize);
            string size = operation.GetAttribute("MagicHead::size");
            int sizeValue = StringUtility.StringToNumber(size);
            bool finalLoop = false;
            if (nextValue >= sizeValue) {
                finalLoop = true;
                operation.AddAttribute("DataIterator::repeat", "STOP");
                operation.AddAttribute("UnitData::repeat", "STOP");
            } else {
                operation.AddAttribute("DataIterator::next", StringUtility.ConvertToHex(nextValue));
            }

            string type = operation.GetAttribute("DataIterator::type");
            int offsetValue = StringUtility.StringToNumber(type);
            // With type 2, each field is four hex characters: inner type at 0, index at 4 and data
            // from 8. With type 1, the offsets are 0, 2 and 4.
            string innerType = StringUtility.AddHexPrefixToRawHexStringValue(rawHexValue.Substring(0, 2 * offsetValue));
            innerType = StringUtility.ChangeEndian(innerType);
            int innerTypeValue = StringUtility.StringToNumber(innerType);
            if (innerTypeValue != ConstantStateVariableType) {
                if (finalLoop) {
                    operation.AddAttribute("ReadStateVariable::repeat", "STOP");
                    operation.AddAttribute("WriteStateVariable::repeat", "STOP");
                } else {
                    operation.AddAttribute("ReadStateVariable::repeat", "POSTPONE");
                    operation.AddAttribute("WriteStateVariable::repeat", "POSTPONE");
                }
            } else {
                operation.AddAttribute("ReadStateVariable::repeat", "REPEAT");
                operation.AddAttribute("WriteStateVariable::repeat", "REPEAT");
                string index = StringUtility.AddHexPrefixToRawHexStringValue(rawHexValue.Substring(2 * offsetValue, 2 * offsetValue));
                index = StringUtility.ChangeEndian(index);
                operation.AddAttribute("UnitData::index", index);

                string data = rawHexValue.Substring(4 * offsetValue);
                string dataAscii = StringUtility.HexAsciiConvert(data);
                operation.AddAttribute("UnitData::data.ascii", dataAscii);
            }
        }
    }
}
