using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using Uad = Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// The activities as the user account director answers them; the accounts created through the web site.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>
        /// The activities with their start and end steps as lists, empty where they have none, as the platform
        /// answers them (the activity manager's activities carry no steps).
        /// </summary>
        private static ObservableCollection<Uad.Activity> WithSteps(ObservableCollection<Uad.Activity> activities)
        {
            foreach (Uad.Activity activity in activities)
            {
                activity.EnterActions = activity.EnterActions ?? new ObservableCollection<Uad.AbstractActivityAction>();
                activity.LeaveActions = activity.LeaveActions ?? new ObservableCollection<Uad.AbstractActivityAction>();
            }
            return activities;
        }

        /// <summary>The first of the ids of the accounts created through the web site (620 to 629).</summary>
        public const long FirstCreatedAccountId = 620;

        /// <summary>
        /// An account created as the platform creates one for the web site's create account: its owner, e-mail,
        /// country and password, no remote and no devices yet; its id, or 0 when the e-mail has an account already.
        /// </summary>
        public long CreateAccount(string firstName, string lastName, string email, string password, bool contactMe, string countryCode)
        {
            if (Accounts.Any(a => a.Properties != null && string.Equals(a.Properties.Email, email, StringComparison.OrdinalIgnoreCase)))
            {
                return 0;
            }
            long id = FirstCreatedAccountId + Accounts.Count(a => a.Id != null && Convert.ToInt64(a.Id.Value) >= FirstCreatedAccountId);
            CountryType country;
            Accounts.Add(new Account
            {
                Id = new AccountId { Value = id },
                AccountUri = new Uri("harmony://account/" + id),
                Devices = new ObservableCollection<Device>(),
                CreateDate = DateTime.Now,
                Properties = new AccountProperties
                {
                    FirstName = firstName,
                    LastName = lastName,
                    Email = email,
                    ContactMe = contactMe,
                    CountryType = Enum.TryParse(countryCode, out country) ? country : CountryType.Unknown
                },
                Remotes = new ObservableCollection<Remote>()
            });
            Passwords[email] = password;
            return id;
        }
    }
}
