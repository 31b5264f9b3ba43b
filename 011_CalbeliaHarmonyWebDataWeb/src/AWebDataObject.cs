using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The base of the data objects that the web services send as JSON.
    /// </summary>
    [DataContract]
    public abstract class AWebDataObject
    {
    }
}
