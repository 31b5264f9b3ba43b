/*
 * Exception type derived from DesktopServiceException whose three constructors forward an optional
 * code string and causing exception unchanged to the matching base constructors.
 */
using System;

namespace Calbelia.Harmony.Web.Driver
{
    public class BrowserNotSupportedException : DesktopServiceException
    {
        public BrowserNotSupportedException()
        {
        }

        public BrowserNotSupportedException(String code)
            : base(code)
        {
        }

        public BrowserNotSupportedException(String code, Exception exception)
            : base(code, exception)
        {
        }
    }
}
