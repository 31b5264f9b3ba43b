namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System.Collections.ObjectModel;
    using Device = Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device;

    /// <summary>
    /// An account whose sign-in shows the welcome of the guided set-up: its remote is registered but not set up yet.
    /// </summary>
    public partial class MockDataModel
    {
        private void AddWelcomeAccounts()
        {
            // A Harmony remote (skin 79) registered to the account, never synced, with no devices, that is not the
            // account's active remote: the sign-in finds no active remote and shows the welcome, whose Next reads the
            // product of the account's remote.
            AddAccount(624, "Welcome", "Remote", "welcomeuser", 24, 79, new ObservableCollection<Device>());
            m_Accounts[m_Accounts.Count - 1].Remotes[0].IsActiveRemote = false;
        }
    }
}
