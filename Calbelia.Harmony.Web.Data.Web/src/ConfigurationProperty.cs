using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// One setting of a controller configuration.
    /// </summary>
    [DataContract]
    public class ConfigurationProperty : AWebDataObject
    {
    }
}
