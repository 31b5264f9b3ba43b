using System;

namespace Calbelia.Harmony.Web.Driver.Operation
{
    /// <summary>
    /// Failure of a device operation, identified by its error code. The parameterless constructor
    /// falls back to code DS5002. Every other constructor hands the caller's code, detail text or
    /// inner exception straight to DesktopServiceRuntimeException, so a null or empty code is not
    /// replaced here.
    /// </summary>
    public class OperationRuntimeException : DesktopServiceRuntimeException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public OperationRuntimeException()
            : base("DS5002")
        {
        }

        /// <summary>
        /// Constructor initializing message and error code strings
        /// </summary>
        /// <param name="code">error code</param>
        public OperationRuntimeException(string code)
            : base(code)
        {
        }

        /// <summary>
        /// Constructor initializing message and error code strings
        /// </summary>
        /// <param name="code">error code</param>
        /// <param name="extraInfo">extra error info</param>
        public OperationRuntimeException(string code, string extraInfo)
            : base(code, extraInfo)
        {
        }

        /// <summary>
        /// Constructor initializing message and error code strings
        /// </summary>
        /// <param name="code">error code</param>
        /// <param name="inner">inner exception</param>
        public OperationRuntimeException(string code, SystemException inner)
            : base(code, inner)
        {
        }

        /// <summary>
        /// Constructor initializing message and error code strings
        /// </summary>
        /// <param name="code">error code</param>
        /// <param name="inner">inner exception</param>
        public OperationRuntimeException(string code, Exception inner)
            : base(code, inner)
        {
        }
    }
}
