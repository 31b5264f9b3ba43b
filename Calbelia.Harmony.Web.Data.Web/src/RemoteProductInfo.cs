using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Remote Information returned by the "Discover" PC Daemon application or ZeroConfig Discovery
    /// </summary>
    [DataContract]
    public class RemoteProductInfo : Remote
    {
        /// <summary>
        /// Product Information for each remote
        /// </summary>
        [DataMember]
        public Product Product { get; set; }
    }
}
