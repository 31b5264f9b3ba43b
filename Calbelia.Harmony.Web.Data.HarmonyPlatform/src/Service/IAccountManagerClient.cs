/*
 * Describes the account manager client as pairs of a void XxxAsync method that starts a service
 * call and an XxxCompleted event that delivers its outcome, in the event-based asynchronous
 * pattern. Because the start methods return nothing, a caller must subscribe to the matching event
 * before calling, or it has no way to get the result. Overloads that take userState let a caller
 * tell concurrent calls of the same operation apart, because handlers can read that object from
 * the UserState of the event arguments.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Removes the generation dependency on the SDK
    /// </summary>
    public interface IAccountManagerClient
    {
        event EventHandler<PingCompletedEventArgs> PingCompleted;
        event EventHandler<UpdatePasswordQuestionAndAnswerCompletedEventArgs> UpdatePasswordQuestionAndAnswerCompleted;
        event EventHandler<GetMyAccountCompletedEventArgs> GetMyAccountCompleted;
        /// <summary>
        /// Completions typed as plain AsyncCompletedEventArgs, here and for the other update,
        /// secure-update and rating events, return no data, so a handler can only check Error and
        /// Cancelled to learn how the call ended.
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> UpdateMyAccountPropertiesCompleted;
        event EventHandler<AsyncCompletedEventArgs> UpdateAccountPropertiesCompleted;
        event EventHandler<GetPasswordQuestionCompletedEventArgs> GetPasswordQuestionCompleted;
        event EventHandler<UpdatePasswordByPasswordAnswerCompletedEventArgs> UpdatePasswordByPasswordAnswerCompleted;
        event EventHandler<UpdatePasswordByOldPasswordCompletedEventArgs> UpdatePasswordByOldPasswordCompleted;
        event EventHandler<AsyncCompletedEventArgs> AddSetupRatingCompleted;
        event EventHandler<StartSetupSessionCompletedEventArgs> StartSetupSessionCompleted;
        event EventHandler<CreateNewAccountInMyHouseholdCompletedEventArgs> CreateNewAccountInMyHouseholdCompleted;
        event EventHandler<GetMyHouseholdCompletedEventArgs> GetMyHouseholdCompleted;
        event EventHandler<GetRemoteContextCompletedEventArgs> GetRemoteContextCompleted;
        event EventHandler<UpdateMyHouseholdCompletedEventArgs> UpdateMyHouseholdCompleted;
        event EventHandler<RemoveAccountFromHouseholdCompletedEventArgs> RemoveAccountFromHouseholdCompleted;
        event EventHandler<AsyncCompletedEventArgs> SecureUpdateAccountPropertiesCompleted;
        event EventHandler<SecureRenameUserCompletedEventArgs> SecureRenameUserCompleted;
        event EventHandler<SecureControllerHandshakeCompletedEventArgs> SecureControllerHandshakeCompleted;
        event EventHandler<GetHouseholdCompletedEventArgs> GetHouseholdCompleted;

        /// <summary>
        /// Overloads without userState leave handlers nothing to match on, so two overlapping calls
        /// of the same operation cannot be told apart by UserState.
        /// </summary>
        void PingAsync();
        void PingAsync(object userState);
        void UpdatePasswordQuestionAndAnswerAsync(string password, string newPasswordQuestion, string newPasswordAnswer);
        void UpdatePasswordQuestionAndAnswerAsync(string password, string newPasswordQuestion, string newPasswordAnswer, object userState);
        void GetMyAccountAsync();
        /// <summary>
        /// GetMyHouseholdAsync, like the account-creation, remote-context, household-removal and
        /// household-update calls below, comes only with a state argument, so callers with nothing
        /// to correlate pass null explicitly.
        /// </summary>
        void GetMyHouseholdAsync(object userState);
        void GetMyAccountAsync(object userState);
        void UpdateMyAccountPropertiesAsync(AccountProperties accountProperties);
        void UpdateMyAccountPropertiesAsync(AccountProperties accountProperties, object userState);
        void UpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties);
        void UpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties, object userState);
        /// <summary>
        /// The secure variant takes the same AccountId and AccountProperties as
        /// UpdateAccountPropertiesAsync plus a challenge byte array, and reports through
        /// SecureUpdateAccountPropertiesCompleted rather than UpdateAccountPropertiesCompleted.
        /// </summary>
        void SecureUpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties, byte[] challenge);
        void SecureUpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties, byte[] challenge, object userState);
        void SecureRenameUserAsync(long accountId, CreateAccountRequest accountDetails, byte[] challenge, SocialIdentity socialIdentity);
        void SecureRenameUserAsync(long accountId, CreateAccountRequest accountDetails, byte[] challenge, SocialIdentity socialIdentity, object userState);
        void GetPasswordQuestionAsync(string email);
        void GetPasswordQuestionAsync(string email, object userState);
        void UpdatePasswordByPasswordAnswerAsync(string email, string password, string passwordAnswer);
        void UpdatePasswordByPasswordAnswerAsync(string email, string password, string passwordAnswer, object userState);
        void UpdatePasswordByOldPasswordAsync(string email, string oldPassword, string newPassword, SocialIdentity socialIdentity);
        void UpdatePasswordByOldPasswordAsync(string email, string oldPassword, string newPassword, SocialIdentity socialIdentity, object userState);
        /// <summary>
        /// rating is a byte, so only values from 0 to 255 can be passed, and wider integers need a
        /// cast by the caller.
        /// </summary>
        void AddSetupRatingAsync(byte rating, string comment, SetupRatingCommentCategoryType commentCategory);
        void AddSetupRatingAsync(byte rating, string comment, SetupRatingCommentCategoryType commentCategory, object userState);
        /// <summary>
        /// Unlike the AccountId-typed calls above, this one takes the account id, client and type
        /// as plain strings.
        /// </summary>
        void StartSetupSessionAsync(string accountId, string client, string type);
        void StartSetupSessionAsync(string accountId, string client, string type, object userState);
        void CreateNewAccountInMyHouseholdAsync(object userState);        
        void GetRemoteContextAsync(string remoteId, object userState);
        void RemoveAccountFromHouseholdAsync(AccountId accountId, object userState);
        void UpdateMyHouseholdAsync(Household household, object useState);
        void SecureControllerHandshakeAsync(long nonce);
        void SecureControllerHandshakeAsync(long nonce, object userState);
        /// <summary>
        /// GetHouseholdAsync names the account through an AccountHouseholdRequest, whereas
        /// GetMyHouseholdAsync takes no account argument, so the household it returns depends on
        /// state held outside its parameters.
        /// </summary>
        void GetHouseholdAsync(AccountHouseholdRequest accountHouseholdRequest);
        void GetHouseholdAsync(AccountHouseholdRequest accountHouseholdRequest, object userState);
    }
}
