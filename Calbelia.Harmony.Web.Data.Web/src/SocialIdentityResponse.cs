/*
 * Plain holder of a provider name plus id and access tokens.
 */
namespace Calbelia.Harmony.Web.Data.Web {
  public class SocialIdentityResponse {
    public string provider { get; set; }
    public string id_token { get; set; }
    public string access_token { get; set; }
  }

}
