using System;

#if SLIM
using Calbelia.Client.AccessHandling.DesktopServices;
#else
#endif

namespace Calbelia.Harmony.Web.Driver.Builder
{
    public class RomBuildException : DesktopServiceException
    {
        public RomBuildException()
            : base("DS3000")
        {
        }

        public RomBuildException(string code)
            : base(code)
        {
        }

        public RomBuildException(string code, string info)
            : base(code, info)
        {
        }

        public RomBuildException(string code, Exception exception )
            : base(code, exception )
        {
        }
    }
}
