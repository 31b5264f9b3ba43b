using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using Web = Calbelia.Harmony.Web.Data.Web;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// The upgraded product's account: a hub (product 97) to which a smart control remote (98) was added, so its product
    /// is now 97.98 while the account's original product stays 97, as the platform answers them.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddUpgradedProductAccounts()
        {
            // a hub (skin 99, sold as product 97) extending its remote (mode 6), synced before, with a TV, talking to the PC
            // over CDC (HailFrequency), whose product discovers its remote over inline HID
            AddAccount(681, "Upgraded", "Hub", "upgradeduser", 80, HubSkinId, new ObservableCollection<Device> { UserDevices[TV_USERDEVICE_ID] });
            m_Accounts[m_Accounts.Count - 1].ProductIdentifier = "97.98";
            m_Accounts[m_Accounts.Count - 1].OriginalProductIdentifier = "97";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].OriginalProductIdentifier = "97";
            m_Accounts[m_Accounts.Count - 1].Remotes[0].Mode = (int)Web.Mode.RemoteExtender;
            m_Accounts[m_Accounts.Count - 1].Remotes[0].LastSyncDate = "12/12/2008";
            ProductCapabilities[681] = new[] { "HailFrequency", "InlineHidDiscoverableCapable" };
        }
    }
}
