using System;

namespace Calbelia.Harmony.Web.Driver.Parser
{
    /// <summary>
    /// Raised when a generated ROM cannot be turned into commands; codes are in the DS3000 range.
    /// </summary>
    public class RomParseException : DesktopServiceException
    {
        public RomParseException()
            : base(DesktopServiceCodeRepository.ConstantErrorRomParse)
        {
        }

        public RomParseException(string code)
            : base(code)
        {
        }

        public RomParseException(string code, string info)
            : base(code, info)
        {
        }

        public RomParseException(string code, Exception exception)
            : base(code, exception)
        {
        }
    }
}
