using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Utils;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Helper class to parse user_parameters for email address and password
    /// </summary>
    public class UserAccountParameter
    {
        /// <summary>
        /// Gets the credentials from user parameters
        /// </summary>
        /// <param name="userParameters">User parameters as a string.</param>
        /// <param name="email">User email</param>
        /// <param name="password">User password</param>
        /// <returns>true if both email and password are found and both are nonNull.</returns>
        public static bool GetCredentials(string userParameters, out string email, out string password)
        {
            // The outputs start as empty strings, so when the input is null or empty the method
            // returns false with empty, not null, values.
            bool retVal = false;
            email = "";
            password = "";

            if (!string.IsNullOrEmpty(userParameters))
            {
                UserParameters parameters = new UserParameters();
                parameters.Load(userParameters);

                // GetValue may return null for a missing key; that null is what makes the method
                // return false below.
                email = parameters.GetValue("email");
                password = parameters.GetValue("password");

                // Empty strings still count as found; only null values cause the method to return
                // false.
                if (null != email && null != password)
                {
                    retVal = true;
                }
            }

            // Logging runs on every path, including empty input. Only a hash of the email is
            // logged, never the email or the password.
            ClientSideLogger.Log(TargetOperation.GetCredentials, 
                UserEventType.Dump,
                TargetType.ServiceConf,
                SubType.DumpCredentialsInUserParameters,
                new NameValuePair[]
                {
                    new NameValuePair
                    {
                        Name = "GetCredentials from user parameter",
                        Value = string.Format("Email Hash: {0}, hasLoginParameters={1}", (email != null) ? EncryptionUtils.ComputeHash(email) : null, retVal)
                    }
                });

            return retVal;
        }
    }
}
