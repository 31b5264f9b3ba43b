using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The maker of a product, as the platform names it (its contract holds no members).
    /// </summary>
    [DataContract]
    public class Manufacturer
    {
    }
}
