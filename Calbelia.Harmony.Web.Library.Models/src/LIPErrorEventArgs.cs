using System;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// Event arguments class for the LIPErrorEvent. Contains the error
    /// code associated with the error.
    /// </summary>
    public class LIPErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Error code as received from Lip
        /// </summary>
        public string ErrorCode { get; set; }
    }
}
