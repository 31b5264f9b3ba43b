/*
 * In-memory account manager client: each Async method reads or writes the injected MockDataModel
 * and raises its Completed event synchronously before returning, with any result packed in a
 * one-element object array. Short overloads pass a null userState. Password state is kept in
 * MockDataModel dictionaries keyed by email, so a question or answer set through
 * UpdatePasswordQuestionAndAnswerAsync is what GetPasswordQuestionAsync and
 * UpdatePasswordByPasswordAnswerAsync later read. Events raised without a null check need a
 * subscriber before the call is made.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Ninject.Core;

#endregion

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    [Singleton]
    public partial class MockAccountManagerClient : IAccountManagerClient
    {
        #region Dependencies

        /// <summary>
        /// Shared mock state that the methods read or write; Ninject fills this field after
        /// construction, and because the class is marked Singleton one client, and so one field
        /// value, serves every resolution from a kernel.
        /// </summary>
        [Inject]
        public MockDataModel MockDataModel;

        #endregion

        #region Ping

        /// <summary>
        /// These two events start with an empty handler, so they are never null and can be raised
        /// when nothing has subscribed.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> DeleteAccountCompleted = (a, d) => { };
        public event EventHandler<AsyncCompletedEventArgs> UpdateAccountPropertiesCompleted = (a, d) => { };

        public event EventHandler<PingCompletedEventArgs> PingCompleted;

        public void PingAsync()
        {
            PingAsync(null);
        }

        public void PingAsync(object userState)
        {
            // Completes at once with the current local time as the result; PingCompleted has no
            // initial handler, so a subscriber must exist before calling.
            PingCompleted(this, new PingCompletedEventArgs(new object[] {DateTime.Now}, null, false, userState));
        }

        #endregion

        #region UpdatePasswordQuestionAndAnswer

        public event EventHandler<UpdatePasswordQuestionAndAnswerCompletedEventArgs> UpdatePasswordQuestionAndAnswerCompleted;

        public void UpdatePasswordQuestionAndAnswerAsync(string password, string newPasswordQuestion,
                                                         string newPasswordAnswer)
        {
            UpdatePasswordQuestionAndAnswerAsync(password, newPasswordQuestion, newPasswordAnswer, null);
        }

        /// <summary>
        /// Keeps the signed-in user's new question and answer when the password is the user's.
        /// </summary>
        public void UpdatePasswordQuestionAndAnswerAsync(string password, string newPasswordQuestion,
                                                         string newPasswordAnswer, object userState)
        {
            string email = MockDataModel.LoggedInUserName;
            // Succeeds only when someone is signed in and the password matches that user; with no
            // signed-in user the dictionaries are left untouched and false is reported.
            bool result = email != null && MockDataModel.IsPasswordOf(email, password);
            if (result)
            {
                // Stored under the signed-in email, replacing any earlier pair, so
                // GetPasswordQuestionAsync and UpdatePasswordByPasswordAnswerAsync see the new
                // values.
                MockDataModel.PasswordQuestions[email] = newPasswordQuestion;
                MockDataModel.PasswordAnswers[email] = newPasswordAnswer;
            }
            UpdatePasswordQuestionAndAnswerCompleted(this,
                                                     new UpdatePasswordQuestionAndAnswerCompletedEventArgs(
                                                         new object[] {result}, null, false, userState));
        }

        #endregion

        #region SecureRenameUser

        public event EventHandler<SecureRenameUserCompletedEventArgs> SecureRenameUserCompleted;

        #endregion

        #region StartSetupSession

        public event EventHandler<StartSetupSessionCompletedEventArgs> StartSetupSessionCompleted;

        public void StartSetupSessionAsync(string accountId, string client, string type)
        {
            // Forwards with a null userState to the four-argument overload.
            StartSetupSessionAsync(accountId, client, type, null);
        }

        #endregion

        #region GetMyAccount

        public event EventHandler<GetMyAccountCompletedEventArgs> GetMyAccountCompleted;

        public void GetMyAccountAsync()
        {
            GetMyAccountAsync(null);
        }

        public void GetMyAccountAsync(object userState)
        {
            // Takes the first account whose email equals the signed-in user name; with no one
            // signed in, or no match, account stays null.
            var account = MockDataModel.Accounts.Cast<Account>()
                .Where(a => a.Properties.Email.Equals(MockDataModel.LoggedInUserName)).ToList().
                FirstOrDefault();
            if (null == account)
            {
                // Fallback to the first account in the model, so Accounts must hold at least one
                // entry. Its Remotes are replaced on every fallback call with a fresh collection
                // holding one sample remote (id 123, skin 78) and its single surface, so earlier
                // changes to that account's remotes are discarded.
                account = MockDataModel.Accounts[0];
                account.Remotes = new System.Collections.ObjectModel.ObservableCollection<Remote>();
                account.Remotes.Add(new Remote
                                        {
                                            Id = new RemoteId {Value = 123L},
                                            SkinId = 78,
                                            SerialNumber = "1234",
                                            FirstSyncDate = "12/12/2008",
                                            LastSyncDate = "12/12/2008",
                                            IsActiveRemote = true,
                                            OriginalProductIdentifier = "78",
                                            // the remote's one surface, whose buttons are mapped
                                            Surfaces = new System.Collections.ObjectModel.ObservableCollection<Surface> { new Surface { Id = new SurfaceId { Value = 123L }, RemoteId = 123L, SkinId = 78 } }
                                        });
            }
            // GetMyAccountCompleted has no initial handler; subscribe before calling.
            GetMyAccountCompleted(this,
                                  new GetMyAccountCompletedEventArgs(
                                      new object[] {account}, null, false,
                                      userState));
        }

        #endregion

        #region UpdateMyAccountProperties

        /// <summary>
        /// Unlike UpdateAccountPropertiesCompleted, this event has no initial empty handler, so
        /// raising it needs a subscriber.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> UpdateMyAccountPropertiesCompleted;

        public void UpdateMyAccountPropertiesAsync(AccountProperties accountProperties)
        {
            UpdateMyAccountPropertiesAsync(accountProperties, null);
        }

        public void UpdateMyAccountPropertiesAsync(AccountProperties accountProperties, object userState)
        {
            // Reports success without reading accountProperties, so the model is not changed.
            UpdateMyAccountPropertiesCompleted(this,
                                               new AsyncCompletedEventArgs(null,
                                                                           false, userState));
        }

        public void UpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties)
        {
            // Raises the event directly instead of forwarding, with a null userState; neither the
            // id nor the properties are read.
            UpdateAccountPropertiesCompleted(this,
                                             new AsyncCompletedEventArgs(null, false, null));
        }

        public void UpdateAccountPropertiesAsync(AccountId accountId, AccountProperties accountProperties,
                                                 object userState)
        {
            UpdateAccountPropertiesCompleted(this,
                                             new AsyncCompletedEventArgs(null, false, userState));
        }

        #endregion

        #region GetPasswordQuestion

        public event EventHandler<GetPasswordQuestionCompletedEventArgs> GetPasswordQuestionCompleted;

        public void GetPasswordQuestionAsync(string email)
        {
            GetPasswordQuestionAsync(email, null);
        }

        /// <summary>
        /// Answers the key of the account's security question (SecurityQuestions), the default
        /// one where its user set none.
        /// </summary>
        public void GetPasswordQuestionAsync(string email, object userState)
        {
            string question;
            // The null check runs first, so a null email never reaches TryGetValue; it and any
            // email with no stored question both get DefaultPasswordQuestion. For example, an
            // address whose user never set a question gets the default, while one updated through
            // UpdatePasswordQuestionAndAnswerAsync gets its stored key.
            if (email == null || !MockDataModel.PasswordQuestions.TryGetValue(email, out question))
            {
                question = MockDataModel.DefaultPasswordQuestion;
            }
            GetPasswordQuestionCompleted(this,
                                         new GetPasswordQuestionCompletedEventArgs(
                                             new object[]
                                                 {new GetPasswordQuestionResult {PasswordQuestion = question}
                                                 },null, false, userState)
                );
        }

        #endregion

        #region UpdatePasswordByPasswordAnswer

        public event EventHandler<UpdatePasswordByPasswordAnswerCompletedEventArgs> UpdatePasswordByPasswordAnswerCompleted;

        public void UpdatePasswordByPasswordAnswerAsync(string email, string password, string passwordAnswer)
        {
            UpdatePasswordByPasswordAnswerAsync(email, password, passwordAnswer, null);
        }

        /// <summary>
        /// Keeps the new password when the answer is the account's (any answer where none was set),
        /// so the next sign-in takes it. The null check makes the call a no-op when nobody is
        /// subscribed.
        /// </summary>
        public void UpdatePasswordByPasswordAnswerAsync(string email, string password, string passwordAnswer,
                                                        object userState)
        {
            string answer;
            // Example: with stored answer "blue", passing "blue" stores the new password and
            // reports true, while passing "red" reports false and leaves Passwords unchanged; a
            // null email always reports false.
            bool result = email != null && (!MockDataModel.PasswordAnswers.TryGetValue(email, out answer) || answer == passwordAnswer);
            if (result)
            {
                // Adds or replaces the entry for this email.
                MockDataModel.Passwords[email] = password;
            }
            if (null != UpdatePasswordByPasswordAnswerCompleted)
                UpdatePasswordByPasswordAnswerCompleted(this,
                                                        new UpdatePasswordByPasswordAnswerCompletedEventArgs(
                                                            new object[] {result}, null,
                                                            false, userState)
                    );
        }

        #endregion

        #region UpdatePasswordByOldPassword

        public event EventHandler<UpdatePasswordByOldPasswordCompletedEventArgs> UpdatePasswordByOldPasswordCompleted;

        public void UpdatePasswordByOldPasswordAsync(string email, string oldPassword, string newPassword,
                                                     SocialIdentity socialIdentity)
        {
            UpdatePasswordByOldPasswordAsync(email, oldPassword, newPassword, socialIdentity, null);
        }

        public void UpdatePasswordByOldPasswordAsync(string email, string oldPassword, string newPassword,
                                                     SocialIdentity socialIdentity, object userState)
        {
            // Reports true without checking oldPassword or storing newPassword, so Passwords keeps
            // its existing entry.
            if (null != UpdatePasswordByOldPasswordCompleted)
                UpdatePasswordByOldPasswordCompleted(this,
                                                     new UpdatePasswordByOldPasswordCompletedEventArgs(
                                                         new object[] {true}, null,
                                                         false, userState)
                    );
        }

        #endregion

        #region Impersonate

        public event EventHandler<AsyncCompletedEventArgs> ImpersonateCompleted;

        public void ImpersonateAsync(string token)
        {
            ImpersonateAsync(token, null);
        }

        public void ImpersonateAsync(string token, object userState)
        {
            // The token is not read; the call completes with no error, and ImpersonateCompleted
            // must have a subscriber first.
            ImpersonateCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
        }

        #endregion

        #region SetupRating

        public event EventHandler<AsyncCompletedEventArgs> AddSetupRatingCompleted;

        public void AddSetupRatingAsync(byte rating, string comment, SetupRatingCommentCategoryType commentCategory)
        {
            AddSetupRatingAsync(rating, comment, commentCategory, null);
        }

        public void AddSetupRatingAsync(byte rating, string comment, SetupRatingCommentCategoryType commentCategory, object userState)
        {
            // Only the event is raised; rating, comment and category are discarded.
            if (null != AddSetupRatingCompleted)
                AddSetupRatingCompleted(this, new AsyncCompletedEventArgs(null, false, userState));
        }

        #endregion

        #region Household related methods

        /// <summary>
        /// None of the methods above raise these household and handshake events.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> CreateNewAccountInHouseholdCompleted;

        public event EventHandler<GetMyHouseholdCompletedEventArgs> GetMyHouseholdCompleted;

        public event EventHandler<GetRemoteContextCompletedEventArgs> GetRemoteContextCompleted;

        public event EventHandler<RemoveAccountFromHouseholdCompletedEventArgs>
            RemoveAccountFromHouseholdCompleted;

        public event EventHandler<UpdateMyHouseholdCompletedEventArgs> UpdateMyHouseholdCompleted;

        public event EventHandler<AsyncCompletedEventArgs> SecureUpdateAccountPropertiesCompleted;

        public event EventHandler<SecureControllerHandshakeCompletedEventArgs>
            SecureControllerHandshakeCompleted;

        public event EventHandler<GetHouseholdCompletedEventArgs> GetHouseholdCompleted;

        #endregion
    }
}
