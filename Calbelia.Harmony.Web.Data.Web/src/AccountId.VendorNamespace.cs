/*
 * Declares AccountId as an AbstractId subtype that adds nothing but a data-contract marking.
 */
using System.Runtime.Serialization;
namespace Calbelia.Harmony.Web.Data.Web
{
  [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
  public class AccountId : AbstractId
  {
    public AccountId()
    {
    }
  }
}
