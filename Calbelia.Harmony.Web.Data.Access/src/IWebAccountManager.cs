using System;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.AccountManager;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Contract for account, password, household and setup-session calls. The methods named Secure
    /// take a byte[] challenge, which the SecureControllerHandshakeAsync callback supplies, so the
    /// handshake has to finish first.
    /// </summary>
    public interface IWebAccountManager
    {
		/// <summary>
        /// This method is for  testing if the client is talking to an actual Harmony Account webservice.
		/// </summary>
		/// <param name="callback">
		/// Response message will be returned in the callback delegate.
		/// </param>
        /// <param name="userState">The userstate object can be retrieved from the callback method.</param>
        void PingAsync(Action<ResponseData> callback, object userState);

        /// <summary>
        ///  Update the Password question and answer asynchronously.
        /// </summary>       
        /// <param name="password">User's Password</param>
        /// <param name="newPasswordQuestion">User's new Password Question</param>
        /// <param name="newPasswordAnswer">User's new Password Answer</param> 
        /// <param name="callback">
        /// Response message will be returned in the callback.
        /// </param> 
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        void UpdatePasswordQuestionAndAnswerAsync(string password, string newPasswordQuestion, string newPasswordAnswer, Action<bool, ResponseData> callback, object userState);

        /// <summary>
        ///  Updates User Password based on Password Question and Password Answer
        /// </summary>       
        /// <param name="email">User's email address used for login</param>
        /// <param name="password">User's Password</param>
        /// <param name="passwordAnswer">Password Answer</param> 
        /// <param name="callback">
        /// Response message will be returned in the callback.
        /// </param> 
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        void UpdatePasswordByPasswordAnswerAsync(string email, string password, string passwordAnswer, Action<bool, ResponseData> callback, object userState);

       /// <summary>
        /// Gets the profile information for the user, such as account Id, email address is based 
        /// on the cookie.
        /// </summary>
		/// <param name="callback">
		/// Response message will be returned in the callback.
		/// </param>
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        void GetMyAccountAsync(Action<Account, ResponseData> callback, object userState);

        /// <summary>
        /// Change the account property object: email, password, password question and password answer
        /// <param name="accountProperties">Contains properties for AccountId and EmailAddress.
        /// </param>
        /// <param name="callback">
        /// Receives a response which is empty if successful.
        /// </param>
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        /// </summary>
        void UpdateMyAccountPropertiesAsync(AccountProperties accountProperties, Action<ResponseData> callback, object userState);

        /// <summary>
        /// Change the account property object: email, password, password question and password answer
        /// <param name="accountId">Harmony account identifier is passed.</param>
        /// <param name="accountProperties">Contains password properties: password and password answer.
        /// </param>
        /// <param name="callback">
        /// Receives a response which is empty if successful.
        /// </param>
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        /// </summary>
        void UpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties, Action<ResponseData> callback, object userState);

        /// <summary>
        /// Secure Change the account property object of passed in accountID: email, password, password question and password answer
        /// <param name="accountId">Harmony account identifier is passed.</param>
        /// <param name="accountProperties">Contains properties for AccountId and EmailAddress.
        /// </param>
        /// <param name="challenge">
        /// Returns nonce challenge which is used for password hash.
        /// </param>
        /// <param name="callback">
        /// Receives a response which is empty if successful.
        /// </param>
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        /// </summary>
        void SecureUpdateAccountPropertiesAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountId accountId, AccountProperties accountProperties, byte[] challenge, Action<ResponseData> callback, object userState);

        /// <summary>
        /// Gets the password question of the account registered with the given email.
        /// <param name="email">Email id for login</param>
        /// <param name="callback">
        /// Receives the password question result and the response data.
        /// </param>
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        /// </summary>
        void GetPasswordQuestionAsync(string email, Action<GetPasswordQuestionResult, ResponseData> callback, object userState);

        /// <summary>
        /// Update password asynchronously.
        /// <param name="email">Email Address associated to the Recover Password request.</param>
        /// <param name="oldPassword">Old Password</param>
        /// <param name="newPassword">New Password</param>
        /// <param name="socialIdentity">Social Identity</param>
        /// <param name="callback">
        /// Gives us the status of the Authentication request. Returns a boolean value, true = success, false = fail.
        /// </param>
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        /// </summary>
        void UpdatePasswordByOldPasswordAsync(string email, string oldPassword, string newPassword, HarmonyPlatform.AccountManager.SocialIdentity socialIdentity, Action<bool, ResponseData> callback, object userState);

        /// <summary>
        /// Add a setup rating asynchronously.
        /// <param name="rating">Rate</param>
        /// <param name="comment">Comment</param>
        /// <param name="commentCategory">commentCategory</param>
        /// <param name="callback">
        /// Response message will be returned in the callback.
        /// </param> 
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        /// </summary>
        void AddSetupRatingAsync(byte rating, string comment, SetupRatingCommentCategoryType commentCategory, Action<ResponseData> callback, object userState);
        /// <summary>
        /// Start a setup session asynchronously.
        /// <param name="accountId">Account Id.</param>
        /// <param name="clientId">clientId.</param>
        /// <param name="type">type.</param>
        /// <param name="callback">
        /// Response message will be returned in the callback.
        /// </param> 
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        /// </summary>
        void StartSetupSessionAsync(string accountId, string clientId, string type, Action<ResponseData> callback, Object userState);

        /// <summary>
        /// Creates a new account in the user's household.
        /// </summary>
        void CreateNewAccountInMyHouseholdAsync(Action<Account, ResponseData> callback, object userState);

        /// <summary>
        /// This method is used to remove a account with given accountId from the user's household
        /// </summary>
        /// <param name="accountId">AccountId of the account to be deleted</param>
        /// <param name="callback">Use to pass back results</param>
        /// <param name="userState">An opqaue state to the method, which will be passed back in the callback unmodified</param>
        void RemoveAccountFromHousehold(AccountId accountId, Action<bool, ResponseData> callback, object userState);

        /// <summary>
        /// This method is used to get the remote context
        /// </summary>
        /// <param name="remoteId">Id of the remote</param>
        /// <param name="callback">Use to pass back the remote context</param>
        /// <param name="userState">An opqaue state to the method, which will be passed back in the callback unmodified</param>
        void GetRemoteContextAsync(string remoteId, Action<RemoteContext, ResponseData> callback, object userState); 
         
        /// <summary>
        /// This method is for getting my household.If account is null this method will return
        /// null. To get the household list to work the password question must have already been set.
        /// </summary>
		/// <param name="callback">
		/// Response message will be returned in the callback.
		/// </param>
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        void GetMyHousehold(Action<Web.DeviceManager.Household, ResponseData> callback, object userState);

        /// <summary>
        /// This will update my accounts in my household. If not current account is set it will set a new account. This will also
        /// include any removing of accounts.
        /// </summary>
		/// <param name="household">
		/// Account list to be passed in to be updated.
        /// </param>
		/// <param name="callback">
		/// Response message will be returned in the callback.
        /// </param>
        /// <param name="userState">An object that will be passed back as the UserState in the callback.</param>
        void UpdateMyHouseholdAsync(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Household household, Action<bool, ResponseData> callback, object userState);

        /// <summary>
        /// Gets a secure Nonce/Challenge from the server.
        /// </summary>
        void SecureControllerHandshakeAsync(long nonce, Action<byte[], ResponseData> callback, object userState);

        /// <summary>
        /// Gets the household for the given request.
        /// </summary>
        void GetHouseHoldAsync(AccountHouseholdRequest accountHouseholdRequest, Action<Web.DeviceManager.Household, ResponseData> callback, object userState);

        /// <summary>
        /// Rename a user asynchronously.
        /// </summary>
        /// <param name="accountId">The account Id of the account to be renamed.</param>
        /// <param name="accountDetails">Account Details</param>
        /// <param name="challenge">A challenge from the server.</param>
        /// <param name="socialIdentity">Social Identity</param>
        /// <param name="callback">Returns data.</param>
        void SecureRenameUserAsync(long accountId, HarmonyPlatform.AccountManager.CreateAccountRequest accountDetails, byte[] challenge, HarmonyPlatform.AccountManager.SocialIdentity socialIdentity, Action<int, ResponseData> callback, object userState);
    }
}
