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
    /// the hub's home automation configuration. Paired already is a LIFX gateway with four lights, which the hub keeps
    /// in groups: its own group of all the lights and a group its user made; the configuration put to the hub (its
    /// proxy resource) is kept and answered from then on. Its home hub extender pairs as its moosehead gateway, whose
    /// scan adds a Z-Wave or ZigBee device held in inclusion mode.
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
        public Dictionary<string, JObject> Gateways { get; } = new Dictionary<string, JObject>
        {
            { "4600", new JObject { { "name", "LIFX" }, { "type", "lifx" }, { "status", "paired" }, { "udn", "4600" }, { "urlBase", "https://lifx.example/" } } }
        };

        /// <summary>The rest of the hub's home automation configuration: the devices of its gateways, its groups (each
        /// its name, the type of its devices, whether the hub made it, its devices' ids), programs and scenes.</summary>
        public JObject Home { get; private set; } = new JObject
        {
            { "devices", new JObject { { "4601", Light("Hall lamp", "1") }, { "4602", Light("Kitchen light", "2") }, { "4603", Light("Desk lamp", "3") }, { "4604", Light("Porch light", "4") } } },
            { "programs", new JObject() },
            { "groups", new JObject
                {
                    { "all-lamps-group", new JObject { { "name", "Lights" }, { "groupType", "lamp" }, { "auto", true }, { "deviceIds", new JArray("4601", "4602", "4603", "4604") } } },
                    { "4610", new JObject { { "name", "Downstairs" }, { "type", "custom" }, { "groupType", "lamp" }, { "auto", false }, { "deviceIds", new JArray("4601", "4602") } } }
                } },
            { "scenes2", new JObject() }
        };

        /// <summary>The version of the configuration, one up at each put.</summary>
        private int m_ConfigVersion = 1;

        /// <summary>The devices on the hub's network that an IP scan finds, by their key.</summary>
        public Dictionary<string, JObject> NetworkDevices { get; } = new Dictionary<string, JObject>
        {
            { "RINCON_000E58A1B2C301400", new JObject { { "class", "SonosPlayer" }, { "manufacturer", "Sonos" }, { "modelName", "PLAY:1" }, { "modelNumber", "S1" }, { "friendlyName", "Living Room" }, { "IPaddress", "sonos-living-room.local" }, { "serialNumber", "00-0E-58-A1-B2-C3:1" }, { "serviceType", "urn:schemas-upnp-org:device:ZonePlayer:1" }, { "usn", "uuid:RINCON_000E58A1B2C301400" } } },
            { "4E3C1A000001", new JObject { { "class", "RokuPlayer" }, { "manufacturer", "Roku" }, { "modelName", "Roku 3" }, { "modelNumber", "4200X" }, { "friendlyName", "Bedroom Roku" }, { "IPaddress", "roku-bedroom.local" }, { "serialNumber", "4E3C1A000001" }, { "serviceType", "roku:ecp" }, { "usn", "uuid:roku:ecp:4E3C1A000001" } } }
        };

        /// <summary>The home network the hub is connected to, and its address there, as the PC's Wi-Fi status of the hub
        /// and the hub's own tell them; connect_status "disconnected" while the hub is off Wi-Fi.</summary>
        public Dictionary<string, string> WifiNetwork { get; } = new Dictionary<string, string>
        {
            { "ssid", "Home" }, { "encryption", "WPA2-PSK" }, { "connect_status", "connected" }, { "ip_address", "hub.local" }
        };

        /// <summary>A DISH Hopper receiver, as the hub's IP scan finds it once it is on the network (NetworkDevices);
        /// the hub pairs it with the PIN that it shows on its TV (IPPairPin).</summary>
        public static readonly KeyValuePair<string, JObject> DishHopper = new KeyValuePair<string, JObject>("DISH-HOPPER-0042",
            new JObject { { "class", "HopperDVR" }, { "manufacturer", "DISH" }, { "modelName", "Hopper" }, { "modelNumber", "Hopper" }, { "friendlyName", "Family Room Hopper" }, { "IPaddress", "hopper.local" }, { "serialNumber", "R1234567890" }, { "serviceType", "urn:schemas-upnp-org:device:MediaRenderer:1" }, { "usn", "uuid:DISH-HOPPER-0042" } });

        /// <summary>A multi-zone receiver, as the hub's IP scan finds it once it is on the network (NetworkDevices).</summary>
        public static readonly KeyValuePair<string, JObject> MultiZoneReceiver = new KeyValuePair<string, JObject>("ACME-AVR-5050",
            new JObject { { "class", "Generic" }, { "manufacturer", "Acme" }, { "modelName", "AVR-5050" }, { "modelNumber", "AVR-5050" }, { "friendlyName", "Den Receiver" }, { "IPaddress", "avr.local" }, { "serialNumber", "AVR5050-0001" }, { "serviceType", "urn:schemas-upnp-org:device:MediaRenderer:1" }, { "usn", "uuid:ACME-AVR-5050" } });

        /// <summary>A second Sonos speaker and two HEOS speakers, as the hub's IP scan finds them once they are on the network
        /// (NetworkDevices).</summary>
        public static readonly Dictionary<string, JObject> Speakers = new Dictionary<string, JObject>
        {
            { "RINCON_000E58A1B2C401400", new JObject { { "class", "SonosPlayer" }, { "manufacturer", "Sonos" }, { "modelName", "PLAY:1" }, { "modelNumber", "S1" }, { "friendlyName", "Kitchen" }, { "IPaddress", "sonos-kitchen.local" }, { "serialNumber", "00-0E-58-A1-B2-C4:1" }, { "serviceType", "urn:schemas-upnp-org:device:ZonePlayer:1" }, { "usn", "uuid:RINCON_000E58A1B2C401400" } } },
            { "HEOS-0001", new JObject { { "class", "HEOS" }, { "manufacturer", "Denon" }, { "modelName", "HEOS 1" }, { "modelNumber", "HEOS 1" }, { "friendlyName", "Patio" }, { "IPaddress", "heos-patio.local" }, { "serialNumber", "HEOS-0001" }, { "serviceType", "urn:schemas-denon-com:device:ACT-Denon:1" }, { "usn", "uuid:HEOS-0001" } } },
            { "HEOS-0002", new JObject { { "class", "HEOS" }, { "manufacturer", "Denon" }, { "modelName", "HEOS 1" }, { "modelNumber", "HEOS 1" }, { "friendlyName", "Bathroom" }, { "IPaddress", "heos-bathroom.local" }, { "serialNumber", "HEOS-0002" }, { "serviceType", "urn:schemas-denon-com:device:ACT-Denon:1" }, { "usn", "uuid:HEOS-0002" } } }
        };

        /// <summary>The PIN that a network device being paired shows on its screen.</summary>
        public const string IPPairPin = "4321";

        /// <summary>The HEOS account (its user name and password) that the HEOS speakers on the network belong to.</summary>
        public static readonly KeyValuePair<string, string> HeosAccount = new KeyValuePair<string, string>("heos@example.com", "heos-secret");

        /// <summary>The network devices the hub paired (started, then finished with their PIN; a HEOS speaker signed in to its
        /// account), by their scan key.</summary>
        public HashSet<string> PairedIPDevices { get; } = new HashSet<string>();

        /// <summary>The remotes paired with the hub over RF, as its RF info lists them.</summary>
        public List<JObject> PairedRemotes { get; } = new List<JObject>();

        /// <summary>A remote held in pairing mode near the hub (its EquadID and SkinId), which the hub's next RF
        /// pairing pairs; null when there is none.</summary>
        public JObject RemoteInPairingMode { get; set; }

        /// <summary>A Z-Wave or ZigBee device held in inclusion mode near the hub's home hub extender (its name, type,
        /// manufacturer, model and capabilities), which the extender's next scan adds to the hub's configuration; null
        /// when there is none.</summary>
        public JObject ZDeviceInInclusionMode { get; set; }

        /// <summary>The hub's firmware version, as its system info tells.</summary>
        public string FirmwareVersion { get; private set; } = "4.15.206";

        /// <summary>Newer firmware waiting for the hub on the update server; null when it is up to date.</summary>
        public string AvailableFirmware { get; set; }

        private bool m_Updating;

        /// <summary>The account the hub is provisioned for (its provision info), as last provisioned.</summary>
        public JObject Provision { get; private set; }

        private static JObject Light(string name, string gatewayDeviceId)
        {
            return new JObject { { "name", name }, { "type", "lamp" }, { "gatewayId", "4600" }, { "gatewayDeviceId", gatewayDeviceId }, { "capabilities", new JObject { { "dimLevel", true } } } };
        }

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
                    answer = new JObject { { "wlan", new JObject { { "ssid", WifiNetwork["ssid"] }, { "status", WifiNetwork["connect_status"] }, { "gateway", "router.local" } } },
                                           { "servers", new JObject { { "svcs", new JObject { { "address", "svcs.example" }, { "http", true }, { "https", true } } } } } };
                    break;
                case "setup.firmware?check":
                    // off Wi-Fi the hub can't ask the update server
                    if (WifiNetwork["connect_status"] != "connected")
                    {
                        return Error(request, 20005, "no wifi");
                    }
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
                case "harmony.automation?addDevice":
                    answer = AddZDevice(data);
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
                case "setup.account?getProvisionInfo":
                    // the account the hub is provisioned for, none before its first provisioning
                    answer = Provision ?? new JObject();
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
                    answer = new JObject { { "resource", Configuration() }, { "uri", ConfigUri }, { "hetag", m_ConfigVersion.ToString() }, { "etag", m_ConfigVersion.ToString() } };
                    break;
                case "proxy.resource?put":
                    // the configuration sent is kept; the answer is the proxied service's (204, no content)
                    JObject resource = data == null ? null : data["resource"] as JObject;
                    if (resource == null)
                    {
                        return Error(request, 400, "no resource");
                    }
                    Keep(resource);
                    answer = new JObject { { "code", 204 } };
                    break;
                case "setup.sync":
                    answer = new JObject();
                    break;
                case "harmony.engine?startippair":
                    // the device powered on, its PIN on its screen
                    if (data == null || !NetworkDevices.ContainsKey((string)data["uid"] ?? string.Empty))
                    {
                        return Error(request, 592, "unknown device");
                    }
                    answer = new JObject();
                    break;
                case "harmony.engine?finishippair":
                    if (data == null || !NetworkDevices.ContainsKey((string)data["uid"] ?? string.Empty))
                    {
                        return Error(request, 592, "unknown device");
                    }
                    if (data["pin"] is JObject login)
                    {
                        // a HEOS speaker signed in to its account: signed in with the account's user name and password
                        bool signedIn = (string)login["username"] == HeosAccount.Key && (string)login["password"] == HeosAccount.Value;
                        if (signedIn)
                        {
                            PairedIPDevices.Add((string)data["uid"]);
                        }
                        answer = new JObject { { "status", signedIn ? "signed_in" : "signed_out" } };
                        break;
                    }
                    if ((string)data["pin"] != IPPairPin)
                    {
                        return Error(request, 607, "wrong pin");
                    }
                    PairedIPDevices.Add((string)data["uid"]);
                    answer = new JObject();
                    break;
                case "setup.content?getchannels":
                    // a HEOS speaker not signed in to its account answers that it needs a login (8); else its channels
                    string speaker = data == null ? null : (string)data["uid"];
                    bool heosSignedOut = speaker != null && Speakers.ContainsKey(speaker) && (string)Speakers[speaker]["class"] == "HEOS" && !PairedIPDevices.Contains(speaker);
                    answer = heosSignedOut ? new JObject { { "errorCode", 8 } } : new JObject { { "channelList", new JObject() } };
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
            else if (data != null && data["gateway"] is JObject extender && (string)extender["type"] == "moosehead")
            {
                // the home hub extender attached to the hub (Z-Wave and ZigBee)
                gateway = new JObject { { "name", "Home Hub Extender" }, { "type", "moosehead" } };
                id = "moosehead-1";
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

        /// <summary>
        /// A scan of the hub's extender (paired as its moosehead gateway): the device in inclusion mode joins the hub's
        /// configuration as a device of that gateway and is answered by its id; a round that finds none ends with the
        /// hub's busy code (500), which the program asks again; a done or cancelled scan answers nothing.
        /// </summary>
        private JObject AddZDevice(JToken data)
        {
            if (data != null && ((bool?)data["done"] == true || (bool?)data["cancel"] == true))
            {
                return new JObject();
            }
            lock (Gateways)
            {
                string extenderId = Gateways.Where(g => (string)g.Value["type"] == "moosehead").Select(g => g.Key).FirstOrDefault();
                if (extenderId == null || ZDeviceInInclusionMode == null)
                {
                    return new JObject { { "errorCode", 500 } };
                }
                var devices = (JObject)Home["devices"];
                string id = (4700 + devices.Count).ToString();
                var device = (JObject)ZDeviceInInclusionMode.DeepClone();
                device["gatewayId"] = extenderId;
                device["gatewayDeviceId"] = id;
                devices[id] = device;
                ZDeviceInInclusionMode = null;
                return new JObject { { id, device } };
            }
        }

        /// <summary>The address of the configuration that the hub's proxy resource answers and keeps.</summary>
        public const string ConfigUri = "dynamite://HomeAutomationService/Config/";

        /// <summary>The hub's home automation configuration: its paired gateways and the rest it keeps.</summary>
        public JObject Configuration()
        {
            lock (Gateways)
            {
                var configuration = new JObject { { "id", "1" }, { "account_uri", "harmony://account/" }, { "gateways", JObject.FromObject(Gateways) } };
                foreach (var part in Home)
                {
                    configuration[part.Key] = part.Value.DeepClone();
                }
                return configuration;
            }
        }

        /// <summary>Keeps the configuration put to the hub: its gateways, and the rest as it is sent (a device renamed takes
        /// its rename as its name).</summary>
        private void Keep(JObject resource)
        {
            lock (Gateways)
            {
                Gateways.Clear();
                foreach (var gateway in (resource["gateways"] as JObject) ?? new JObject())
                {
                    Gateways[gateway.Key] = (JObject)gateway.Value;
                }
                Home = new JObject(resource.Properties().Where(p => p.Name != "id" && p.Name != "account_uri" && p.Name != "gateways"));
                // a device's rename is its new name
                foreach (JObject device in ((Home["devices"] as JObject) ?? new JObject()).Properties().Select(p => p.Value).OfType<JObject>().Where(d => d["rename"] != null))
                {
                    device["name"] = device["rename"];
                    device.Remove("rename");
                }
                m_ConfigVersion++;
            }
        }

        private static string Error(JObject request, int code, string message)
        {
            return new JObject { { "id", request["id"] }, { "code", code }, { "msg", message } }.ToString(Formatting.None);
        }
    }
}
