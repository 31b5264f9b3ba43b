using System;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// This exception occures when Client Session has timed out.
    /// </summary>
    public class SessionTimeoutException : Exception 
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public SessionTimeoutException()
            : base()
        {
        }
    }
}
