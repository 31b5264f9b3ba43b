using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// No namespace is set on this contract, unlike RemoteSettings, so the data contract namespace
    /// comes from the CLR namespace.
    /// </summary>
    [DataContract]
    public class RemoteSetting
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int SettingId { get; set; }
        [DataMember]
        public ObservableCollection<string> Values { get; set; }
        [DataMember]
        public string DefaultValue { get; set; }
        /// <summary>
        /// MaxCount and MinCount sit beside Values; nothing here checks that Values stays within
        /// them.
        /// </summary>
        [DataMember]
        public int MaxCount { get; set; }
        [DataMember]
        public int MinCount { get; set; }
    }
}
