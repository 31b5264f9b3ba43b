using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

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
        [NonWebConvertable]
        public string DefaultValue { get; set; }
        /// <summary>
        /// MaxCount and MinCount sit beside Values; nothing here checks that Values stays within
        /// them. Like DefaultValue, the platform's setting has neither, so a save does not hand them on.
        /// </summary>
        [DataMember]
        [NonWebConvertable]
        public int MaxCount { get; set; }
        [DataMember]
        [NonWebConvertable]
        public int MinCount { get; set; }
    }
}
