namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A customer-support policy of a product, as kept per account under the policy data state
    /// key; a positive HardwareSupportDays means the product is still under warranty.
    /// </summary>
    public class CSPolicy
    {
        public int HardwareSupportDays { get; set; }
    }
}
