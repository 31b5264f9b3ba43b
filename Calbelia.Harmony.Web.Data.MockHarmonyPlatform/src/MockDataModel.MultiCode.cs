namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.ObjectModel;
    using Device = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device;

    /// <summary>
    /// An account whose product sets up a device of several code sets on the newer route.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddMultiCodeAccounts()
        {
            // A Harmony 300 (skin 78) whose product has the multiple code set-up (HARMONY_EXT_MULTIPLE_CODE_SETUP): with
            // the page's multiCodeAddDeviceFlow, a match of several code sets leads to the multi-code information page.
            AddAccount(690, "MultiCode", "Remote", "multicodeuser", 90, 78, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID] });
            ProductCapabilities[690] = new[] { "HARMONY_EXT_MULTIPLE_CODE_SETUP" };
        }
    }
}
