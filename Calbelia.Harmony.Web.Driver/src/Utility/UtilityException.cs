using System;

namespace Calbelia.Harmony.Web.Driver.Utility
{
    /// <summary>
    /// Generic runtime exception for utility classes.
    /// </summary>
    /// <seealso cref="DesktopServiceRuntimeException" />
    public class UtilityException : DesktopServiceRuntimeException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityException"/> class.
        /// </summary>
        public UtilityException() : base("DS3001") { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityException"/> class.
        /// </summary>
        /// <param name="code">The error code of the exception.</param>
        public UtilityException(String code) : base(code) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityException"/> class.
        /// </summary>
        /// <param name="code">The error code of the exception.</param>
        /// <param name="extraInfo">Information that clarifies the nature of the exception.</param>
        public UtilityException(String code, String extraInfo) : base(code, extraInfo) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityException"/> class.
        /// </summary>
        /// <param name="code">The error code of the exception.</param>
        /// <param name="inner">The inner exception.</param>
        public UtilityException(String code, Exception inner) : base(code, inner) { }
    }
}
