/*
 * Answers one security call, GetAuthenticatedUserAuthTokenAsync, synchronously: it builds a token
 * from the account id and raises its completion event before returning, and only when a handler is
 * attached. No state is kept between calls, and nothing checks that the account exists. Login,
 * logout, impersonation, household authorization, password reset mail and the user token by email
 * and password all throw before reading their arguments, so of the declared completion events only
 * the authenticated token one is ever raised.
 */
using Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// The security operations of the mock platform: the signed-in user's token for an account is
    /// answered; every other method throws NotImplementedException.
    /// </summary>
    public class MockSecurityDirectorClient : ISecurityDirectorClient
    {
        #region ISecurityDirectorClient Members
        /// <summary>
        /// The one event of this class that is ever raised; the others below are declared for the
        /// interface and stay unraised.
        /// </summary>
        public event System.EventHandler<GetAuthenticatedUserAuthTokenCompletedEventArgs> GetAuthenticatedUserAuthTokenCompleted;

        public event System.EventHandler<LoginUserCompletedEventArgs> LoginUserCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> LogoutUserCompleted;

        public event System.EventHandler<GetUserAuthTokenCompletedEventArgs> GetUserAuthTokenCompleted;

        public event System.EventHandler<SendPasswordResetMailCompletedEventArgs> SendPasswordResetMailCompleted;

        public event System.EventHandler<InitiateLoginCompletedEventArgs> InitiateLoginCompleted;

        public void InitiateLoginAsync(string email, string token)
        {
            throw new System.NotImplementedException();
        }

        public void InitiateLoginAsync(string email, string token, object userState)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The signed-in user's token for the account: one made of the account id.
        /// </summary>
        public void GetAuthenticatedUserAuthTokenAsync(long accountId, object userState)
        {
            // Without a handler the call returns quietly and builds no token, unlike the throwing
            // members.
            if (GetAuthenticatedUserAuthTokenCompleted != null)
            {
                // Account 7 gives the token "mock-token-7"; the same id always yields the same
                // token, and a negative id keeps its minus sign.
                var token = new UserAuthTokenResponse { AccountId = accountId, UserAuthToken = "mock-token-" + accountId };
                // The token is the sole result element, with a null error, not cancelled, and the
                // caller's user state passed back.
                GetAuthenticatedUserAuthTokenCompleted(this, new GetAuthenticatedUserAuthTokenCompletedEventArgs(new object[] { token }, null, false, userState));
            }
        }

        public void LoginUserAsync(string email, string password, string customCredential, bool isPresistent, object userState)
        {
            throw new System.NotImplementedException();
        }

        public void LogoutUserAsync()
        {
            throw new System.NotImplementedException();
        }

        public void LogoutUserAsync(object userState)
        {
            throw new System.NotImplementedException();
        }
        #endregion

        #region ISecurityDirectorClient Members
        /// <summary>
        /// Declared but never raised here, since both impersonation overloads throw.
        /// </summary>
        public event System.EventHandler<AsyncCompletedEventArgs> ImpersonateCompleted;

        public void ImpersonateAsync(string token)
        {
            throw new System.NotImplementedException();
        }

        public void ImpersonateAsync(string token, object userState)
        {
            throw new System.NotImplementedException();
        }
        #endregion

        #region ISecurityDirectorClient Members


        /// <summary>
        /// Credentials are not checked; asking for a user token by email and password always
        /// throws.
        /// </summary>
        public void GetUserAuthTokenAsync(string email, string password)
        {
            throw new System.NotImplementedException();
        }

        public void GetUserAuthTokenAsync(string email, string password, object userState)
        {
            throw new System.NotImplementedException();
        }

        #endregion

        #region ISecurityDirectorClient Members
        /// <summary>
        /// Never raised here; both household authorization overloads throw, as do the password
        /// reset mail overloads that follow.
        /// </summary>
        public event System.EventHandler<AuthorizeOnHouseholdCompletedEventArgs> AuthorizeOnHouseholdCompleted;

        public void AuthorizeOnHouseholdAsync(HouseholdRequest householdRequest)
        {
            throw new System.NotImplementedException();
        }

        public void AuthorizeOnHouseholdAsync(HouseholdRequest householdRequest, object userState)
        {
            throw new System.NotImplementedException();
        }

        public void SendPasswordResetMailAsync(string destination, string documentUri, string assetsUriBase, string resetPageUri)
        {
            throw new System.NotImplementedException();
        }

        public void SendPasswordResetMailAsync(string destination, string documentUri, string assetsUriBase, string resetPageUri, object userState)
        {
            throw new System.NotImplementedException();
        }
        #endregion
    }
}
