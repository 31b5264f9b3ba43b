/*
 * Data contracts that map JSON member names onto properties for hub bus replies and a scan
 * request; each result type carries an errorCode string beside its payload.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Library.Models.HBus.Dtos
{
    public class GetAllMetaDataResult
    {
        /// <summary>
        /// musicMeta is kept as an untyped JArray, so its items are read from raw JSON by whoever
        /// uses it.
        /// </summary>
        [DataMember(Name = "musicMeta")]
        public JArray MusicMeta { get; set; }

        [DataMember(Name = "errorCode")]
        public string ErrorCode { get; set; }
    }

    [DataContract]
    public class ZScanRequest
    {
        /// <summary>
        /// The gatewayType and timeout values are fixed here for every request; only the cancel and
        /// done flags come from the caller.
        /// </summary>
        public ZScanRequest(bool cancelOperation, bool doneOperation)
        {
            GatewayType = "moosehead";
            CancelOperation = cancelOperation;
            DoneOperation = doneOperation;
            Timeout = 60000;
        }

        [DataMember(Name = "gatewayType")]
        public string GatewayType { get; set; }

        [DataMember(Name = "cancel")]
        public bool CancelOperation { get; set; }

        [DataMember(Name = "done")]
        public bool DoneOperation { get; set; }

        [DataMember(Name = "timeout")]
        public int Timeout { get; set; }
    }

    [DataContract]
    public class RokuFavoriteChannelResult
    {
        [DataMember(Name = "channelList")]
        public Dictionary<string, DeviceService> ChannelList { get; set; }

        [DataMember(Name = "errorCode")]
        public string ErrorCode { get; set; }
    }

    [DataContract]
    public class HubIPScannedResult
    {
        /// <summary>
        /// Scanned devices arrive keyed by the string keys of the reply's scanResults object.
        /// </summary>
        [DataMember(Name = "scanResults")]
        public Dictionary<string, ScannedDevice> ScannedDevices { get; set; }

        [DataMember(Name = "errorCode")]
        public string ErrorCode { get; set; }
    }

    [DataContract]
    public class ScannedDevice
    {
        [DataMember(Name = "class")]
        public string DeviceClass { get; set; }

        [DataMember(Name = "manufacturer")]
        public string Manufacturer { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "modelNumber")]
        public string ModelNumber { get; set; }

        [DataMember(Name = "friendlyName")]
        public string FriendlyName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// The JSON name is "IPaddress", with that exact casing.
        /// </summary>
        [DataMember(Name = "IPaddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "serviceType")]
        public string ServiceType { get; set; }

        [DataMember(Name = "usn")]
        public string Usn { get; set; }
    }
}
