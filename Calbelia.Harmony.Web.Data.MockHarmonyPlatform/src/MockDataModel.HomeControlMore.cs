using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using DeviceType = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType;
using Web = Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// A multi-code device: a catalogue model sold with more than one IR code set (IR language), which the
    /// language detection tells apart by the command the remote learns from the device's own remote (its power button);
    /// a hub whose product groups the home control devices added in the add device task's guided flow.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>The catalogue's multi-code TV.</summary>
        public const long MULTICODE_PUBLICDEVICE_ID = 5150;

        /// <summary>The IR code set user's copy of it, set up with the first code set.</summary>
        public const long MULTICODE_USERDEVICE_ID = 5151;

        /// <summary>The IR languages of each multi-code model, by public device id: each language's id and the command
        /// only it has, which the language detection asks in this order.</summary>
        public Dictionary<long, Dictionary<long, string>> IrLanguages { get; } = new Dictionary<long, Dictionary<long, string>>
        {
            { MULTICODE_PUBLICDEVICE_ID, new Dictionary<long, string> { { 5152, "PowerToggle" }, { 5153, "PowerOn" } } },
            // the Acme MC-5001 of the older multi-code route
            { 5001, new Dictionary<long, string> { { 5002, "PowerToggle" }, { 5003, "PowerOn" } } }
        };

        /// <summary>The ZigBee and Z-Wave models the platform's device manager lists (its manufacturers' zigbee_zwave): each
        /// one's id, manufacturer, model, friendly name and capability numbers (39 a lock, 44 a light bulb).</summary>
        public JArray ZigBeeZWaveModels { get; } = new JArray(
            new JObject { { "id", 5160 }, { "name", "Yale" }, { "manufacturer", "Yale" }, { "model", "YRD226" }, { "friendlyName", "Yale Assure Lock" }, { "capabilities", new JArray(39) } },
            new JObject { { "id", 5161 }, { "name", "Yale" }, { "manufacturer", "Yale" }, { "model", "YRD256" }, { "friendlyName", "Yale Assure Lock" }, { "capabilities", new JArray(39) } },
            new JObject { { "id", 5162 }, { "name", "Sylvania" }, { "manufacturer", "Sylvania" }, { "model", "73693" }, { "friendlyName", "Lightify A19" }, { "capabilities", new JArray(44) } });

        /// <summary>The model's language of the first of these commands that one of its languages has; none: 0.</summary>
        public long IrLanguageOf(long publicDeviceId, IEnumerable<string> learnedCommands)
        {
            Dictionary<long, string> languages;
            return IrLanguages.TryGetValue(publicDeviceId, out languages) ? learnedCommands.Select(name => languages.FirstOrDefault(l => l.Value == name).Key).FirstOrDefault(id => id != 0) : 0;
        }

        private void AddHomeControlMoreAccounts()
        {
            // An IR code set user: a Harmony 650 whose product has the device settings of an audio/video remote and the
            // device language identification, with a multi-code TV (IR, the model's first code set).
            var tv = CreateDevice(MULTICODE_USERDEVICE_ID, "Vistelle", "VT-55M", "Vistelle VT-55M", DeviceType.Television.ToString());
            tv.Transport = 1;
            tv.IsMultiCode = true;
            tv.ParentDevice = new PublicGlobalDeviceId { Value = MULTICODE_PUBLICDEVICE_ID };
            tv.GlobalLanguageVersionId = new GlobalLanguageVersionId { Value = 5152 };
            AddAccount(654, "Code", "Set", "ircodeuser", 54, Harmony650SkinId, new ObservableCollection<Device> { tv });
            ProductCapabilities[654] = new[] { "AudioVideo", "DeviceLanguageIdentificationFlow" };

            // A guided group user: a Harmony Hub (skin 99) in hub mode on Wi-Fi whose product groups its home control
            // devices (as groupsuser's, the configuration of the hub's four lights loaded in the gallery) and offers the
            // groups in the add device task's guided flow (DeviceGroups).
            AddAccount(655, "Guided", "Groups", "groupadduser", 55, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            RemoteSettings[55] = new HarmonyPlatform.UserAccountDirector.RemoteSettings { Settings = new ObservableCollection<HarmonyPlatform.UserAccountDirector.RemoteSetting>
                { new HarmonyPlatform.UserAccountDirector.RemoteSetting { Name = "IsWiFiEnabled", SettingId = 6, Values = new ObservableCollection<string> { "True" } } } };
            ProductCapabilities[655] = new[] { "IsGroupingSupported", "ACL3_MERGED", "SupportsHAProtocols", "HomeAutomation", "DeviceGroups" };
        }

        private void AddHomeControlMoreCatalogue()
        {
            AddDevice(MULTICODE_PUBLICDEVICE_ID, "Vistelle", "VT-55M", DeviceType.Television, "55 LED TV, two IR code sets", "");
            m_PublicDevices[m_PublicDevices.Count - 1].IsMultiCode = true;
        }
    }
}
