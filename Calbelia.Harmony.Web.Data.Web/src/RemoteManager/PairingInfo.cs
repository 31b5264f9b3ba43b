/*
 * Pairing data contract whose two string properties lack DataMember, so DataContractSerializer
 * writes neither of them.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.RemoteManager
{
    [DataContract( Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/" )]
    public class PairingInfo
    {
        public string EquadID { get; set; }

        public string RFID { get; set; }
    }

}
