namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    /// <summary>
    /// Whether the user's configuration changed since the remote was last synced.
    /// </summary>
    public partial class MockDataModel
    {
        /// <summary>
        /// Set by each save of devices, activities, button maps and remote settings through the
        /// mocks; cleared when a sync is registered.
        /// </summary>
        public bool ConfigurationChanged { get; set; }
    }
}
