/*
 * Exception for a failed unit initialization, with code "DS4002" unless the caller passes its own.
 */
using System;
using Calbelia.Harmony.Web.Driver;

namespace Calbelia.Harmony.Web.Driver.Unit
{
    public class UnitInitializationFailedException : DesktopServiceException
    {
        public UnitInitializationFailedException()
            : base("DS4002")
        {
        }

        public UnitInitializationFailedException(string extraInfo)
            : base("DS4002", extraInfo)
        {

        }

        /// <summary>
        /// Here the caller supplies the code and an inner exception.
        /// </summary>
        public UnitInitializationFailedException(string code, Exception inner)
            : base(code, inner)
        {

        }
    }
}
