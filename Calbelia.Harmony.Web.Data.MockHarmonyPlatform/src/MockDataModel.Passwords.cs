using System.Collections.Generic;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    public partial class MockDataModel
    {
        /// <summary>
        /// The security question (a SecurityQuestions key) of an account whose user set none.
        /// </summary>
        public const string DefaultPasswordQuestion = "QuestionFirstPet";

        /// <summary>
        /// The passwords, security questions and answers that the account manager was asked to set,
        /// by e-mail. An account with none set signs in with any password but an empty one and takes any answer.
        /// </summary>
        public readonly Dictionary<string, string> Passwords = new Dictionary<string, string>();
        public readonly Dictionary<string, string> PasswordQuestions = new Dictionary<string, string>();
        public readonly Dictionary<string, string> PasswordAnswers = new Dictionary<string, string>();

        /// <summary>
        /// Whether the password is the account's, where one was set; an empty one is no account's (a sign-in with
        /// no e-mail is not asked about its password).
        /// </summary>
        public bool IsPasswordOf(string email, string password)
        {
            string kept;
            return string.IsNullOrEmpty(email) || !string.IsNullOrEmpty(password) && (!Passwords.TryGetValue(email, out kept) || kept == password);
        }
    }
}
