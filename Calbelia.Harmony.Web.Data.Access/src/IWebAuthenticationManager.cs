using System;
using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Provides access to the web authentication service.
    /// </summary>
    public interface IWebAuthenticationManager
    {
        /// <summary>
        /// This method validates a user against our internal authentication system.
        /// Note that if user account is not valid you will not be able to use any 
        /// other web services apart from ping and IWebAuthenticationService::ValidateUser.
        /// </summary>
        /// <param name="username">User account's username.</param>
        /// <param name="password">User account's password.</param>
        /// <param name="customCredential">User account's secret credential.</param>
        /// <param name="callback">Callback including a boolean to determine if the user is valid or not, as well as response data.</param>
        /// <param name="userState">User provided state, which will be returned.</param>
        void ValidateUserAsync(string username, string password, string customCredential,
            Action<bool, ResponseData> callback, object userState);

        /// <summary>
        /// This method logs in a user to the system. After a user is logged on, you may use the
        /// rest of the services provided by the Web.Data.Access namespace.
        /// </summary>
        /// <param name="username">User account's username.</param>
        /// <param name="password">User account's password.</param>
        /// <param name="customCredential">User account's secret credential.</param>
        /// <param name="callback">Callback including a boolean to determine if the user is logged or not, as well as response data.</param>
        /// <param name="userState">User provided state, which will be returned.</param>
        void LoginAsync(string username, string password, string customCredential, bool isPersistent, Action<bool, ResponseData> callback, object userState);

        /// <summary>
        /// This method checks if a user is logged in to the system.
        /// </summary>
        /// <param name="callback">Callback including a boolean to determine if the user is logged or not, as well as response data.</param>
        /// <param name="userState">User provided state, which will be returned.</param>
        void IsLoggedInAsync(Action<bool, ResponseData> callback, object userState);

        /// <summary>
        /// This method logs out the current user from the system.
        /// </summary>
        /// <param name="callback">Callback including response data, if any.</param>
        /// <param name="userState">User provided state, which will be returned.</param>
        void LogoutAsync(Action<ResponseData> callback, object userState);
    }
}
