using Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// Models a User Remote's Wireless info
    /// </summary>
    public class UserWirelessInfo
    {                
        /// <summary>
        /// Gets/Sets the Wireless connection properties for this device           
        /// </summary>
        /// <value>The wireless prorperties.</value>
        public RemoteProperties RemoteProperties { get; set; }
    }
}
