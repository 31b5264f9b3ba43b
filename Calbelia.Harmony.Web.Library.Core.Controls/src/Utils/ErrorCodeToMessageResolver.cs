/*
 * Turns a CustomErrorCodes value into a message by using the enum member's name as the key in one
 * of three resource sets, chosen by the name's prefix.
 */
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Core.Controls.Resources;

namespace Calbelia.Harmony.Web.Library.Core.Controls.Utils
{
    public class ErrorCodeToMessageResolver
    {
        /// <summary>
        /// Returns error message from output error code
        /// </summary>
        /// <param name="errorCode">Output error</param>
        /// <returns>Error message</returns>
        public static string GetErrorMessage(CustomErrorCodes errorCode)
        {
            // A value that is not a defined member, such as an arbitrary cast integer, returns an
            // empty string.
            if(true == CustomErrorCodes.IsDefined(typeof(CustomErrorCodes), errorCode))
            {
                // Names beginning with "HP" are looked up in HPErrorMessages, names beginning with
                // "HUB" in HUBErrorMessages, and all other names in ErrorMessages.
                if (errorCode.ToString().StartsWith("HP"))
                {
                    return HPErrorMessages.ResourceManager.GetString(errorCode.ToString());
                }
                if (errorCode.ToString().StartsWith("HUB"))
                {
                    return HUBErrorMessages.ResourceManager.GetString(errorCode.ToString());
                }
                return ErrorMessages.ResourceManager.GetString(errorCode.ToString());
            }
            return string.Empty;
        }
    }
}
