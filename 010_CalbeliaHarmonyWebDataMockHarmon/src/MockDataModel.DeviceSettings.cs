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
    /// device capabilities and catalogue entries that the add device task's settings and input pages check (added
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
        }
    }
}
