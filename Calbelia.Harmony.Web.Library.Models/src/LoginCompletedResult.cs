using System;
using Calbelia.Harmony.Web.Data.Access;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// Carries a login outcome, along with the base cancelled, exception and user state values.
    /// </summary>
    public class LoginCompletedResult : ResponseData
    {
        /// <summary>
        /// Overall success flag
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Whether the login failed because of a lockout
        /// </summary>
        public bool IsLockedOut { get; set; }

        /// <summary>
        /// Whether this login requires the user to reset their login password
        /// </summary>
        public bool LIPResetPassword { get; set; }

        /// <summary>
        /// Whether this login requires the user to accept Terms of Use
        /// </summary>
        public bool? TermsOfUseAccepted { get; set; }

        /// <summary>
        /// The constructor leaves LIPResetPassword false and TermsOfUseAccepted null; callers set
        /// them afterwards.
        /// </summary>
        public LoginCompletedResult(bool success, bool cancelled, bool isLockedOut, Exception exception, Object userState)
            : base(cancelled, exception, userState)
        {
            Success = success;
            IsLockedOut = isLockedOut;
        }
    }
}
