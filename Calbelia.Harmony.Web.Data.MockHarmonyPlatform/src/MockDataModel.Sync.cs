namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System;
    using System.Linq;

    /// <summary>
    /// Whether the user's configuration changed since the remote was last synced, and the
    /// changes to the user's devices.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>
        /// Set by each save of devices, activities, button maps and remote settings through the
        /// mocks; cleared when a sync is registered.
        /// </summary>
        public bool ConfigurationChanged { get; set; }

        /// <summary>
        /// Writes the name, manufacturer and model given (where not null) to every held user device
        /// with that id, its delays, its command repeats and its port.
        /// </summary>
        public void UpdateUserDevice(long deviceId, string name, string manufacturer, string model, int interKeyDelay, int interDeviceDelay, int pressMinRepeats, int controlPort)
        {
            var devices = UserDevices.Values.Concat(Accounts.Where(a => a.Devices != null).SelectMany(a => a.Devices))
                .Where(d => d.Id != null && Convert.ToInt64(d.Id.Value) == deviceId).Distinct().ToList();
            foreach (var device in devices)
            {
                device.Name = name ?? device.Name;
                device.Manufacturer = manufacturer ?? device.Manufacturer;
                device.Model = model ?? device.Model;
                device.InterKeyDelay = interKeyDelay;
                device.InterDeviceDelay = interDeviceDelay;
                device.PressMinRepeats = pressMinRepeats;
                device.ControlPort = controlPort;
            }
            ConfigurationChanged = true;
        }

        /// <summary>
        /// The account of the user signed in, as the account manager answers GetMyAccount: the
        /// one with that email, else the first.
        /// </summary>
        public HarmonyPlatform.AccountManager.Account SignedInAccount
        {
            get
            {
                return Accounts.FirstOrDefault(a => a.Properties != null && Equals(a.Properties.Email, LoggedInUserName)) ?? Accounts[0];
            }
        }
    }
}
