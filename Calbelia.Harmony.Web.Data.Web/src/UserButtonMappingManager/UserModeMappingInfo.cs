using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class UserModeMappingInfo
    {
        /// <summary>
        /// Each property is a DataMember, so DataContract serialization carries all of them.
        /// </summary>
        [DataMember]
        public AccountId AccountId { get; set; }
        [DataMember]
        public DeviceId ShortPressActionDeviceId { get; set; }
        [DataMember]
        public DeviceModeType Mode { get; set; }
        [DataMember]
        public DeviceId LongPressActionDeviceId { get; set; }
    }
}
