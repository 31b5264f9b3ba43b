/*
 * Declares the asynchronous sign-in and account security contract: logging in with credentials or
 * a token, obtaining user auth tokens, impersonation, household authorization, logout and password
 * reset mail. Each void ...Async call reports on the Completed event of the same name.
 * LogoutUserCompleted and ImpersonateCompleted use the base AsyncCompletedEventArgs, so they carry
 * no result beyond error, cancellation and user state.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using System;
    using System.ComponentModel;

    public interface ISecurityDirectorClient
    {
        event EventHandler<HarmonyPlatform.SecurityDirector.AuthorizeOnHouseholdCompletedEventArgs> AuthorizeOnHouseholdCompleted;
        event EventHandler<HarmonyPlatform.SecurityDirector.GetAuthenticatedUserAuthTokenCompletedEventArgs> GetAuthenticatedUserAuthTokenCompleted;
        event EventHandler<HarmonyPlatform.SecurityDirector.GetUserAuthTokenCompletedEventArgs> GetUserAuthTokenCompleted;
        event EventHandler<HarmonyPlatform.SecurityDirector.LoginUserCompletedEventArgs> LoginUserCompleted;
        event EventHandler<AsyncCompletedEventArgs> LogoutUserCompleted;
        event EventHandler<AsyncCompletedEventArgs> ImpersonateCompleted;
        event EventHandler<HarmonyPlatform.SecurityDirector.SendPasswordResetMailCompletedEventArgs> SendPasswordResetMailCompleted;
        event EventHandler<HarmonyPlatform.SecurityDirector.InitiateLoginCompletedEventArgs> InitiateLoginCompleted;
        /// <summary>
        /// Takes a numeric account id instead of credentials, while GetUserAuthTokenAsync below
        /// takes an email and a password.
        /// </summary>
        void GetAuthenticatedUserAuthTokenAsync(long accountId, object userState);
        /// <summary>
        /// The only overload requires userState, and customCredential and isPresistent travel
        /// alongside the email and password in one call.
        /// </summary>
        void LoginUserAsync(string email, string password, string customCredential, bool isPresistent, object userState);
        void LogoutUserAsync();
        void LogoutUserAsync(object userState);
        void ImpersonateAsync(string token);
        void ImpersonateAsync(string token, object userState);
        void GetUserAuthTokenAsync(string email, string password);
        void GetUserAuthTokenAsync(string email, string password, object userState);
        void AuthorizeOnHouseholdAsync(HarmonyPlatform.SecurityDirector.HouseholdRequest householdRequest);
        void AuthorizeOnHouseholdAsync(HarmonyPlatform.SecurityDirector.HouseholdRequest householdRequest, object userState);
        /// <summary>
        /// documentUri, assetsUriBase and resetPageUri are passed as plain strings, so nothing in
        /// this contract checks that they are well-formed URIs.
        /// </summary>
        void SendPasswordResetMailAsync(string destination, string documentUri, string assetsUriBase, string resetPageUri);
        void SendPasswordResetMailAsync(string destination, string documentUri, string assetsUriBase, string resetPageUri, object userState);
        void InitiateLoginAsync(string email, string token);
        void InitiateLoginAsync(string email, string token, object userState);
    }
}
