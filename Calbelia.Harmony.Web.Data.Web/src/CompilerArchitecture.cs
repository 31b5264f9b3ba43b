using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// How a product's remote compiles its configuration, as the platform names it (its contract holds no members).
    /// </summary>
    [DataContract]
    public class CompilerArchitecture
    {
    }
}
