namespace Calbelia.Harmony.Web.Driver.Utility
{
    using System;

    /// <summary>
    /// Thrown when there is an ethernet disconnection or a WiFi disconnection 
    /// (leaving after being connected; not when choosing a new different network)
    /// </summary>
    public class DisconnectionDuringOperationException : DesktopServiceRuntimeException
    {
        /// <summary>Initializes a new instance of the DisconnectionDuringOperationException class.</summary>
        public DisconnectionDuringOperationException()
            : base("DS3001")
        {
        }

        /// <summary>
        /// Initializes a new instance of the DisconnectionDuringOperationException class.
        /// </summary>
        /// <param name="code">The code.</param>
        public DisconnectionDuringOperationException(string code)
            : base(code)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DisconnectionDuringOperationException class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="extraInfo">The extra info.</param>
        public DisconnectionDuringOperationException(string code, string extraInfo)
            : base(code, extraInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DisconnectionDuringOperationException class.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="inner">The inner.</param>
        public DisconnectionDuringOperationException(string code, Exception inner)
            : base(code, inner)
        {
        }
    }
}
