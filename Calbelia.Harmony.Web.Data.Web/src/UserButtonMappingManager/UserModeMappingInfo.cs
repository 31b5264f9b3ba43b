using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class UserModeMappingInfo
    {
        /// <summary>
        /// Properties carry no DataMember attribute, so DataContract serialization leaves them out.
        /// </summary>
        public AccountId AccountId { get; set; }
        public DeviceId ShortPressActionDeviceId { get; set; }
        public DeviceModeType Mode { get; set; }
        public DeviceId LongPressActionDeviceId { get; set; }
    }
}
