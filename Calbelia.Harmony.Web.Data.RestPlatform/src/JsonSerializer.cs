/*
 * Static helpers that move JSON between strings, streams, byte arrays and typed objects, mostly
 * through Newtonsoft.Json, with DataContractJsonSerializer and System.Json used for some reads. A
 * regex cleanup removes null-valued properties and all-null arrays from serialized text, and the
 * two object-to-JSON methods run it after serializing. The larger methods walk parsed JObject
 * trees by hand: one rewrites the gateways section of a configuration document, one maps a
 * configuration document into AutomationConfig and its gateway, device, scene, program and group
 * dictionaries, and others read authorization details, per-account capability lists, stream names
 * and firmware build pairs from response text. The methods share no state, and several of them
 * swallow exceptions and return whatever was filled in before the failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using Calbelia.Harmony.Web.Data.Web;
using Newtonsoft.Json.Linq;

namespace Calbelia.Harmony.Web.Data.RestPlatform
{
    /// <summary>
    /// Holds only static members and no fields, so calls are independent of each other.
    /// </summary>
    public class JsonSerializer
    {
        /// <summary>
        /// Matches a quoted property name made of letters, digits and underscores, followed by
        /// :null, any spaces and an optional comma. Names containing other characters, such as
        /// hyphens or spaces, are not matched, and neither is a null written with a space before
        /// it.
        /// </summary>
        public const string JsonNullRegEx = "[\"][a-zA-Z0-9_]*[\"]:null[ ]*[,]?";
        /// <summary>
        /// Matches a whole array whose elements are all null, for example [null, null], and also an
        /// empty [] (zero repetitions), which is then replaced by [] again.
        /// </summary>
        public const string JsonNullArrayRegEx = @"\[( *null *,? *)*]";
        /// <summary>
        /// Reads with the data-contract serializer, so T's data-contract attributes decide the
        /// mapping, not Newtonsoft settings.
        /// </summary>
        public static T JsonToType<T>(string json) where T : class
        {
            // The text is encoded as UTF-8 bytes because the data-contract JSON reader works on a
            // byte stream.
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(json));
            var serializer = new DataContractJsonSerializer(typeof(T));
            // The as cast gives null rather than throwing when the object that was read is not a
            // T.
            return serializer.ReadObject(stream) as T;
        }

        /// <summary>
        /// Unwraps a single-property wrapper by cutting the text after the first colon and dropping
        /// the last character, e.g. {"result":{"a":1}} gives {"a":1}. The first colon must be the
        /// wrapper's own one. With no colon, IndexOf gives -1, so the whole text is kept and only
        /// its last character is dropped; an empty string makes Substring throw.
        /// </summary>
        public static string StripResultProperty(string json)
        {
            int startIndex = json.IndexOf(":", StringComparison.OrdinalIgnoreCase);
            json = json.Substring(startIndex + 1);
            // Drops the closing brace of the wrapper, assuming no whitespace follows it.
            json = json.Substring(0, json.Length - 1);
            return json;
        }

        // let's Serialize whichever object as json.
        public static string DictionaryToJson(object obj)
        {
            // Serializes any object with default Newtonsoft settings, then removes null properties
            // and all-null arrays from the text.
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
            return RemoveJsonNullsAndEmpty(json);
        }

        /// <summary>
        /// Runs the same serialize-then-clean steps as DictionaryToJson; the cleanup it calls
        /// performs the same replacements as RemoveJsonNullsAndEmpty, so the output of the two
        /// methods matches.
        /// </summary>
        public static string DictionaryToJsonWithoutNulls(object obj)
        {
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
            return RemoveJsonNullsOnly(json);
        }

        /// <summary>
        /// Parses the stream with System.Json, writes it back out as text, then lets Newtonsoft map
        /// that text to T, so the stream must hold one complete JSON value and is read from its
        /// current position.
        /// </summary>
        public static T StreamToDictionary<T>(Stream stream) where T : class
        {
            string json = JsonValue.Load(stream).ToString();
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }

        public static T JsonToDictionary<T>(string json) where T : class
        {
            // Deserializes with default Newtonsoft settings; a JSON null literal yields null.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }

        public static string StreamToJson(Stream stream)
        {
            // Loads the whole stream as a System.Json value; the string cast returns the content
            // of a top-level JSON string value, so callers are expected to send a quoted string,
            // not an object or array.
            var jsonResponse = JsonValue.Load(stream);
            return (string)jsonResponse;
        }

        /// <summary>
        /// Removes null-valued properties and then mends the commas left behind, e.g.
        /// {"a":1,"b":null} becomes {"a":1,} then {"a":1}, and {"b":null,"a":1} becomes {"a":1} in
        /// one step. Nested objects are handled the same way, so {"o":{"b":null}} becomes {"o":{}}.
        /// The regex works on raw text, so a matching pattern inside a string value would be
        /// removed too.
        /// </summary>
        public static string RemoveJsonNullsAndEmpty(string str)
        {
            var nullPropertyRegex = new System.Text.RegularExpressions.Regex(JsonNullRegEx);
            // A new Regex is built on each call from the constant pattern, so nothing is cached
            // between calls.
            var val = nullPropertyRegex.Replace(str, string.Empty);
            // Fixes an object whose first property was removed with no trailing comma left for the
            // regex to take, leaving a comma right after the brace.
            val = val.Replace("{,", "{");
            // Fixes the trailing comma left when the last property was removed, as in the {"a":1,}
            // example.
            val = val.Replace(",}", "}");
            // Runs after the property pass, so an array such as [null,null] becomes [] regardless
            // of where it sits.
            var nullArrayRegex = new System.Text.RegularExpressions.Regex(JsonNullArrayRegEx);
            return nullArrayRegex.Replace(val, "[]");
        }

        /// <summary>
        /// Applies exactly the same regex and comma steps as RemoveJsonNullsAndEmpty, including the
        /// all-null array collapse.
        /// </summary>
        public static string RemoveJsonNullsOnly(string str)
        {
            var nullPropertyRegex = new System.Text.RegularExpressions.Regex(JsonNullRegEx);
            var val = nullPropertyRegex.Replace(str, string.Empty);
            val = val.Replace("{,", "{");
            val = val.Replace(",}", "}");
            var nullArrayRegex = new System.Text.RegularExpressions.Regex(JsonNullArrayRegEx);
            return nullArrayRegex.Replace(val, "[]");
        }

        /// <summary>
        /// Reads stream.Length bytes from the current position and then rewinds to 0, so the stream
        /// must support Length and Position. If the position was not 0, fewer bytes come back. The
        /// BinaryReader is never disposed, which leaves the caller's stream open.
        /// </summary>
        public static byte[] StreamToByte(Stream stream)
        {
            // get all available bytes
            byte[] bytes = new BinaryReader(stream).ReadBytes((int) stream.Length);

            // reset position
            stream.Position = 0;

            return bytes;
        }

        /// <summary>
        /// This method updates the user latest config with information from baked config.
        /// It will remove existing Hue & Nest gateways and add the gateways of the latest config.
        /// </summary>
        /// <param name="automationConfig"></param> latest config.
        /// <param name="stream"></param> baked configuration.
        /// <returns></returns>
        public static string UpdateConfig(AutomationConfig automationConfig, string stream)
        {
            // A null document or null config gives null instead of an exception.
            if (stream == null || automationConfig == null)
            {
                return null;
            }

            // The document must be a JSON object with a "gateways" object whose entries all carry
            // a string "type"; otherwise the cast, the foreach or the Equals call throws, since
            // nothing here catches.
            JObject obj = JObject.Parse(stream);
            JObject gateways = (JObject)obj["gateways"];
            List<string> gatewaysToRemove = new List<string>();
            // Keys are collected first and removed in a second loop, because removing properties
            // from a JObject while enumerating it throws.
            foreach (var gateway in gateways)
            {
                // Only gateways of the two listed types are removed, compared without regard to
                // case; gateways of any other type stay in the document.
                if (((JObject)gateway.Value).Value<string>("type").Equals("hue", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("nest", StringComparison.InvariantCultureIgnoreCase))
                {
                    gatewaysToRemove.Add(gateway.Key);
                }
            }

            foreach (var gatewayToRemove in gatewaysToRemove)
            {
                gateways.Remove(gatewayToRemove);
            }

            // Every gateway in the supplied config is written with six string properties.
            // JObject.Add throws if the key is still present, so a supplied key that matches a
            // gateway that was kept, one whose type is not one of the removed two, makes the
            // method fail.
            foreach (var gateway in automationConfig.gateways)
            {
                JObject gate = new JObject();
                gate.Add(new JProperty("name", new JValue(gateway.Value.name)));
                gate.Add(new JProperty("type", new JValue(gateway.Value.type)));
                gate.Add(new JProperty("status", new JValue(gateway.Value.status)));
                gate.Add(new JProperty("udn", new JValue(gateway.Value.udn)));
                gate.Add(new JProperty("urlBase", new JValue(gateway.Value.urlBase)));
                gate.Add(new JProperty("secret", new JValue(gateway.Value.secret)));
                // Added entries are appended after the surviving gateways, so the property order
                // in the output is survivors first.
                gateways.Add(gateway.Key, gate);
            }

            // Serializes the edited tree without the null cleanup, so gateways with null fields
            // keep them as explicit nulls.
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Builds an AutomationConfig from a configuration document in five passes: gateways,
        /// devices (filtered by the accepted gateways), scenes, programs, then groups. The device
        /// pass reads the groups object, so groups must already be parsed. A null input returns
        /// null; a missing id, account_uri, gateways, devices, programs or groups makes the method
        /// throw, while scenes2 may be absent.
        /// </summary>
        public static AutomationConfig JObjectConvert(string stream)
        {
            if (stream == null)
            {
                return null;
            }

            // id and account_uri are read through .Value.ToString(), so a JSON null value for
            // either throws as well.
            JObject jObject = JObject.Parse(stream);
            JValue id = (JValue) jObject["id"];
            JValue account_uri = (JValue) jObject["account_uri"];
            JObject gateways = (JObject) jObject["gateways"];
            JObject devices = (JObject) jObject["devices"];
            JObject programs = (JObject) jObject["programs"];
            JObject groups = (JObject) jObject["groups"];
            // Scenes come from the "scenes2" key; when it is missing, the scenes dictionary is
            // left empty.
            JObject scenes = (JObject) jObject["scenes2"];

            AutomationConfig config = new AutomationConfig();
            config.id = id.Value.ToString();
            config.account_uri = account_uri.Value.ToString();
            Dictionary<string, AutomationGateway> gatewayConfig = new Dictionary<string, AutomationGateway>();

            foreach (var gateway in gateways)
            {
                var gat = (JObject) gateway.Value;
                // Keeps only gateways whose type, ignoring case, is one of the fifteen listed
                // strings; others are dropped here and so also filter out their devices later. A
                // gateway with no "type" throws on Equals.
                if (((JObject) gateway.Value).Value<string>("type").Equals("hue", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject) gateway.Value).Value<string>("type").Equals("nest", StringComparison.InvariantCultureIgnoreCase)||
                    ((JObject) gateway.Value).Value<string>("type").Equals("icontrol", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("honeywell", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("smartthings", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("caseta", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("rheem", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("moosehead", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("august", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("insteon", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("qivicon", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("ecobee", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("lifx", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("wemo", StringComparison.InvariantCultureIgnoreCase) ||
                    ((JObject)gateway.Value).Value<string>("type").Equals("hunterdouglas", StringComparison.InvariantCultureIgnoreCase))
                {
                    AutomationGateway automationGateway = new AutomationGateway();
                    automationGateway.name = ((JObject) gateway.Value).Value<string>("name");
                    automationGateway.type = ((JObject) gateway.Value).Value<string>("type");
                    automationGateway.status = ((JObject) gateway.Value).Value<string>("status");
                    automationGateway.udn = ((JObject) gateway.Value).Value<string>("udn");
                    automationGateway.urlBase = ((JObject) gateway.Value).Value<string>("urlBase");

                    // Value<string> returns null for a missing key but throws when the token
                    // cannot be converted to a string, so each optional field has its own try and
                    // a bad value leaves only that field unset.
                    try
                    {
                        automationGateway.secret = ((JObject)gateway.Value).Value<string>("secret");    
                    }
                    catch
                    {
                    }

                    try
                    {
                        automationGateway.product = ((JObject)gateway.Value).Value<string>("product");
                    }
                    catch
                    {

                    }

                    try
                    {
                        automationGateway.bridgeUrlBase = ((JObject)gateway.Value).Value<string>("bridgeUrlBase");
                    }
                    catch
                    {
                        
                    }
                    // Keys come from one JObject and are unique, so Add does not meet duplicates.
                    gatewayConfig.Add(gateway.Key, automationGateway);
                }
            }

            config.gateways = gatewayConfig;
            Dictionary<string, AutomationDevice> deviceConfig = new Dictionary<string, AutomationDevice>();
            foreach (var device in devices)
            {
                var deviceObject = (JObject) device.Value;

                // A device is kept only if its gatewayId names a gateway accepted above; the null
                // check is already covered by IsNullOrEmpty.
                if (string.IsNullOrEmpty(deviceObject.Value<string>("gatewayId")) || deviceObject.Value<string>("gatewayId") == null || !gatewayConfig.Keys.Contains(deviceObject.Value<string>("gatewayId")))
                {
                    continue;
                }

                string typeName = deviceObject.Value<string>("type");
                // Devices without a type, or of type extScene in any case, are left out of the
                // result.
                if (string.IsNullOrEmpty(typeName) || typeName.Equals("extScene", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var caps = (JObject) deviceObject["capabilities"];

                AutomationDevice automationDevice = new AutomationDevice();
                // A non-empty "rename" takes priority over "name" for the display name.
                if (!string.IsNullOrEmpty(deviceObject.Value<string>("rename")))
                {
                    automationDevice.name = deviceObject.Value<string>("rename");
                }
                else
                {
                    automationDevice.name = deviceObject.Value<string>("name");
                }

                automationDevice.type = deviceObject.Value<string>("type");
                automationDevice.gatewayId = deviceObject.Value<string>("gatewayId");
                automationDevice.gatewayDeviceId = deviceObject.Value<string>("gatewayDeviceId");
                if (caps != null)
                {
                    automationDevice.capabilities = new AutomationCapabilities();

                    // Convert.ToBoolean turns a null string into false and parses "true"/"false"
                    // in any case; any other text throws. Because both reads share one try, a bad
                    // dimLevel also leaves dimUpDown at its default, e.g. dimLevel "yes" leaves
                    // both unset.
                    try
                    {
                        automationDevice.capabilities.dimLevel = Convert.ToBoolean(caps.Value<string>("dimLevel"));
                        automationDevice.capabilities.dimUpDown = Convert.ToBoolean(caps.Value<string>("dimUpDown"));
                    }
                    catch
                    {
                    }
                }

                // This variable lives across the group loop, so it keeps the array of the last
                // auto group that had one until another array replaces it.
                var deviceBelongsInGroup = new JArray();
                foreach (var item in groups)
                {
                    var val = (JObject) item.Value;

                    //isAuto checks whether group is auto group or not: its optional param added for old configs
                    if ((val["auto"] != null) && (bool) val["auto"])
                    {
                        // Only auto groups (auto present and true) are checked; the explicit bool
                        // cast throws, uncaught, if "auto" cannot be converted.
                        if (val["deviceIds"] is JArray)
                        {
                            deviceBelongsInGroup = (JArray) val["deviceIds"];
                        }
                        else
                        {
                            // Writes an empty array into the parsed group, so the group pass below
                            // finds a deviceIds array for this group.
                            val["deviceIds"] = new JArray();
                        }

                        // Device ids are compared as strings against the device's own key.
                        if (deviceBelongsInGroup.Select(d => (string) d).ToList().Contains(device.Key))
                        {
                            //caseta devices are defined only with "groupType"
                            if (val["groupType"] != null)
                            {
                                // The first auto group containing this device and having a
                                // groupType overrides the device type and ends the search;
                                // matching groups without groupType do not stop it.
                                automationDevice.type = (string) val["groupType"];
                                break;
                            }
                        }
                    }
                }

                // The interface is read only from a non-empty capabilities object; otherwise
                // deviceInterface keeps its default.
                if (caps != null && caps.HasValues)
                {
                    automationDevice.deviceInterface = caps.Value<string>("interface");
                }

                deviceConfig.Add(device.Key, automationDevice);
            }

            config.devices = deviceConfig;

            Dictionary<string, AutomationScene> AutomationSceneConfig = new Dictionary<string, AutomationScene>();
            // Each scene's key is also looked up in devices, so scenes share keys with device
            // entries.
            if (scenes != null)
            {
                foreach (var scene in scenes)
                {
                    AutomationScene automationScene = new AutomationScene();
                    JObject sceneObject = (JObject) scene.Value;

                    try
                    {
                        // A scene with no matching device leaves sceneDevice null, and the next
                        // line then throws into the empty catch, so gatewayId and the device-level
                        // version stay unset.
                        JObject sceneDevice = (JObject) devices[scene.Key];
                        automationScene.gatewayId = sceneDevice.Value<string>("gatewayId");
                        JObject sceneDeviceData = (JObject) sceneDevice["data"];
                        if (sceneDeviceData != null)
                        {
                            automationScene.SceneVersion = sceneDeviceData.Value<string>("hueAppVersion");
                        }
                    }
                    catch
                    {
                    }

                    automationScene.name = sceneObject.Value<string>("name");
                    automationScene.type = sceneObject.Value<string>("type");
                    automationScene.ImageUrl = sceneObject.Value<string>("image");
                    // A root-level data object overwrites the version taken from the device, even
                    // with null when the root data lacks the key; e.g. device data X and root data
                    // Y give Y.
                    JObject rootData = (JObject) jObject["data"];
                    if (rootData != null)
                    {
                        automationScene.SceneVersion = rootData.Value<string>("hueAppVersion");
                    }

                    AutomationSceneConfig.Add(scene.Key, automationScene);
                }
            }

            config.scenes = AutomationSceneConfig;


            Dictionary<string, AutomationProgram> programConfig = new Dictionary<string, AutomationProgram>();
            foreach (var program in programs)
            {
                var programObject = (JObject) program.Value;
                AutomationProgram automationProgram = new AutomationProgram();
                // When "devices" is missing, SelectToken returns null and Select throws;
                // activityId is already set by then, so the program keeps it and is still added
                // with devices at its default.
                try
                {
                    automationProgram.activityId = programObject.Value<string>("activityId");
                    automationProgram.devices = programObject.SelectToken("devices").Select(s => (string) s).ToList();
                }
                catch
                {
                }

                programConfig.Add(program.Key, automationProgram);
            }

            config.programs = programConfig;


            Dictionary<string, AutomationDeviceGroup> DeviceGroupConfig = new Dictionary<string, AutomationDeviceGroup>();
            // An empty groups object skips the whole pass and leaves the dictionary empty.
            if (groups.HasValues)
            {
                foreach (var group in groups)
                {
                    var groupObject = (JObject) group.Value;
                    bool auto = false;

                    // Groups with no properties at all are left out of the result.
                    if (groupObject.HasValues)
                    {
                        try
                        {
                            JToken tempAuto;
                            if(groupObject.TryGetValue("auto",out tempAuto))
                            {
                                // Value<string> turns a JSON true into "True", so the lowercase
                                // compare accepts both booleans and the string "true"; a null auto
                                // throws on ToLower and is caught, leaving auto false.
                                auto = groupObject.Value<string>("auto").ToLower() == "true";
                            }
                        }
                        catch
                        {
                            // Do nothing
                        }
                        
                        AutomationDeviceGroup deviceGroup = new AutomationDeviceGroup();
                        // Fields are set in order inside one try, so a missing deviceIds stops the
                        // block before type and auto are set; the group is still added with only
                        // its name.
                        try
                        {
                            deviceGroup.name = groupObject.Value<string>("name");
                            deviceGroup.deviceIds = groupObject.SelectToken("deviceIds").Select(s => (string) s).ToList();
                            deviceGroup.type = groupObject.Value<string>("groupType");
                            deviceGroup.auto = auto;
                        }
                        catch
                        {
                        }

                        DeviceGroupConfig.Add(group.Key, deviceGroup);
                    }
                }
            }

            config.groups = DeviceGroupConfig;
            return config;
        }
        /// <summary>
        /// Expects a top-level JSON array of account objects and maps each numeric AccountId to its
        /// capability list. Example:
        /// [{"AccountId":"42","UserHubCapabilities":[{"Name":"a","Status":"on"}]}] gives {42:
        /// [a/on]}. JArray.Parse throws, uncaught, on text that is not an array.
        /// </summary>
        public static Dictionary<long, List<Web.UserAccountDirector.UserHubCapability>> JObjectConvertForHouseholdCapabilities(
           string stream)
        {
            var userCapability = new Dictionary<long, List<Web.UserAccountDirector.UserHubCapability>>();
            JArray jObject = JArray.Parse(stream);
            if (jObject != null)
            {
                // Array elements that are not objects are skipped silently.
                foreach (JToken obj in jObject)
                {
                    if (obj is JObject)
                    {
                        var accountId = ((JObject)obj).Value<string>("AccountId");
                        var jcapability = ((JObject) obj)["UserHubCapabilities"];
                        if (jcapability != null)
                        {
                            List<Web.UserAccountDirector.UserHubCapability> capabilities = new List<Web.UserAccountDirector.UserHubCapability>();
                            foreach (var capability in jcapability)
                            {
                                // A capability that is not an object fails the cast and is skipped
                                // by the catch, so the other capabilities still count.
                                try
                                {
                                    capabilities.Add(new Web.UserAccountDirector.UserHubCapability()
                                    {
                                        Name = ((JObject) capability).Value<string>("Name"),
                                        Status = ((JObject) capability).Value<string>("Status"),
                                    });
                                }
                                catch
                                {
                                }
                            }

                            long value = 0;
                            // An account is added only if its id parses as a long and at least one
                            // capability was read; a repeated AccountId makes Dictionary.Add
                            // throw, uncaught.
                            if (!string.IsNullOrEmpty(accountId) && capabilities.Count > 0 && long.TryParse(accountId, out value))
                                userCapability.Add(value, capabilities);
                        }

                    }
                }
            }
            return userCapability;
        }
        /// <summary>
        /// API returns the JSON objects trying to split that and retrieve necessary details
        /// </summary>
        /// <param name="stream"></param> Rest API return
        /// <returns></returns>
        public static NestAuthorizationDetails JObjectOfNestAuthorizationDetails(string stream)
        {
            // A new object is returned even for null input, so callers never get null, only unset
            // fields.
            var authorizationDetails = new NestAuthorizationDetails();
            if (stream == null)
            {
                return authorizationDetails;
            }

            // Any exception not caught inside leads here, and the object filled so far is
            // returned; fields after the failing step stay unset.
            try
            {
                var jObject = JObject.Parse(stream);
                // completionUri, state and uri are required: if one is missing, the cast gives
                // null, ToString throws, and nothing after it is read.
                authorizationDetails.completionUri = ((JValue) jObject["completionUri"]).ToString();
                authorizationDetails.state = ((JValue) jObject["state"]).ToString();
                authorizationDetails.uri = ((JValue) jObject["uri"]).ToString();
                // lang and webPage share one try, so a missing lang also leaves webPage unset.
                try
                {
                    authorizationDetails.lang = ((JValue)jObject["lang"]).ToString();
                    authorizationDetails.webPage = ((JValue) jObject["webPage"]).ToString();
                }
                catch
                {
                    
                }

                // The gateway block runs only when "gateway" is an object; otherwise
                // authorizationDetails.gateway stays unset.
                if (((JObject) jObject["gateway"]) != null)
                {
                    var gateway = new Gateway();
                    //In nest we can replace structure with location. So that the code is unique for multiple gateway type; Replaced  structure with  location
                    try
                    {
                        gateway.structureId = ((JObject)jObject["gateway"]).Value<string>("structureId");
                    }
                    catch
                    {
                    }

                    try
                    {
                        gateway.locationId = ((JObject)jObject["gateway"]).Value<string>("locationId");
                    }
                    catch
                    {
                    }

                    try
                    {
                        gateway.status = ((JObject)jObject["gateway"]).Value<string>("status");
                    }
                    catch
                    {
                    }

                    try
                    {
                        gateway.manufacturer = ((JObject)jObject["gateway"]).Value<string>("manufacturer");
                    }
                    catch
                    {
                    }

                    try
                    {
                        gateway.model = ((JObject)jObject["gateway"]).Value<string>("model");
                    }
                    catch
                    {
                    }

                    try
                    {
                        gateway.product = ((JObject)jObject["gateway"]).Value<string>("product");
                    }
                    catch
                    {
                    }

                    // name, type, udn and urlBase have no own try, so an unconvertible value here
                    // jumps to the outer catch and skips the gateway assignment and all houses.
                    gateway.name = ((JObject) jObject["gateway"]).Value<string>("name");
                    gateway.type = ((JObject) jObject["gateway"]).Value<string>("type");
                    gateway.udn = ((JObject) jObject["gateway"]).Value<string>("udn");
                    gateway.urlBase = ((JObject) jObject["gateway"]).Value<string>("urlBase");

                    try
                    {
                        gateway.bridgeUrlBase = ((JObject)jObject["gateway"]).Value<string>("bridgeUrlBase");
                    }
                    catch
                    {
                        
                    }

                    try
                    {
                        gateway.bridgeId = ((JObject)jObject["gateway"]).Value<string>("bridgeId");
                    }
                    catch
                    {
                        
                    }

                    try
                    {
                        gateway.backendUrlBase = ((JObject)jObject["gateway"]).Value<string>("backendUrlBase");
                    }
                    catch
                    {
                    }
                    
                    authorizationDetails.gateway = gateway;

                }

                // Entries are looked for under "structures", then "locations", then "deviceInfo";
                // only the first one present is read.
                JObject houses = (JObject) jObject["structures"];

                //Caseta gateway returns a locations information instead of structures; So reading both "structures" and "locations"
                if (houses == null)
                {
                    houses = (JObject)jObject["locations"];
                }

                //Otherwise the entries are read from "deviceInfo" of the root object
                if (houses == null)
                {
                    houses = (JObject)jObject["deviceInfo"];
                }
                //Reading both "Structure" & "Locations" is necessary
                if (houses != null)
                {
                    authorizationDetails.Houses = new List<House>();
                    House house = new House();
                    DeviceInfo deviceInfo = new DeviceInfo();
                    // Each entry yields one House keyed by its property name; an entry whose value
                    // is not an object throws into the outer catch and ends the list.
                    foreach (var nestHouse in houses)
                    {
                        house = new House();
                        deviceInfo = new DeviceInfo();

                        house.Id = nestHouse.Key;
                        house.Name = nestHouse.Value.Value<string>("name");

                        // An entry with no name falls back to LockName for the house name and also
                        // gets a DeviceInfo filled from the lock fields.
                        if(string.IsNullOrEmpty(house.Name))
                        {
                            try
                            {
                                house.Name = nestHouse.Value.Value<string>("LockName");
                                deviceInfo.LockName = nestHouse.Value.Value<string>("LockName");
                                deviceInfo.UserType = nestHouse.Value.Value<string>("UserType");
                                deviceInfo.MacAddress = nestHouse.Value.Value<string>("macAddress");
                                deviceInfo.HouseID = nestHouse.Value.Value<string>("HouseID");
                                deviceInfo.HouseName = nestHouse.Value.Value<string>("HouseName");
                                house.DeviceInformation = deviceInfo;
                            }
                            catch
                            {
                            }
                        }

                        // When the entry has no udn and the gateway type matches the enum member
                        // in any case, a udn is built as the member name, a hyphen and the house
                        // Id, e.g. Id "abc" gives "<member name>-abc". With no gateway or no
                        // gateway type, the check throws and the udn stays unset; an entry that
                        // has its own udn short-circuits the check and keeps that value.
                        try
                        {
                            //Here there is no "UDN" provided in case of remotes(myharmony and provisioned harmony remotes)
                            //Because of this exception we are not able to retrieve the devices.
                            if (nestHouse.Value.Value<string>("udn") == null &&
                                authorizationDetails.gateway.type.ToLower() == GatewayType.qivicon.ToString().ToLower())
                            {
                                house.udn = string.Format("{0}-{1}", GatewayType.qivicon.ToString(), house.Id);
                            }
                            else
                            {
                                house.udn = nestHouse.Value.Value<string>("udn");
                            }
                        }
                        catch
                        {
                        }
                        authorizationDetails.Houses.Add(house);
                    }
                }
            }
            catch
            {
            }

            // May hold a partial result, since every failure inside is swallowed.
            return authorizationDetails;
        }

        /// <summary>
        /// Derive the current streams from the raw response data
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static List<string> JObjectConvertForCurrentStreams(string stream)
        {
            // Returns names from the "current" array, lowercased and trimmed, e.g. [" HDMI1 ",
            // "Tv"] gives ["hdmi1", "tv"].
            List<string> currentStreams = new List<string>();
            try
            {
                JObject jObject = JObject.Parse(stream);
                if (jObject != null)
                {
                    JArray jArray = (JArray)jObject["current"];
                    if(jArray != null)
                    {
                        foreach (JToken jToken in jArray)
                        {
                            // A null element throws on ToLower, and the catch keeps the names
                            // added before it, so the list can be partial.
                            currentStreams.Add(((string)jToken).ToLower().Trim());
                        }
                    }
                }
            }
            catch
            {
                
            }

            // Null or invalid input, a missing key, or a non-array value all end in an empty or
            // partial list, never an exception.
            return currentStreams;
        }

        /// <summary>
        /// Derive the available streams from the raw response data
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static List<string> JObjectConvertForAvailableStreams(string stream)
        {
            // Works like JObjectConvertForCurrentStreams but reads the "available" array.
            List<string> availableStreams = new List<string>();
            try
            {
                JObject jObject = JObject.Parse(stream);
                if (jObject != null)
                {
                    JArray jArray = (JArray)jObject["available"];
                    if (jArray != null)
                    {
                        foreach (JToken jToken in jArray)
                        {
                            // Each name is lowercased and trimmed so it can be compared with the
                            // current list in the same form.
                            availableStreams.Add(((string)jToken).ToLower().Trim());
                        }
                    }
                }
            }
            catch
            {
                
            }
            return availableStreams;
        }

        /// <summary>
        /// Derive the remote firmware version from the raw response data
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static Tuple<string, string> JObjectConvertForRemoteFirmwareVersion(string stream)
        {
            // Stays null when parsing fails or when "current" or "latest" is missing, so null
            // means no pair could be read.
            Tuple<string, string> firmwareVersions = null;
            try
            {
                // The text is parsed once per value; a missing sysBuild gives null without an
                // exception, so the pair may hold null items.
                string current = JObject.Parse(stream).Value<JToken>("current").Value<string>("sysBuild");
                string latest = JObject.Parse(stream).Value<JToken>("latest").Value<string>("sysBuild");
                firmwareVersions = new Tuple<string, string>(current, latest);
            }
            catch
            {
                
            }

            // Returns (current build, latest build) in that order.
            return firmwareVersions;
        }
    }
}
