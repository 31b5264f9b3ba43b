namespace Calbelia.Harmony.Web.Driver.Task
{
    using System;
    using Calbelia.Harmony.Web.Driver.Utility;

    /// <summary>
    /// Thrown when the connector fails to connect to the hub
    /// </summary>
    public class ConnectorException : DesktopServiceRuntimeException
    {
        /// <summary>Initializes a new instance of the ConnectorException class.</summary>
        public ConnectorException() : base("DS0101")
        {
        }

        /// <summary>Initializes a new instance of the ConnectorException class.</summary>
        /// <param name="code">The code.</param>
        public ConnectorException(string code) : base(code)
        {
        }

        /// <summary>Initializes a new instance of the ConnectorException class.</summary>
        /// <param name="code">The code.</param>
        /// <param name="inner">The inner.</param>
        public ConnectorException(string code, Exception inner) : base(code, inner)
        {
        }
    }
}
