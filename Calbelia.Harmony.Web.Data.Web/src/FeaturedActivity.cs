using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// An activity that a controller configuration shows first.
    /// </summary>
    [DataContract]
    public class FeaturedActivity : AWebDataObject
    {
    }
}
