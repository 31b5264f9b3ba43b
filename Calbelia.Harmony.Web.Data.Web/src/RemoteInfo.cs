/*
 * A data contract that carries one remote's account, USB vendor and product ids, skin, serial
 * number, keypad layout, mode, RF ids and product identifier. DataContractSerializer writes only
 * the [DataMember] properties, and they go under the given namespace, which the receiving side
 * must match.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.calbelia.example/2009/08/Harmony.Web.Data.Web/")]
    public class RemoteInfo
    {
        [DataMember]
        public AccountId AccountId { get; set; }

        [DataMember]
        public string UsbVid { get; set; }

        [DataMember]
        public string UsbPid { get; set; }

        /// <summary>
        /// This is an int, while RemoteInfoConstants keeps skin ids as strings. Some of those, such
        /// as "97.100", have no int form.
        /// </summary>
        [DataMember]
        public int SkinId { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public KeyboardLayoutType KeyPadLayout { get; set; }

        [DataMember]
        public int Mode { get; set; }

        [DataMember]
        public string RFEquadID { get; set; }

        [DataMember]
        public string RFID { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }
    }

}
