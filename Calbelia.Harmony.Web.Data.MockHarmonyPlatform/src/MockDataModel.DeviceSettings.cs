using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicDeviceSearchMatch;
using PublicGlobalDeviceId = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId;
using Web = Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// A device's settings and inputs as a returning user changes them, and private devices: the accounts, products,
    /// device capabilities and catalogue entries that the add device task's settings, input and zones pages check (added
    /// after the catalogue, whose list the device data makes anew).
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>The settings user's TV, taught its next input and power commands on its remote before.</summary>
        public const long SETTINGS_TV_USERDEVICE_ID = 5000;

        private void AddDeviceSettingsAccounts()
        {
            UserDevices.Add(SETTINGS_TV_USERDEVICE_ID, CreateDevice(SETTINGS_TV_USERDEVICE_ID, "Sony", "KdL-46EX5", "Sony KdL-46EX5", HarmonyPlatform.DeviceManager.DeviceType.Television.ToString()));
            // The devices that switch inputs can be told their inputs (the settings' input option).
            foreach (Device device in UserDevices.Values.Where(d => d.DeviceCapabilitiesWithPriority.Any(c => c.DeviceCapability == DeviceCapabilityType.InputSwitching)))
            {
                device.DeviceCapabilitiesWithPriority.Add(new PrioritizedDeviceCapability { DeviceCapability = (DeviceCapabilityType)(int)Web.DeviceCapabilityType.CanDoInput, Priority = device.DeviceCapabilitiesWithPriority.Count });
            }

            // A Harmony 700 user (its product leads a device's inputs through the input pages) with a TV of its own.
            AddAccount(640, "Settings", "Remote", "settingsuser", 40, Harmony700SkinId, new ObservableCollection<Device> { UserDevices[SETTINGS_TV_USERDEVICE_ID] });
            AddInputs(SETTINGS_TV_USERDEVICE_ID, "HDMI 1", "HDMI 2", "Component");
            // The same remote whose product asks whether a device is left powered on (the same TV).
            AddAccount(641, "PoweredOn", "Remote", "poweredonuser", 41, Harmony700SkinId, new ObservableCollection<Device> { UserDevices[SETTINGS_TV_USERDEVICE_ID] });
            ProductCapabilities[641] = new[] { "LeavePoweredOn" };
            // The same remote and TV in a country where SCART is the usual connector.
            AddAccount(642, "Scart", "Remote", "scartuser", 42, Harmony700SkinId, new ObservableCollection<Device> { UserDevices[SETTINGS_TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].Properties.CountryType = CountryType.UK;
            // A catalogue TV that answers to several code sets (a multi-code match).
            PublicDevices.Add(new PublicDeviceSearchMatch { Id = new PublicGlobalDeviceId { Value = 5001L, IsPersisted = false }, Manufacturer = "Acme",
                DeviceModel = "MC-5001", DeviceType = HarmonyPlatform.DeviceManager.DeviceType.Television, Description = "TV of several code sets", DisplayText = "", IsMultiCode = true });
            foreach (string command in new[] { "InputNext", "PowerOn", "PowerOff" })
            {
                AddTaughtCommand(SETTINGS_TV_USERDEVICE_ID, command);
            }
            // learned from its own remote's infrared
            foreach (HarmonyPlatform.DeviceManager.Command command in m_TaughtCommands[SETTINGS_TV_USERDEVICE_ID])
            {
                command.TransportType = "IR";
            }
            // A Harmony Hub in hub mode whose product controls a receiver's zones, and the catalogue's multi-zone receiver
            // (on the network) with its zones, the receiver's child devices.
            AddAccount(643, "Zones", "Hub", "zonesuser", 43, HubSkinId, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = Web.Remote.RemoteMode.HubMode;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            ProductCapabilities[643] = new[] { "multizone_control", "MultiZone" };
            PublicDevices.Add(new PublicDeviceSearchMatch { Id = new PublicGlobalDeviceId { Value = 5050L, IsPersisted = false }, Manufacturer = "Acme",
                DeviceModel = "AVR-5050", DeviceType = HarmonyPlatform.DeviceManager.DeviceType.StereoReceiver, Description = "Multi-zone receiver", DisplayText = "Main Zone" });
            for (int zone = 2; zone <= 3; zone++)
            {
                PublicDevices.Add(new PublicDeviceSearchMatch { Id = new PublicGlobalDeviceId { Value = 5049L + zone, IsPersisted = false }, Manufacturer = "Acme",
                    DeviceModel = "AVR-5050-Z" + zone, DeviceType = HarmonyPlatform.DeviceManager.DeviceType.StereoReceiver, Description = "Multi-zone receiver's zone", DisplayText = "Zone " + zone, ParentDeviceId = 5050L });
            }
            NetworkCapabilities[5050] = new[] { "DCAP_IP_KEYPRESS", "MultiZone" };
            // the mock's own data, not a change that a remote must sync
            ConfigurationChanged = false;
        }
    }
}
