namespace Calbelia.Harmony.Web.Data.Web
{
    using System.Runtime.Serialization;

    /// <summary>
    /// SurfaceId is used to identify a particular Surface.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class SurfaceId : AbstractId
    {
    }
}
