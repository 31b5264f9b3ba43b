using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.RemoteManager
{
    /// <summary>
    /// The compile manager's answer: whether the remote needs a sync (its configuration or firmware changed since the last one).
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class RemoteSyncRequiredResponse
    {
        [DataMember]
        public bool IsRemoteSyncRequired { get; set; }
    }
}
