/*
 * Plain data holder for a sign-in result; properties are read and written with no validation.
 */
namespace Calbelia.Harmony.Web.Data.Web {
  public class HPSignInResponse {
    public string AccountId { get; set; }
    public string AuthToken { get; set; }
    public string Email { get; set; }
    public bool IsLockedOut { get; set; }
    public bool IsNewUser { get; set; }
  }
}
