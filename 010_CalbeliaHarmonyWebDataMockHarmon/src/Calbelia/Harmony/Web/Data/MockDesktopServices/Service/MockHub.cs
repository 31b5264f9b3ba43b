using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Data.MockDesktopServices.Service
{
    /// <summary>
    /// Stands in for a Harmony Hub (skin 99) plugged into the PC, on a home network: it answers the hub's
    /// JSON commands (the request that the program writes as the unit's "property", the answer read back as
    /// its "Response"). On its network are a Hue bridge, a Sonos speaker and a Roku player; a gateway is paired by its id
    /// (a bridge found on the network) or by the authorization of a cloud gateway (Nest), and is then in
    /// the hub's home automation configuration.
    /// </summary>
    public class MockHub
    {
        public const string Skin = "99";
        private const string HotPrefix = "hot.1.";

        /// <summary>The gateways on the hub's network, by their id (udn), not yet paired.</summary>
        private readonly Dictionary<string, JObject> m_Network = new Dictionary<string, JObject>
        {
            { "uuid:2f402f80-da50-11e1-9b23-0017880a1b2c", Gateway("Philips hue", "hue", "http://hue-bridge.local/", "Philips hue bridge 2012") }
        };

        /// <summary>The paired gateways, by their id: the hub's home automation configuration.</summary>
        public Dictionary<string, JObject> Gateways { get; } = new Dictionary<string, JObject>();

        /// <summary>The devices on the hub's network that an IP scan finds, by their key.</summary>
        public Dictionary<string, JObject> NetworkDevices { get; } = new Dictionary<string, JObject>
        {
            { "RINCON_000E58A1B2C301400", new JObject { { "class", "SonosPlayer" }, { "manufacturer", "Sonos" }, { "modelName", "PLAY:1" }, { "modelNumber", "S1" }, { "friendlyName", "Living Room" }, { "IPaddress", "sonos-living-room.local" }, { "usn", "uuid:RINCON_000E58A1B2C301400" } } },
            { "4E3C1A000001", new JObject { { "class", "RokuPlayer" }, { "manufacturer", "Roku" }, { "modelName", "Roku 3" }, { "modelNumber", "4200X" }, { "friendlyName", "Bedroom Roku" }, { "IPaddress", "roku-bedroom.local" }, { "usn", "uuid:roku:ecp:4E3C1A000001" } } }
        };

        /// <summary>The remotes paired with the hub over RF, as its RF info lists them.</summary>
        public List<JObject> PairedRemotes { get; } = new List<JObject>();

        /// <summary>A remote held in pairing mode near the hub (its EquadID and SkinId), which the hub's next RF
        /// pairing pairs; null when there is none.</summary>
        public JObject RemoteInPairingMode { get; set; }

        /// <summary>The hub's firmware version, as its system info tells.</summary>
        public string FirmwareVersion { get; private set; } = "4.15.206";

        /// <summary>Newer firmware waiting for the hub on the update server; null when it is up to date.</summary>
        public string AvailableFirmware { get; set; }

        private bool m_Updating;

        /// <summary>The account the hub is provisioned for (its provision info), as last provisioned.</summary>
        public JObject Provision { get; private set; }

        private static JObject Gateway(string name, string type, string urlBase, string product)
        {
            return new JObject { { "name", name }, { "type", type }, { "status", "notPaired" }, { "urlBase", urlBase }, { "product", product } };
        }

        /// <summary>The answer to the request, as the hub gives it; null for a command it doesn't know.</summary>
        public string Answer(string requestJson)
        {
            JObject request = JObject.Parse(requestJson);
            string command = ((string)request["cmd"] ?? string.Empty).Replace("/rf/hot/1/", HotPrefix);
            if (command.StartsWith(HotPrefix, StringComparison.Ordinal))
            {
                command = command.Substring(HotPrefix.Length);
            }
            JToken data = request["data"];
            JObject answer;
            switch (command)
            {
                case "sys.info":
                    answer = new JObject { { "skin", Convert.ToInt32(Skin).ToString("X") }, { "serial_number", "1234" }, { "fw_ver", FirmwareVersion }, { "usb_vendor_id", "046D" }, { "usb_product_id", "C129" }, { "status", "ok" } };
                    break;
                case "wifi.status":
                    answer = new JObject { { "wlan", new JObject { { "ssid", "Home" }, { "status", "connected" }, { "gateway", "router.local" } } },
                                           { "servers", new JObject { { "svcs", new JObject { { "address", "svcs.example" }, { "http", true }, { "https", true } } } } } };
                    break;
                case "setup.firmware?check":
                    // the firmware waiting (status 1), or none (status 0)
                    answer = new JObject { { "currentVersion", FirmwareVersion }, { "downloadingVersion", AvailableFirmware ?? FirmwareVersion }, { "status", AvailableFirmware == null ? 0 : 1 } };
                    break;
                case "setup.firmware?update":
                case "setup.firmware?status":
                    // an update starts downloading the waiting firmware (status 2); the next status asked finds it installed
                    if (m_Updating && command == "setup.firmware?status")
                    {
                        FirmwareVersion = AvailableFirmware;
                        AvailableFirmware = null;
                        m_Updating = false;
                    }
                    m_Updating |= AvailableFirmware != null && command == "setup.firmware?update";
                    answer = new JObject { { "currentVersion", FirmwareVersion }, { "status", m_Updating ? 2 : 0 } };
                    break;
                case "harmony.automation?discover":
                    string type = data == null ? null : (string)data["type"];
                    answer = new JObject();
                    foreach (var gateway in m_Network.Where(g => type != null && type.IndexOf((string)g.Value["type"], StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        answer[gateway.Key] = gateway.Value;
                    }
                    break;
                case "harmony.automation?pair":
                    answer = Pair(data);
                    if (answer == null)
                    {
                        return Error(request, 404, "gateway not found");
                    }
                    break;
                case "rf.info":
                    answer = RFInfo();
                    break;
                case "rf.pairing":
                    answer = PairRemoteInPairingMode();
                    if (answer == null)
                    {
                        return Error(request, 408, "no remote in pairing mode");
                    }
                    break;
                case "rf.unpair":
                    // the remote paired in that slot is unpaired
                    string slot = data == null ? null : (string)data["deviceIdx"];
                    PairedRemotes.RemoveAll(r => (string)r["DeviceIndex"] == slot);
                    answer = new JObject();
                    break;
                case "setup.account?provision":
                    // the hub keeps the account it is provisioned for and answers it
                    Provision = data == null ? null : data["provisionInfo"] as JObject;
                    if (Provision == null)
                    {
                        return Error(request, 400, "no provision info");
                    }
                    answer = Provision;
                    break;
                case "proxy.resource?get":
                    answer = new JObject { { "resource", Configuration() } };
                    break;
                case "connect.ssdp?scan":
                    answer = new JObject { { "scanResults", JObject.FromObject(NetworkDevices) } };
                    break;
                default:
                    return null;
            }
            return new JObject { { "id", request["id"] }, { "code", 200 }, { "msg", "OK" }, { "data", answer } }.ToString(Formatting.None);
        }

        /// <summary>The hub's own RF identity and the remotes paired with it.</summary>
        private JObject RFInfo()
        {
            return new JObject { { "EquadID", "34830" }, { "RFID", "0A1B2C3D" }, { "SkinId", Skin }, { "DeviceCount", PairedRemotes.Count }, { "Devices", new JArray(PairedRemotes) } };
        }

        /// <summary>Pairs the remote held in pairing mode and answers it; null when there is none.</summary>
        private JObject PairRemoteInPairingMode()
        {
            if (RemoteInPairingMode == null)
            {
                return null;
            }
            var paired = new JObject(RemoteInPairingMode) { { "RFID", (0x1000 + PairedRemotes.Count + 1).ToString("X8") }, { "DeviceIndex", (PairedRemotes.Count + 1).ToString() } };
            PairedRemotes.Add(paired);
            RemoteInPairingMode = null;
            return paired;
        }

        /// <summary>
        /// The hub's device info as the desktop service reads it: its RF identity and paired remotes, a remote held in
        /// pairing mode near it paired first (the hub pairs a remote that asks while it waits for one).
        /// </summary>
        public string DeviceInfo()
        {
            PairRemoteInPairingMode();
            return RFInfo().ToString(Formatting.None);
        }

        /// <summary>
        /// Pairs the gateway of that id found on the network, or the cloud gateway whose authorization is
        /// given; answers the paired gateway, or null when there is none of that id.
        /// </summary>
        private JObject Pair(JToken data)
        {
            string id = data == null ? null : (string)data["gatewayId"];
            JObject gateway;
            if (id != null && m_Network.TryGetValue(id, out gateway))
            {
                m_Network.Remove(id);
            }
            else if (data != null && data["authUri"] != null && data["gateway"] is JObject cloud)
            {
                gateway = new JObject { { "name", cloud["name"] ?? cloud["type"] }, { "type", cloud["type"] }, { "urlBase", (string)data["authUri"] } };
                id = (string)cloud["udn"] ?? ("uuid:" + (string)cloud["type"] + "-" + (Gateways.Count + 1));
            }
            else
            {
                return null;
            }
            gateway["status"] = "paired";
            gateway["udn"] = id;
            Gateways[id] = gateway;
            return new JObject { { "gatewayId", id } };
        }

        private JObject Configuration()
        {
            return new JObject
            {
                { "id", "1" },
                { "account_uri", "harmony://account/" },
                { "gateways", JObject.FromObject(Gateways) },
                { "devices", new JObject() },
                { "programs", new JObject() },
                { "groups", new JObject() },
                { "scenes2", new JObject() }
            };
        }

        private static string Error(JObject request, int code, string message)
        {
            return new JObject { { "id", request["id"] }, { "code", code }, { "msg", message } }.ToString(Formatting.None);
        }
    }
}
