/*
 * Declares the data contracts exchanged as JSON with a hub and its remotes: request envelopes and
 * payloads, reply bodies, provisioning, network and firmware details, and event arguments. The
 * DataMember names fix the JSON keys, so a property's C# name often differs from its key on the
 * wire. Callers build a request type and turn it into text with TypeToJson or DictionaryToJson,
 * then read replies back with ParseJsonResponse or JsonToType. RemoteBinaryProcessStatus stands
 * apart from the contracts. Firmware and config results are reported into it under one lock, and
 * each report returns whether the pair is now ready for an update.
 */
namespace Calbelia.Harmony.Web.Library.Models.RemoteUpdate
{
    #region Using Directives

    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Models.RemoteUpdate.Constants;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    #endregion

    /// <summary>
    /// Reply listing a unit's identifiers and its paired devices. The DeviceCount key fills Count,
    /// which is kept as given and never checked against the number of entries in Pairings.
    /// </summary>
    [DataContract]
    public class JsonDeviceInfoResponse
    {
        #region Public Properties

        [DataMember(Name = "DeviceCount")]
        public int Count { get; set; }

        [DataMember(Name = "EquadID")]
        public string EquadId { get; set; }

        [DataMember(Name = "RFID")]
        public string RFID { get; set; }

        [DataMember(Name = "SkinId")]
        public string SkinId { get; set; }

        /// <summary>
        /// The JSON key Devices fills Pairings. A missing key leaves it null, so callers need to
        /// check it before iterating.
        /// </summary>
        [DataMember(Name = "Devices")]
        public IList<Pairing> Pairings { get; set; }

        #endregion
    }

    [DataContract]
    public class Pairing
    {
        #region Public Properties

        [DataMember(Name = "EquadID")]
        public string EquadId { get; set; }

        [DataMember(Name = "SkinId")]
        public string SkinId { get; set; }

        /// <summary>
        /// Here the RFID key fills SurfaceId, whereas JsonDeviceInfoResponse keeps the property
        /// name RFID for the same key.
        /// </summary>
        [DataMember(Name = "RFID")]
        public string SurfaceId { get; set; }

        /// <summary>
        /// This contract reads the index as a string, while PairedDevice and UnpairRequest carry a
        /// device index as an int.
        /// </summary>
        [DataMember(Name = "DeviceIndex")]
        public string DeviceIndex { get; set; }

        #endregion
    }

    #region Communication

    /// <summary>
    /// Command envelope with no payload. No Order is set on the members, so
    /// DataContractJsonSerializer writes the keys in alphabetical order: cmd, id, timeout.
    /// </summary>
    [DataContract]
    public class JsonRemoteRequest
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "cmd")]
        public string Command { get; set; }

        [DataMember(Name = "timeout")]
        public int TimeOut { get; set; }
    }

    /// <summary>
    /// Same envelope with a typed payload under data. Any of the [DataContract(Name = "data")]
    /// payload types below can serve as T; their contract name does not add a key, because the
    /// payload is written as the value of data.
    /// </summary>
    [DataContract]
    public class JsonRemoteRequest<T>
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "cmd")]
        public string Command { get; set; }

        [DataMember(Name = "data")]
        public T Data { get; set; }

        [DataMember(Name = "timeout")]
        public int TimeOut { get; set; }
    }

    /// <summary>
    /// Proxied write: Resource holds arbitrary JSON as a Json.NET JObject, and it travels with the
    /// target uri and the two tag strings.
    /// </summary>
    [DataContract]
    public class ProxyPutRequest
    {
        [DataMember(Name = "resource")]
        public JObject Resource { get; set; }

        [DataMember(Name = "uri")]
        public string Uri { get; set; }

        [DataMember(Name = "hetag")]
        public string HEtag { get; set; } // hub etag

        [DataMember(Name = "etag")]
        public string ETag { get; set; } // device etag
    }

    /// <summary>
    /// Unpair envelope whose data is a bare integer, unlike JsonRemoteRequest&lt;UnpairRequest&gt;,
    /// which would nest the index under deviceIdx.
    /// </summary>
    [DataContract]
    public class JsonRemoteUnPairRequest
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "cmd")]
        public string Command { get; set; }

        [DataMember(Name = "timeout")]
        public int TimeOut { get; set; }

        [DataMember(Name = "data")]
        public int Data { get; set; }
    }

    /// <summary>
    /// General reply body. The error fields report failure, result carries the request list, and
    /// status and data carry the provisioning details noted below.
    /// </summary>
    [DataContract]
    public class JsonRemoteResponse
    {
        [DataMember(Name = "errorCode")]
        public string ErrorCode { get; set; }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }

        [DataMember(Name = "mime")]
        public string MimeType { get; set; }

        [DataMember(Name = "result")]
        public Result Result { get; set; }
        [DataMember(Name = "status")]
        public string Status { get; set; }

        /// <summary>
        /// These classes added to described why the resource been changed
        /// on the new HD2.1 release
        /// <remarks>
        /// REPLACED Status BOOLEAN to STRING
        /// ADDED Data RESULT...
        /// </remarks>
        /// </summary>
        [DataMember(Name = "data")]
        public JsonResult Data { get; set; }

    }

    /// <summary>
    /// Reply to a write, limited to the error fields and mime type. Any result or data keys in the
    /// JSON are skipped, because DataContract deserialization ignores unknown members.
    /// </summary>
    [DataContract]
    public class JsonRemoteWriteResponse
    {
        [DataMember(Name = "errorCode")]
        public string ErrorCode { get; set; }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }

        [DataMember(Name = "mime")]
        public string MimeType { get; set; }
    }

    /// <summary>
    /// Provisioning reply whose result object is read as ProvisioningResult instead of the request
    /// list held by Result.
    /// </summary>
    [DataContract]
    public class JsonProvisioningRemoteResponse
    {
        [DataMember(Name = "errorCode")]
        public string ErrorCode { get; set; }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }

        [DataMember(Name = "mime")]
        public string MimeType { get; set; }

        [DataMember(Name = "result")]
        public ProvisioningResult Result { get; set; }
    }


    [DataContract]
    public class Result
    {
        /// <summary>
        /// Requests is a public field rather than a property. DataMember applies to fields too, so
        /// it is still filled from requests.
        /// </summary>
        [DataMember(Name = "requests")]
        public ICollection<DSRequest> Requests;
    }

    /// <summary>
    /// These classes added to described why the resource been changed
    /// on the new HD2.1 release
    /// </summary>
    [DataContract]
    public class JsonResult
    {
        /// <summary>
        /// added a new status provisioned
        /// </summary>
        [DataMember(Name = "ProvisionStatus")]
        public string ProvisionStatus { get; set; }

        /// <summary>
        /// Added a new Email who belonged to a first provisione email
        /// </summary>
        [DataMember(Name = "ProvisionedEmail")]
        public string ProvisionedEmail { get; set; }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// One entry of result.requests. Every member, including resource, is read as a string, so
    /// whatever the resource holds reaches the caller as text.
    /// </summary>
    [DataContract]
    public class DSRequest
    {
        [DataMember(Name = "uri")]
        public string URI { get; set; }

        [DataMember(Name = "verb")]
        public string Verb { get; set; }
        [DataMember(Name = "resource")]
        public string Resource { get; set; }
        [DataMember(Name = "etag")]
        public string ETag { get; set; }
        [DataMember(Name = "ltcpDropPath")]
        public string LtcpDropPath { get; set; }

    }

    /// <summary>
    /// DataContract Model for Provisioning Result
    /// <remarks>Structure added due to updation of hub OS version(4.15-5-g22cfdd0)</remarks>
    /// </summary>
    [DataContract]
    public class ProvisioningResult
    {
        [DataMember(Name="language")]
        public string Language { get; set; }

        [DataMember(Name = "discoveryServer")]
        public string DiscoveryServer { get; set; }

        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }

        [DataMember(Name = "email")]
        public string ProvisionedEmail { get; set; }

        [DataMember(Name = "mode")]
        public string Mode { get; set; }

    } 

    /// <summary>
    /// Reply envelope with a numeric code and a typed payload. A reply counts as successful when
    /// Code equals SUCCESS.
    /// </summary>
    [DataContract]
    public class JsonPostResponse<T>
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "code")]
        public int Code { get; set; }

        /// <summary>
        /// When data is absent, Data keeps its default: null for reference types, zero or false for
        /// value types.
        /// </summary>
        [DataMember(Name = "data", IsRequired = false)]
        public T Data { get; set; }

        /// <summary>
        /// The reply code of a successful request.
        /// </summary>
        public const int SUCCESS = 200;
    }

    /// <summary>
    /// The code here is read from errorCode, not code. Reading this reply as
    /// JsonPostResponse&lt;T&gt; would leave Code at 0.
    /// </summary>
    [DataContract]
    public class JsonResponseForHubIPScan<T>
    {
        [DataMember(Name = "errorCode")]
        public int Code { get; set; }

        [DataMember(Name = "data", IsRequired = false)]
        public T Data { get; set; }
    }

    /// <summary>
    /// Payload-free form of JsonPostResponse&lt;T&gt;. A reply that has data can still be read into
    /// it, because unknown keys are skipped.
    /// </summary>
    [DataContract]
    public class JsonPostResponse
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "code")]
        public int Code { get; set; }
    }

    /// <summary>
    /// Error reply giving the text and numeric code under errorString and errorCode.
    /// </summary>
    [DataContract]
    public class JsonPostResponseError
    {
        [DataMember(Name = "errorString")]
        public string ErrorString { get; set; }

        [DataMember(Name = "errorCode")]
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// Reply holding only a numeric errorStatus.
    /// </summary>
    [DataContract]
    public class JsonPostResponseStatus
    {
        [DataMember(Name = "errorStatus")]
        public int ErrorStatus { get; set; }
    }

    /// <summary>
    /// Hardware and firmware description of one remote unit. Every member except feature is read as
    /// a string, so ids and versions keep their text exactly as sent.
    /// </summary>
    [DataContract]
    public class JsonRemoteUnit
    {
        [DataMember(Name = "usb_product_id")]
        public string UsbProductId { get; set; }

        [DataMember(Name = "skin")]
        public string Skin { get; set; }

        [DataMember(Name = "serial_number")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "fw_ver")]
        public string FirmwareVersion { get; set; }

        [DataMember(Name = "arch")]
        public string Arch { get; set; }

        [DataMember(Name = "status")]
        public string Status { get; set; }

        [DataMember(Name = "hw_ver")]
        public string HardwareVersion { get; set; }

        [DataMember(Name = "bt_addr")]
        public string BlueToothAddress { get; set; }

        [DataMember(Name = "usb_vendor_id")]
        public string UsbVendorId { get; set; }

        [DataMember(Name = "link_type")]
        public string LinkType { get; set; }

        [DataMember(Name = "fw_type")]
        public string FirmwareType { get; set; }

        [DataMember(Name = "link_packet_length")]
        public string LinkPacketLength { get; set; }

        [DataMember(Name = "link_hw")]
        public string LinkHardWare { get; set; } 

        [DataMember(Name = "feature")]
        public List<string> Feature { get; set; }
    }

    /// <summary>
    /// Firmware progress report. Status is an int code, and when packageId is absent PackageId
    /// stays null.
    /// </summary>
    [DataContract]
    public class FirmwareUpdateDetail
    {
        [DataMember(Name = "currentVersion")]
        public string CurrentVersion { get; set; }

        [DataMember(Name = "downloadingVersion")]
        public string DownloadingVersion { get; set; }

        [DataMember(Name = "status")]
        public int Status { get; set; }

        [DataMember(Name = "packageId", IsRequired = false)]
        public string PackageId { get; set; }
    }


    #endregion

    #region Device Configurator Request Models

    /// <summary>
    /// Payload that nests the provisioning details under provisionInfo, for example as the T of
    /// JsonRemoteRequest&lt;T&gt;.
    /// </summary>
    [DataContract(Name = "data")]
    public class Data
    {
        [DataMember(Name = "provisionInfo")]
        public ProvisionInfo ProvisionInfo { get; set; }
    }

    /// <summary>
    /// CriticalOnly is sent as a JSON string, not a JSON boolean.
    /// </summary>
    [DataContract(Name = "data")]
    public class FirmwareUpdateRequest
    { 
        [DataMember(Name = "criticalOnly")]
        public string CriticalOnly { get; set; }
    }

    [DataContract(Name = "data")]
    public class ProxyResourceRequest
    {
        [DataMember(Name = "uri")]
        public string Uri { get; set; }
    }

    [DataContract(Name = "data")]
    public class RemoveGatewayRequest
    {
        [DataMember(Name = "gatewayId")]
        public string GatewayId { get; set; }
    }

    [DataContract(Name = "data")]
    public class RemoveDeviceRequest
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
       
    }

    [DataContract(Name = "data")]
    public class GetRokuChannelRequest
    {
        [DataMember(Name = "uid")]
        public string Uid { get; set; }
    }

    /// <summary>
    /// Channel change payload. deviceId and channelId are 64-bit numbers, and group lists one
    /// ChannelGroup entry per member with its id and volume.
    /// </summary>
    [DataContract(Name = "data")]
    public class ChangeChannelRequest
    {
        [DataMember(Name = "uid")]
        public string Uid { get; set; }
        [DataMember(Name = "deviceId")]
        public long DeviceId { get; set; }
        [DataMember(Name = "channelId")]
        public long ChannelId { get; set; }

        [DataMember(Name = "group")]
        public List<ChannelGroup> Group { get; set; }
      
    }

    [DataContract(Name = "data")]
    public class SendCommandRequest
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }

    [DataContract]
    public class ChannelGroup
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "vol")]
        public int Volume { get; set; }
    }

    /// <summary>
    /// This type has no DataContract attribute, so DataContractJsonSerializer writes its public
    /// properties under their own names. Those names already match the keys deviceId and all.
    /// </summary>
    public class GetAllMetadataRequest
    {
        [DataMember(Name = "deviceId")]
        public long deviceId { get; set; }

        [DataMember(Name = "all")]
        public bool all { get; set; }
    }
    #endregion

    #region Legacy Remote Request/Response

    /// <summary>
    /// Legacy unpair payload that nests the index under deviceIdx.
    /// </summary>
    [DataContract(Name = "data")]
    public class UnpairRequest
    {
        [DataMember(Name = "deviceIdx")]
        public int DeviceIndex { get; set; }
    }

    #endregion

    /// <summary>
    /// Wraps a gateway object from the web data layer under the gateway key. That type must itself
    /// be serializable by whichever serializer handles this payload.
    /// </summary>
    [DataContract(Name="data")]
    public class PairAutomationGateway
    {
        [DataMember(Name = "gateway")]
        public Calbelia.Harmony.Web.Data.Web.Gateway Gateway { get; set; }
    }

    /// <summary>
    /// Provisioning details, including an auth token and account id; HubName is written under the
    /// key name.
    /// </summary>
    [DataContract(Name = "provisionInfo")]
    public class ProvisionInfo
    {
        [DataMember(Name = "authToken")]
        public string AuthToken { get; set; }

        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }

        [DataMember(Name = "language")]
        public string Language { get; set; }

        [DataMember(Name = "username")]
        public string Username { get; set; }

        [DataMember(Name = "discoveryServer")]
        public string DiscoveryServer { get; set; }

        [DataMember(Name = "mode")]
        public string Mode { get; set; }

        [DataMember(Name = "activeRemoteId")]
        public string ActiveRemoteId { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "susChannel")]
        public string SUSChannel { get; set; }

        [DataMember(Name = "name")]
        public string HubName { get; set; }
    }

    /// <summary>
    /// Network report: the wlan object describes the client link, and servers maps each key to that
    /// server's address and HTTP/HTTPS reachability.
    /// </summary>
    [DataContract]
    public class JsonNetworkStatus
    {
        [DataMember(Name = "wlan")]
        public ClientNetworkStatus ClientNetwork { get; set; }

        /// <summary>
        /// With the default settings used by the parser's DataContract path, the serializer expects
        /// a dictionary as an array of Key/Value objects. The Json.NET path of JsonToType reads a
        /// plain JSON object instead.
        /// </summary>
        [DataMember(Name = "servers")]
        public IDictionary<string, ServerNetworkStatus> ServerStatus { get; set; }
    }

    [DataContract]
    public class ClientNetworkStatus
    {
        [DataMember(Name = "ssid")]
        public string ssid { get; set; }

        [DataMember(Name = "status")]
        public string Status { get; set; }

        [DataMember(Name = "gateway")]
        public string Gateway { get; set; }

        [DataMember(Name = "address")]
        public string Address { get; set; }

        [DataMember(Name = "nameserver")]
        public string NameServer { get; set; }
    }

    [DataContract]
    public class ServerNetworkStatus
    {
        [DataMember(Name = "address")]
        public string Address { get; set; }

        [DataMember(Name = "http")]
        public bool Http { get; set; }

        [DataMember(Name = "https")]
        public bool Https { get; set; }
    }

    #region Online Server Device Info Model

    /// <summary>
    /// Plain class without contract attributes, so both serializers use the property names EquadID,
    /// RFID, SkinId and Devices as the JSON keys.
    /// </summary>
    public class JsonDeviceInfo
    {
        public string EquadID { get; set; }
        public string RFID { get; set; }
        public string SkinId { get; set; }
        public List<PairedDevice> Devices { get; set; }
    }


    /// <summary>
    /// A bare [DataMember] takes the property name as its key. Only SkinId is marked optional, yet
    /// under DataContract serialization every member is optional unless IsRequired is true.
    /// </summary>
    [DataContract]
    public class PairedDevice
    {
        [DataMember]
        public string EquadID { get; set; }
        [DataMember]
        public string RFID { get; set; }
        [DataMember]
        public int DeviceIndex { get; set; }

        [DataMember(Name = "SkinId",IsRequired = false)]
        public string SkinId { get; set; }
    }

    #endregion


    /// <summary>
    /// Event arguments carrying a typed payload along with the error fields inherited from the base
    /// class.
    /// </summary>
    public class JsonPostResponseEventArgs<T> : JsonAbstractPostResponseEventArgs
    {
        public T Data { get; set; }
    }

    /// <summary>
    /// Shared base for the post-response event arguments, holding a numeric error code and its
    /// description.
    /// </summary>
    public class JsonAbstractPostResponseEventArgs: System.EventArgs
    {
        public int ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
    }

    /// <summary>
    /// Untyped variant that adds a success flag and holds the payload as object, so handlers must
    /// cast Data themselves.
    /// </summary>
    public class JsonPostResponseEventArgs : JsonAbstractPostResponseEventArgs
    {
        public bool IsSuccess { get; set; }

        public object Data { get; set; }
    }



    /// <summary>
    /// static Hub response JSON parser class
    /// </summary>
    public static class JsonRemoteResponseParser
    {
        /// <summary>
        /// Deserializes with DataContractJsonSerializer for T and lets every failure propagate.
        /// </summary>
        public static T ParseJsonResponse<T>(string jsonResponse)
        {
            // Leading and trailing whitespace is removed before encoding. A null jsonResponse
            // throws here.
            jsonResponse = jsonResponse.Trim();
            jsonResponse = jsonResponse.Trim();

            DataContractJsonSerializer deviceInfoSerializer = new DataContractJsonSerializer(typeof(T));
            // The text is encoded as UTF-16 bytes, not UTF-8, before the serializer reads it from
            // the stream.
            using (MemoryStream memoryStream = new MemoryStream(Encoding.Unicode.GetBytes(jsonResponse)))
            {
                // Malformed JSON or a shape that does not fit T throws from here. JsonToType, by
                // contrast, logs the failure and returns null.
                return (T)deviceInfoSerializer.ReadObject(memoryStream);
            }
        }

        // Deserialize a JSON stream to a T object.
        public static T JsonToType<T>(this string json, bool isDataContractSerializer = true) where T : class
        {
            // Null input, or text of two characters or fewer, returns null without parsing. So
            // "{}" and "[]" give null, not an empty object.
            if ((json == null) == false && json.Length > 2)
            {
                if (isDataContractSerializer)
                {
                   
                    T deserializedResult = null;
                    try
                    {                        
                        MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(json));
                        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));                        
                        // The as T cast yields null if the object read is not a T.
                        deserializedResult = serializer.ReadObject(memoryStream) as T;
                    }
                    catch (System.Exception e)
                    {
                        // Any failure is logged and swallowed, leaving deserializedResult null for
                        // the caller.
                        ClientSideLogger.LogException(TargetOperation.None, UserEventType.Mutation, TargetType.Errors, SubType.DataContractDeserializeError, "JsonRemoteResponseParser", e);
                    }

                    return deserializedResult;
                }
                else
                {
                    // The Json.NET path has no try block, so its exceptions reach the caller.
                    return JsonConvert.DeserializeObject<T>(json);
                }
            }
            return null;
        }

        // Serialize a type T object into OJSON string
        public static T TypeToJson<T>(object obj) where T : class
        {
            MemoryStream stream = new MemoryStream();
            // The serializer is built for obj's runtime type, not for T, so a derived object
            // writes all of its own members. obj must not be null.
            DataContractJsonSerializer ser = new DataContractJsonSerializer(obj.GetType());
            ser.WriteObject(stream, obj);
            byte[] dataBytes = new byte[stream.Length];
            // ToArray copies exactly the bytes that were written, replacing the array allocated on
            // the line before.
            dataBytes = stream.ToArray();
            stream.Close();
            // The UTF-8 text is cast with as T. The result is the JSON string only when T is
            // string or object; for any other T it is null.
            return Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length) as T;
        }

        public static string DictionaryToJson(this object obj)
        {
            // Uses Json.NET, which writes a dictionary as a JSON object keyed by its keys, rather
            // than the DataContract serializer used above.
            return JsonConvert.SerializeObject(obj);
        }
    }

    /// <summary>
    /// Track the process status of firmware/config download and update
    /// </summary>
    public class RemoteBinaryProcessStatus
    {
        /// <summary>
        /// Guards every status field, so each update and the readiness check that follows it run as
        /// one step, even when firmware and config results arrive on different threads.
        /// </summary>
        private object syncLock = new object();

        /// <summary>
        /// Init/Reset to default
        /// </summary>
        public void Initalize()
        {
            // Resets both statuses to None, drops both results and clears ConfigNotRequired.
            // FirmwareType keeps its last value.
            lock (syncLock)
            {
                this.FirmwareStatus = OperationStatus.None;
                this.ConfigStatus = OperationStatus.None;
                this.FirmwareResult = null;
                this.ConfigResult = null;
                this.ConfigNotRequired = false;
            }
        }

        /// <summary>
        /// Update firmware status
        /// </summary>
        /// <param name="status"></param>
        /// <param name="data">A non-null means SUCCESS</param>
        /// <returns>true if all pre-condition for update is meet. Otherwise, false</returns>
        public bool UpdateFirmwareStatus(OperationStatus status, byte[] data, string fileType)
        {
            bool isReadyForUpdate = false;

            lock (syncLock)
            {
                //Update our firmware status
                FirmwareResult = data;
                // Data is stored as given, even null, so IsFirmwareRequired reflects the most
                // recent call.
                FirmwareStatus = status;
                FirmwareType = fileType;

                //Determine if we're ready for update.
                if (IsReadyForUpdate)
                {
                    // The check runs inside the lock, so the return value combines this update
                    // with the latest config state. For example, with config already Completed,
                    // passing Completed here returns true.
                    isReadyForUpdate = true;
                }
            }

            return isReadyForUpdate;
        }


        /// <summary>
        /// Update config result
        /// </summary>
        /// <param name="status"></param>
        /// <param name="data">A non-null means SUCCESS</param>
        /// <returns>true if all pre-condition for update is meet. Otherwise, false</returns>
        public bool UpdateConfigStatus(OperationStatus status, byte[] data)
        {
            bool isReadyForUpdate = false;

            lock (syncLock)
            {
                //Update our config status
                ConfigResult = data;
                // When ConfigNotRequired is set, the config status is still stored but does not
                // affect the result.
                ConfigStatus = status;

                //Determine if we're ready for update.
                if (IsReadyForUpdate)
                {
                    // True is returned on every call made while both statuses stay Completed, not
                    // only on the call that first completes the pair.
                    isReadyForUpdate = true;
                }
            }

            return isReadyForUpdate;
        }

        public byte[] FirmwareResult { get; protected set; }

        public string FirmwareType { get; protected set; }

        /// <summary>
        /// Get the config result
        /// </summary>
        public byte[] ConfigResult { get; protected set; }

        /// <summary>
        /// Get the flag if the firmware is required for update
        /// </summary>
        public bool IsFirmwareRequired { get { return FirmwareResult != null; } }

        /// <summary>
        /// Set the flag if the config is not required for update
        /// </summary>
        public bool ConfigNotRequired { get; set; }

        /// <summary>
        /// Only Completed counts toward readiness; None is the reset value set by Initalize.
        /// </summary>
        protected OperationStatus FirmwareStatus { get; set; }

        protected OperationStatus ConfigStatus { get; set; }

        /// <summary>
        /// This functions tells us if the firmware and config update is ready
        /// </summary>
        protected bool IsReadyForUpdate
        {
            get
            {
                // Example: with ConfigNotRequired true and firmware Completed, the result is true
                // whatever ConfigStatus holds. With it false, firmware Completed and config None
                // give false until config also reaches Completed.
                if (ConfigNotRequired)
                {
                    //config doesn't need to be updated
                    return FirmwareStatus == OperationStatus.Completed;
                }

                return (ConfigStatus == OperationStatus.Completed && FirmwareStatus == OperationStatus.Completed);
            }
        }
    }
}
