using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// For one activity type: each role the activity needs, with the account's devices that can
    /// take it.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class RoleToDeviceMapping
    {
        [DataMember]
        public Dictionary<AbstractActivityRole, ObservableCollection<DeviceId>> Mapping { get; set; }
    }
}
