/*
 * Mock REST API provider with no addresses: reading any of its three address properties throws
 * NotImplementedException.
 */
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    public class MockRestApiProvider : IRestApiProvider
    {
        #region IRestApiProvider Members

        public string PushServerAddress
        {
            get { throw new System.NotImplementedException(); }
        }

        public string SoftwareUpdateServiceAddress
        {
            get { throw new System.NotImplementedException(); }
        }

        public string SoftWareUpdateService_FeaturesAddress
        {
            get { throw new System.NotImplementedException(); }
        }

        #endregion
    }
}
