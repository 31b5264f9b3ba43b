/*
 * Capitalized Next, Previous and Cancel operations for the welcome step, with the same values as
 * the setup overview set.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Constants
{
    public class WelcomeOperationConstants
    {
        public const string Next = "Next";
        public const string Previous = "Previous";
        public const string Cancel = "Cancel";
    }
}
