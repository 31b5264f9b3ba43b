/*
 * Property bag describing a discontinued product, its replacement details, links and storage
 * paths, with no logic of its own.
 */
namespace Calbelia.Harmony.Web.Library.Common
{
    public class DiscontinuedProduct
    {
        public string ProductName { get; set; }
        public int SkinId { get; set; }

        /// <summary>
        /// Nothing here ties HasReplacement to ReplacementProduct; either may be set without the
        /// other.
        /// </summary>
        public bool HasReplacement { get; set; }
        public string ReplacementProduct { get; set; }
        public string HarmonyCustomerCareUrl { get; set; }
        public string GotoCalbeliaUrl { get; set; }
        public string MoreInfoUrl { get; set; }
        public bool OutOfWarrantyFreeReplacement { get; set; }

        public string LogName { get; set; }
        /// <summary>
        /// These path strings are stored as given, with no validation or joining in this class.
        /// </summary>
        public string S3BucketPath_add_device_ww { get; set; }
        public string S3BucketPath_add_device_wow { get; set; }
        public string S3BucketPath_ex_device_ww { get; set; }
        public string S3BucketPath_ex_device_wow { get; set; }
        public string S3BucketPath_device_eol { get; set; }
        public string S3BucketPath_support_content { get; set; }
    }    
}
