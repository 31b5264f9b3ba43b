/*
 * Capitalized operation names for the setup overview step; the navigators here match lowercase
 * next and prev instead.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Constants
{
    public class SetupOverviewOperationConstants
    {
        public const string Next = "Next";
        public const string Previous = "Previous";
        public const string Cancel = "Cancel";
    }
}
