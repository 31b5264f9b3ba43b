/*
 * Names the AutoLoginFailed operation, which the navigators pair with InitialView as an override
 * key.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login.Constants
{
    public class CommonLoginConstants
    {
        public const string AutoLoginFailed = "AutoLoginFailed";
    }
}
