/*
 * View names that the navigators use as the first half of each override key, written there as
 * matching literals.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Constants
{
    public class ViewNameConstants
    {
        public const string WelcomeView = "WelcomeView";
        public const string LoginView = "LoginView";
        public const string InitialView = "InitialView";
        public const string SetupOverviewView = "SetupOverviewView";
        public const string NameView = "NameView";
    }
}
