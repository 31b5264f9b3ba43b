namespace Calbelia.Harmony.Web.Data.Web
{
    using System.Runtime.Serialization;

    /// <summary>
    /// AccountId is used to identify a particular Account.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class AccountId : AbstractId
    {
    }
}
