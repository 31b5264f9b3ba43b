namespace Calbelia.Harmony.Web.Driver.Operation {

    /// <summary>
    /// Adds no state of its own: each constructor passes code, info or the inner exception
    /// unchanged to the matching base constructor. A handler catching
    /// DesktopServiceRuntimeException also catches this type, so specific handlers must come first.
    /// </summary>
    public class RuntimeCommandRuntimeException : DesktopServiceRuntimeException {

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RuntimeCommandRuntimeException() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="code">exception code</param>
        public RuntimeCommandRuntimeException(string code) :
            base(code) {
            // Intentionally Left Blank
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="code">exception code</param>
        /// <param name="info">exception info</param>
        public RuntimeCommandRuntimeException(string code, string info) :
            base(code, info) {
            // Intentionally Left Blank
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="code">exception code</param>
        /// <param name="error">inner exception object.</param>
        public RuntimeCommandRuntimeException(string code, System.Exception error) :
            base(code, error) {
            // Intentionally Left Blank
        }
    }
}
