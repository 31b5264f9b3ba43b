namespace Calbelia.Harmony.Web.Driver.Builder.File {
    /// <summary>
    /// Class containing the information of a tutorial IR command
    /// </summary>
    public class IRCommand {
        private string mCommandName;

        /// <summary>
        /// Constructor
        /// </summary>
        public IRCommand(string commandName) {
            // The name is fixed at construction and exposed read-only.
            mCommandName = commandName;
        }

        /// <summary>
        /// retrieve command name
        /// </summary>
        public string CommandName {
            get {
                return mCommandName;
            }
        }
    }
}
