/*
 * Serializable pair of manufacturer and model strings, with an empty data contract namespace.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Library.Common
{
    [DataContract(Name = "BluetoothDevice", Namespace = "")]
    public class BluetoothDevice
    {
        [DataMember(Name = "Manufacturer")]
        public string Manufacturer { get; set; }

        [DataMember(Name = "Model")]
        public string Model { get; set; }
    }
}
