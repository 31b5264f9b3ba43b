using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.DeviceManager
{
    /// <summary>
    /// A port a device's commands can be sent from (hub, mini blaster...): the ControlPort value
    /// stored on the device and the name shown for it.
    /// </summary>
    [DataContract( Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/" )]
    public class DeviceControlPort
    {
        [DataMember]
        public int Value { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
