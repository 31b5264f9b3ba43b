/*
 * Holds the three REST endpoint addresses that HarmonyPlatformServices fills in from discovery,
 * exposed to other code through IRestApiProvider. The setters are internal, so only this assembly
 * can set them.
 */
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Implementation
{
    public class RestApiProvider : IRestApiProvider
    {
        /// <summary>
        /// Each address starts as an empty string, so a getter returns "" and never null until
        /// HarmonyPlatformServices assigns the discovered value.
        /// </summary>
        private string m_PushServerAddress = string.Empty;
        public string PushServerAddress
        {
            get
            {
                return m_PushServerAddress;
            }
            internal set
            {
                m_PushServerAddress = value;
            }
        }

        private string m_SoftwareUpdateServiceAddress = string.Empty;
        public string SoftwareUpdateServiceAddress
        {
            get
            {
                return m_SoftwareUpdateServiceAddress;
            }
            internal set
            {
                m_SoftwareUpdateServiceAddress = value;
            }
        }

        private string m_SoftWareUpdateService_FeaturesAddress = string.Empty;
        public string SoftWareUpdateService_FeaturesAddress
        {
            get
            {
                return m_SoftWareUpdateService_FeaturesAddress;
            }
            internal set
            {
                m_SoftWareUpdateService_FeaturesAddress = value;
            }
        }
    }
}
