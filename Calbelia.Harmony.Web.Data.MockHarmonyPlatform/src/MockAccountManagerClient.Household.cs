/*
 * Answers household, setup-session, remote-context and secure account calls from MockDataModel.
 * Most calls ignore their arguments and report a fixed or new empty result, while four use the
 * model: CreateNewAccountInMyHouseholdAsync and GetRemoteContextAsync read its accounts, and
 * UpdateMyHouseholdAsync and SecureUpdateAccountPropertiesAsync write to it. Each result reaches
 * its event as a one-element object array, with no error, not cancelled, and with the caller's
 * userState; overloads without userState pass null.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// The household, setup-session and secure calls of the mock account manager. Like the rest of
    /// the class they complete synchronously, before the call returns, and only when someone has
    /// subscribed to the completion event.
    /// </summary>
    public partial class MockAccountManagerClient
    {
        /// <summary>
        /// Raised only by CreateNewAccountInMyHouseholdAsync, carrying the account that method
        /// picks.
        /// </summary>
        public event EventHandler<CreateNewAccountInMyHouseholdCompletedEventArgs> CreateNewAccountInMyHouseholdCompleted;

        /// <summary>
        /// accountId, client and type are ignored, so every setup session is reported as started
        /// with the result true.
        /// </summary>
        public void StartSetupSessionAsync(string accountId, string client, string type, object userState)
        {
            if (StartSetupSessionCompleted != null)
            {
                StartSetupSessionCompleted(this, new StartSetupSessionCompletedEventArgs(new object[] { true }, null, false, userState));
            }
        }

        public void SecureRenameUserAsync(long accountId, CreateAccountRequest accountDetails, byte[] challenge, SocialIdentity socialIdentity)
        {
            // Passes a null userState to the full overload.
            SecureRenameUserAsync(accountId, accountDetails, challenge, socialIdentity, null);
        }

        public void SecureRenameUserAsync(long accountId, CreateAccountRequest accountDetails, byte[] challenge, SocialIdentity socialIdentity, object userState)
        {
            if (SecureRenameUserCompleted != null)
            {
                // The rename is never applied to the model; the result is always 0, whatever the
                // account or challenge.
                SecureRenameUserCompleted(this, new SecureRenameUserCompletedEventArgs(new object[] { 0 }, null, false, userState));
            }
        }

        /// <summary>
        /// The new account is the model's account of the signed-in user, as GetMyAccountAsync
        /// finds it.
        /// </summary>
        public void CreateNewAccountInMyHouseholdAsync(object userState)
        {
            if (CreateNewAccountInMyHouseholdCompleted != null)
            {
                // Email is compared with object.Equals, so a null Email or user name does not
                // throw. With no match, the model's first account is used. Properties written by
                // SecureUpdateAccountPropertiesAsync, including Email, change which account
                // matches here.
                var account = MockDataModel.Accounts.FirstOrDefault(a => a.Properties != null && Equals(a.Properties.Email, MockDataModel.LoggedInUserName))
                              ?? MockDataModel.Accounts[0];
                CreateNewAccountInMyHouseholdCompleted(this, new CreateNewAccountInMyHouseholdCompletedEventArgs(new object[] { account }, null, false, userState));
            }
        }

        public void GetMyHouseholdAsync(object userState)
        {
            if (GetMyHouseholdCompleted != null)
            {
                // Each call reports a new, empty Household, so the default language kept by
                // UpdateMyHouseholdAsync is not read back here.
                GetMyHouseholdCompleted(this, new GetMyHouseholdCompletedEventArgs(new object[] { new Household() }, null, false, userState));
            }
        }

        public void GetHouseholdAsync(AccountHouseholdRequest accountHouseholdRequest)
        {
            GetHouseholdAsync(accountHouseholdRequest, null);
        }

        public void GetHouseholdAsync(AccountHouseholdRequest accountHouseholdRequest, object userState)
        {
            if (GetHouseholdCompleted != null)
            {
                // The request is ignored, and the result is the same empty household that
                // GetMyHouseholdAsync gives.
                GetHouseholdCompleted(this, new GetHouseholdCompletedEventArgs(new object[] { new Household() }, null, false, userState));
            }
        }

        /// <summary>
        /// The context of the remote's account: its household's user profile on the content service, and the latest
        /// licence agreement accepted (the mock's accounts have accepted it).
        /// </summary>
        public void GetRemoteContextAsync(string remoteId, object userState)
        {
            if (GetRemoteContextCompleted != null)
            {
                // Remote ids are compared as strings, so a remote whose id value is 7 matches only
                // remoteId "7". Remotes without an id are skipped, and the first account with a
                // matching remote wins.
                var account = MockDataModel.Accounts.FirstOrDefault(a => a.Remotes != null && a.Remotes.Any(r => r.Id != null && Convert.ToString(r.Id.Value) == remoteId));
                // Set before the lookup result is checked, so it is true even when no account owns
                // the remote.
                var context = new RemoteContext { LatestSLAAccepted = true };
                // With no owning account, the context goes out with no user profile URI.
                if (account != null && account.Id != null)
                {
                    // UserProfileUri builds the same kind of key under which the model's
                    // UserProfiles are stored, such as the HEOS account's.
                    context.HouseholdUserProfileUri = MockDataModel.UserProfileUri(Convert.ToInt64(account.Id.Value));
                }
                GetRemoteContextCompleted(this, new GetRemoteContextCompletedEventArgs(new object[] { context }, null, false, userState));
            }
        }

        public void RemoveAccountFromHouseholdAsync(AccountId accountId, object userState)
        {
            if (RemoveAccountFromHouseholdCompleted != null)
            {
                // The account stays in the model; only an empty result is reported.
                RemoveAccountFromHouseholdCompleted(this, new RemoveAccountFromHouseholdCompletedEventArgs(new object[] { new RemoveAccountFromHouseholdResult() }, null, false, userState));
            }
        }

        /// <summary>
        /// Keeps the household's default language.
        /// </summary>
        public void UpdateMyHouseholdAsync(Household household, object useState)
        {
            // Stored before the subscriber check, so the language is kept even when nobody listens
            // for completion.
            MockDataModel.HouseholdDefaultLanguage = household.DefaultLanguage;
            if (UpdateMyHouseholdCompleted != null)
            {
                UpdateMyHouseholdCompleted(this, new UpdateMyHouseholdCompletedEventArgs(new object[] { true }, null, false, useState));
            }
        }

        public void SecureUpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties, byte[] challenge)
        {
            SecureUpdateAccountPropertiesAsync(accountId, accountProperties, challenge, null);
        }

        /// <summary>
        /// The new properties replace those of the model's account with that id.
        /// </summary>
        public void SecureUpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties, byte[] challenge, object userState)
        {
            // Both ids must be non-null, and their values are compared with object.Equals.
            var account = MockDataModel.Accounts.FirstOrDefault(a => a.Id != null && accountId != null && Equals(a.Id.Value, accountId.Value));
            if (account != null)
            {
                // The whole properties object is replaced, so fields the caller left unset are not
                // merged from the old ones. An unknown id changes nothing, yet completion is still
                // reported below.
                account.Properties = accountProperties;
            }
            if (SecureUpdateAccountPropertiesCompleted != null)
            {
                // No result value, only the plain completion arguments.
                SecureUpdateAccountPropertiesCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
            }
        }

        public void SecureControllerHandshakeAsync(long nonce)
        {
            SecureControllerHandshakeAsync(nonce, null);
        }

        public void SecureControllerHandshakeAsync(long nonce, object userState)
        {
            if (SecureControllerHandshakeCompleted != null)
            {
                // The nonce is ignored, and an empty HandshakeResponse is returned.
                SecureControllerHandshakeCompleted(this, new SecureControllerHandshakeCompletedEventArgs(new object[] { new HandshakeResponse() }, null, false, userState));
            }
        }
    }
}
