/*
 * Plain user-profile holder; lowercase, underscored property names let name-based serializers map
 * identically named keys.
 */
namespace Calbelia.Harmony.Web.Data.Web {
  public class LIPUserInfo {
    public string sub { get; set; }
    public string email { get; set; }
    public bool email_verified { get; set; }
    public string given_name { get; set; }
    public string family_name { get; set; }
    public Address address { get; set; }
    public string locale { get; set; }
  }

  /// <summary>
  /// Nested address that holds only a country.
  /// </summary>
  public class Address {
    public string country { get; set; }
  }

}
