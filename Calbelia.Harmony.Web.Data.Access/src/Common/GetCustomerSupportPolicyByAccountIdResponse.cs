namespace Calbelia.Harmony.Web.Data.Common
{
    /// <summary>
    /// The account's support policy as the REST platform returns it (the body of
    /// GetCustomerSupportPolicyByAccountIdResult): warranty state and the discontinued-product offer.
    /// </summary>
    public class GetCustomerSupportPolicyByAccountIdResponse
    {
        public bool HardwareSupportStatus { get; set; }

        public string EOLDate { get; set; }

        public string PromoCode { get; set; }

        public string Discount { get; set; }

        public string WarrantyFormLink { get; set; }

        /// <summary>
        /// The promo code as received, kept when PromoCode is masked; not part of the reply.
        /// </summary>
        internal string _promoCodeCopy;
    }
}
