using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A value that an automation device can be set to.
    /// </summary>
    [DataContract]
    public class SetPointCapability : AWebDataObject
    {
    }
}
