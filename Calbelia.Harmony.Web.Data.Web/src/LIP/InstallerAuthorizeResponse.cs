/*
 * Property bag for an installer authorization response whose snake_case and mixed-case names are
 * kept exactly as written; isOOH is a nullable Boolean so it can hold no value.
 */
using System;

namespace Calbelia.Harmony.Web.Data.Web.LIP
{
    public class InstallerAuthorizeResponse
    {
        /// <summary>
        /// Typed as Object, so it accepts whatever shape is assigned or deserialized.
        /// </summary>
        public Object access_policy { get; set; }
        public String access_token { get; set; }
        public String account_id { get; set; }
        public String email { get; set; }
        public String id_token { get; set; }
        public String installer_id { get; set; }
        public String hpToken { get; set; }
        public Nullable<Boolean> isOOH { get; set; }
    }
}
