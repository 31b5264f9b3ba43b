namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// An automation configuration as fetched: the configuration, the ETag it was served with
    /// (sent back when it is saved) and the account it was fetched for.
    /// </summary>
    public class AutomationConfigData
    {
        public AutomationConfig AutomationConfig { get; set; }

        public string ETag { get; set; }

        public AccountId CurrentAccountId { get; set; }
    }
}
