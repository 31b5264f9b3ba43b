using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.RemoteManager
{
    /// <summary>
    /// The compile manager's answer: whether the user's configuration changed since the remote's last sync.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class UserConfigChangedResponse
    {
        [DataMember]
        public bool IsUserConfigChanged { get; set; }
    }
}
