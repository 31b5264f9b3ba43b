namespace Calbelia.Harmony.Web.Driver.Builder.File {
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Class containing the document of a EZTutorial
    /// </summary>
    public class EZTutorial : EZFile {
        /// <summary>
        /// Constructor of EZTutorial that loads xml from memory.
        /// </summary>
        /// <param name="stream">Contents of EZTutorial OM file in Byte Array.</param>
        public EZTutorial(byte[] stream) : base(stream) {}

        /// <summary>
        /// Retrieve all IR commands
        /// </summary>
        public IList<IRCommand> TeachIRCommands() {
            // Returns an empty list when there is no INPUTPARMS element.
            XElement parameterElements = DataHeader().Element("INPUTPARMS");
            IList<IRCommand> commands = new List<IRCommand>();

            if (parameterElements != null) {
                var parameterElementsList = parameterElements.Elements("PARAMETER");
                foreach (XElement param in parameterElementsList) {
                    // A PARAMETER without a KEY or VALUE child throws here, because Element
                    // returns null.
                    var key = param.Element("KEY").Value;
                    // Only parameters keyed "KeyName" are kept, and the match is ordinal and
                    // case-sensitive.
                    if (key != null && key.Equals("KeyName")) {
                        var value = param.Element("VALUE").Value;
                        if (value != null) {
                            commands.Add(new IRCommand(value));
                        }
                    }
                }
            }
            return commands;
        }
    }
}
