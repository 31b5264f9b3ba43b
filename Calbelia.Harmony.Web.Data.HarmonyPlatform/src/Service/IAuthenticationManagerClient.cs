/*
 * Exposes authentication calls as start methods whose outcomes arrive through the completed
 * events; ValidateUserAsync and LoginAsync take the same username, password and customCredential,
 * and LoginAsync adds isPersistent.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.Authentication;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Removes the generated dependency on the platform SDK
    /// </summary>
    public interface IAuthenticationManagerClient
    {
        event EventHandler<ValidateUserCompletedEventArgs> ValidateUserCompleted;
        event EventHandler<LoginCompletedEventArgs> LoginCompleted;
        event EventHandler<IsLoggedInCompletedEventArgs> IsLoggedInCompleted;
        event EventHandler<AsyncCompletedEventArgs> LogoutCompleted;
        void ValidateUserAsync(string username, string password, string customCredential);
        void ValidateUserAsync(string username, string password, string customCredential, object userState);
        void LoginAsync(string username, string password, string customCredential, bool isPersistent);
        void LoginAsync(string username, string password, string customCredential, bool isPersistent, object userState);
        /// <summary>
        /// IsLoggedInAsync and LogoutAsync take no credentials, so the session they act on must
        /// come from state the client holds, and LogoutCompleted carries nothing beyond Error and
        /// Cancelled.
        /// </summary>
        void IsLoggedInAsync();
        void IsLoggedInAsync(object userState);
        void LogoutAsync();
        void LogoutAsync(object userState);
    }
}
