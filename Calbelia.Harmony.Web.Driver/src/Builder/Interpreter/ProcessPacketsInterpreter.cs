using System.Xml.Linq;

using Calbelia.Harmony.Web.Driver.Builder.Context;
using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Interpreter {
    /// <summary>
    /// Wrapper class of ProcessPacketsInterpreter
    /// </summary>
    public sealed class ProcessPacketsInterpreter : IInterpreter {
        /// <summary>
        /// Constant Value of process packets interpreter
        /// </summary>
        public const string ConstantProcessPacketsInterpreter = "processpacketsinterpreter";

        /// <summary>
        /// Load values of ProcessPacketsInterpreter Element
        /// </summary>
        /// <param name="processPacketsElement">processpackets element</param>
        /// <param name="context">generating rom context</param>
        /// <param name="parser">resolving dependency parser</param>
        void IInterpreter.PrepareRomData(XElement processPacketsElement, ICommandContext context, IParser parser) {
            var writer = new ProcessPacketsWriter();
            // The classname attribute is required; if it is missing, reading Value throws a
            // NullReferenceException.
            writer.ClassName = processPacketsElement.Attribute("classname").Value;
            XElement paramsElement = processPacketsElement.Element("parameters");
            if (paramsElement != null) {
                // Every attribute on parameters becomes a name and value pair; the parameters
                // element itself is optional.
                var attributes = paramsElement.Attributes();
                foreach (XAttribute attribute in attributes) {
                    writer.AddParameter(attribute.Name.LocalName, attribute.Value);
                }
            }
            // Replaces any writer set before, so only the last processpackets element takes
            // effect.
            context.ReceivePacket.ProcessPacketsWriter = writer;
        }
    }
}
