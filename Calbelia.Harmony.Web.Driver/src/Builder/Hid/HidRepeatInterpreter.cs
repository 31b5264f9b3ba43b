using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Hid
{
    public class HidRepeatInterpreter : IInterpreter
    {
        public const string ConstantInitial = "initial";
        public const string ConstantIncrement = "increment";
        public const string ConstantLength = "length";

        /// <summary>
        /// New implementation to prepare the rom data
        /// </summary>
        /// <param name="elements">xml elments to be interpreted</param>
        /// <param name="context">Context information for the Rom generation</param>
        /// <param name="parser">parser which has control over this interpreter</param>
        public void PrepareRomData(XElement elements, ICommandContext context, IParser parser)
        {
            IRepeatDef repeatCommand = new HidRepeatDefinition(elements.Attribute(ConstantInitial).Value, elements.Attribute(ConstantIncrement).Value, elements.Attribute(ConstantLength).Value);

            // Loops while Index < Length, so Length works as an exclusive upper bound on the
            // index, not as a count. If Initial >= Length, nothing is emitted.
            while (repeatCommand.Index < repeatCommand.Length)
            {
                var childElements = elements.Elements();
                foreach (XElement element in childElements)
                {
                    // The children are read again on every pass, so each pass emits a full copy of
                    // them.
                    IInterpreter interpreter = new HidPacketInterpreter();
                    interpreter.PrepareRomData(element, context, parser);
                }
                repeatCommand.MoveNext();
            }
        }
    }
}
