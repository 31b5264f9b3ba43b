using System;

namespace Calbelia.Harmony.Web.Library.Common.CustomExceptions
{
    /// <summary>
    /// An error of the program's own logic or of the platform's services.
    /// </summary>
    public class ApplicationException : BaseException
    {
        /// <summary>
        /// A service fault's message that names an error code takes that code; any other message
        /// leaves the code already set.
        /// </summary>
        public void SetCustomErrorCode(string message)
        {
            CustomErrorCodes code;
            if (!string.IsNullOrEmpty(message) && Enum.TryParse(message.Trim(), out code) && !char.IsDigit(message.Trim()[0]))
            {
                ErrorCode = code;
            }
        }

        /// <summary>
        /// The hub's error key ("1001", "HUB1001") takes the matching HUB code; an unknown key
        /// leaves the code already set.
        /// </summary>
        public void SetHubErrorCode(string errorCode)
        {
            if (string.IsNullOrEmpty(errorCode))
            {
                return;
            }
            string name = errorCode.StartsWith("HUB", StringComparison.OrdinalIgnoreCase) ? errorCode.ToUpperInvariant() : "HUB" + errorCode;
            CustomErrorCodes code;
            if (Enum.TryParse(name, out code))
            {
                ErrorCode = code;
            }
        }
    }
}
