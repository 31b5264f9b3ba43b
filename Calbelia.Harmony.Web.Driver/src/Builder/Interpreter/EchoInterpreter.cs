/*
 * Walks an element tree depth first, replacing each element text and attribute value that starts
 * with %% by its value from the dependency manager, then hands the top echointerpreter element to
 * the parser.
 */
using System;
using System.Xml.Linq;

using Calbelia.Harmony.Web.Driver.Builder.Interfaces;

namespace Calbelia.Harmony.Web.Driver.Builder.Interpreter {
    /// <summary>
    /// Wrapper class of EchoInterpreter
    /// </summary>
    public class EchoInterpreter : IInterpreter {
        /// <summary>
        /// Constant value of echointerpreter
        /// </summary>
        public const string ConstantEchoInterpreter = "echointerpreter";

        /// <see cref="IInterpreter"/>
        public void PrepareRomData(XElement elements, ICommandContext context, IParser parser) {
            foreach (XNode nodes in elements.Nodes()) {
                // Every child node is cast to XElement, so text, comment or other non-element
                // nodes directly under an element throw InvalidCastException.
                var nodeElement = (XElement) nodes;
                if (nodeElement.HasElements) {
                    PrepareRomData(nodeElement, context, parser);
                }
                if (nodeElement.Value.StartsWith("%%", StringComparison.Ordinal)) {
                    nodeElement.Value = context.DependencyManager.EvaluateVariable(nodeElement.Value);
                }
                foreach (XAttribute nodeAttribute in nodeElement.Attributes()) {
                    if (nodeAttribute.Value.StartsWith("%%", StringComparison.Ordinal)) {
                        nodeAttribute.Value = context.DependencyManager.EvaluateVariable(nodeAttribute.Value);
                    }
                }
                // SetEcho runs once per child of an echointerpreter element, after that child is
                // resolved, and never when it has no children.
                if (elements.Name == ConstantEchoInterpreter) {
                    parser.SetEcho(elements);
                }
            }
        }
    }
}
