/*
 * Keeps the service addresses found by discovery and hands out one cached client proxy per
 * platform service, each pointed at its discovered address. LoadServices or UpdateServices must
 * run before any client getter. This is because AddressOf reads the service map without a null
 * check and throws InvalidOperationException for an identifier that is missing from it. Each
 * getter builds its client on first access and reuses it afterwards, so a later change to the map
 * does not move an existing client to a new address. All clients except the authentication and
 * discovery ones get SoapClientEndPointBehavior, so their requests pass through
 * ClientCookieInspector. The class is used as a process-wide singleton through Instance.
 */
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Authentication;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.InfraredAnalysisManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.CompileManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductManager;
using System.ServiceModel.Description;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.SecurityDirector;
using  Calbelia.Harmony.Web.Data.HarmonyPlatform.Implementation;
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery
{
    public class HarmonyPlatformServices
    {
        private const string HARMONY_PATH = "HarmonyPlatform";
        private const string ACTIVITY_PATH = "ActivityPlatform";
        private const string SYNC_PATH = "SyncPlatform";
        private const string IR_PATH = "InfraredAnalysisPlatform";
        private const string FEATURE_PATH = "UserFeaturePlatform";
        private const string INTERNAL_PATH = "InternalHarmonyPlatform";
        private const string BUTTON_MAPPING_PATH = "UserButtonMappingPlatform";
        private const string USER_ACCOUNTDIRECTOR_PATH = "UserAccountDirectorPlatform";

        /// <summary>
        /// Maps a service identifier to its description. LoadServices replaces the map, and
        /// UpdateServices only adds to it. The field stays null until one of them runs.
        /// </summary>
        private IDictionary<string, ServiceDescription> m_services;

        private AuthenticationServiceClient m_authenticationService;
        /// <summary>
        /// Returns the live map itself, so callers see later additions and can change it.
        /// </summary>
        public IDictionary<string, ServiceDescription> RestApiServices
        {
            get
            {
                return m_services;
            }
        }
        public AuthenticationServiceClient AuthenticationServiceClient
        {
            get
            {
                if (m_authenticationService == null)
                {
                    // Built without SoapClientEndPointBehavior, so authentication calls skip the
                    // transaction-id headers and the cookie check. Login can therefore run before
                    // any cookie exists.
                    m_authenticationService = new AuthenticationServiceClient("BasicHttpBinding_AuthenticationService", AddressOf("AuthenticationService"));
                }
                return m_authenticationService;
            }
        }

        private AccountManagerClient m_accountManager;
        public AccountManagerClient AccountManagerClient
        {
            get
            {
                if (m_accountManager == null)
                {
                    // The first argument picks the named endpoint configuration, and the second
                    // overrides its address with the discovered one.
                    m_accountManager = new AccountManagerClient("AccountManagerBasicHttp", AddressOf("AccountManager"));
                    // The behavior is added at creation, before the client opens a channel, so the
                    // cookie inspector takes part in every call made through this client.
                    m_accountManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_accountManager;
            }
        }

        private DeviceManagerClient m_deviceManager;
        public DeviceManagerClient DeviceManagerClient
        {
            get
            {
                if (m_deviceManager == null)
                {
                    m_deviceManager = new DeviceManagerClient("DeviceManagerBasicHttp", AddressOf("DeviceManager"));
                    m_deviceManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_deviceManager;
            }
        }


        private RemoteManagerClient m_remoteManager;
        public RemoteManagerClient RemoteManagerClient
        {
            get
            {
                if (m_remoteManager == null)
                {
                    m_remoteManager = new RemoteManagerClient("RemoteManagerBasicHttp", AddressOf("RemoteManager"));
                    m_remoteManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_remoteManager;
            }
        }

        private InfraredAnalysisManagerClient m_infraredAnalysisManager;
        public InfraredAnalysisManagerClient InfraredAnalysisManagerClient
        {
            get
            {
                if (m_infraredAnalysisManager == null)
                {
                    m_infraredAnalysisManager = new InfraredAnalysisManagerClient("InfraredAnalysisManagerBasicHttp", AddressOf("InfraredAnalysisManager"));
                    m_infraredAnalysisManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_infraredAnalysisManager;
            }
        }

        private ActivityManagerClient m_activityManager;
        public ActivityManagerClient ActivityManagerClient
        {
            get
            {
                if (m_activityManager == null)
                {
                    m_activityManager = new ActivityManagerClient("ActivityManagerBasicHttp", AddressOf("ActivityManager"));
                    m_activityManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_activityManager;
            }
        }

        private GlobalDeviceManagerClient m_globalDeviceManager;
        public GlobalDeviceManagerClient GlobalDeviceManagerClient
        {
            get
            {
                if (m_globalDeviceManager == null)
                {
                    m_globalDeviceManager = new GlobalDeviceManagerClient("GlobalDeviceManagerBasicHttp", AddressOf("GlobalDeviceManager"));
                    m_globalDeviceManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_globalDeviceManager;
            }
        }

        private CompileManagerClient m_compileManager;
        public CompileManagerClient CompileManagerClient
        {
            get
            {
                if (m_compileManager == null)
                {
                    m_compileManager = new CompileManagerClient("CompileManagerBasicHttp", AddressOf("CompileManager"));
                    m_compileManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_compileManager;
            }
        }
        
        private UserFeatureManagerClient m_userFeatureManager;
        public UserFeatureManagerClient UserFeatureManagerClient
        {
            get
            {
                if (m_userFeatureManager == null)
                {
                    m_userFeatureManager = new UserFeatureManagerClient("UserFeatreManagerBasicHttp", AddressOf("UserFeatureManager"));
                    m_userFeatureManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_userFeatureManager;
            }
        }

        private UserButtonMappingManagerClient m_userButtonMappingManager;
        public UserButtonMappingManagerClient UserButtonMappingManagerClient
        {
            get
            {
                if (m_userButtonMappingManager == null)
                {
                    m_userButtonMappingManager = new UserButtonMappingManagerClient("UserButtonMappingManagerBasicHttp", AddressOf("UserButtonMappingManager"));
                    m_userButtonMappingManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_userButtonMappingManager;
            }
        }

        private DeletionManagerClient m_deletionManager;
        public DeletionManagerClient DeletionManagerClient
        {
            get
            {
                if (m_deletionManager == null)
                {
                    m_deletionManager = new DeletionManagerClient("DeletionManagerHttp", AddressOf("DeletionManager"));
                    m_deletionManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_deletionManager;
            }
        }

        private UserAccountDirectorClient m_userAccountDirector;
        public UserAccountDirectorClient UserAccountDirectorClient
        {
            get
            {
                if (m_userAccountDirector == null)
                {
                    m_userAccountDirector = new UserAccountDirectorClient("UserAccountDirectorBasicHttp", AddressOf("UserAccountDirector"));
                    m_userAccountDirector.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_userAccountDirector;
            }
        }

        private ProductManagerClient m_productManager;
        public ProductManagerClient ProductManagerClient
        {
            get
            {
                if (m_productManager == null)
                {
                    // Resolved under the discovery key "ProductsManager", so that exact identifier
                    // must be in the map.
                    m_productManager = new ProductManagerClient("ProductManagerBasicHttp", AddressOf("ProductsManager"));
                    m_productManager.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return m_productManager;
            }
        }

        private DiscoveryClient m_discoveryService;
        public DiscoveryClient DiscoveryClient
        {
            get
            {
                if (m_discoveryService == null)
                {
                    // Like the authentication client, this one has no cookie-inspector behavior.
                    m_discoveryService = new DiscoveryClient("DiscoveryBasicHttp", AddressOf("Discovery"));
                }
                return m_discoveryService;
            }
        }
       
        public string DiscoveryUrl
        {
            get
            {
                // Reading this creates the discovery client if needed, so it too requires a
                // "Discovery" entry in the map.
                return DiscoveryClient.Endpoint.Address.Uri.AbsoluteUri;
            }
        }

        private SecurityClient securityClient;
        public SecurityClient SecurityClient
        {
            get
            {
                if (securityClient == null)
                {
                    securityClient = new SecurityClient("SecurityDirectorBasicHttp", AddressOf("Security"));
                    securityClient.Endpoint.EndpointBehaviors.Add(new SoapClientEndPointBehavior());
                }
                return securityClient;
            }
        }
        private RestApiProvider m_restApiProvider;
        public RestApiProvider RestApiProvider
        {
            get
            {
                // Called on every read, but it builds the provider only on the first one, so the
                // same instance is returned afterwards.
                UpdateRestApiProvider();
                return m_restApiProvider;
            }
        }
        



        private static HarmonyPlatformServices m_Instance;

        /// <summary>
        /// Lazily creates the single shared instance on first access.
        /// </summary>
        public static HarmonyPlatformServices Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new HarmonyPlatformServices();
                }
                return m_Instance;
            }
        }
        /// <summary>
        /// This is the entry point of service fetch from DiscoveryService. This is the first method to call from
        /// DataPartition for all module. This will maintain list of all services.
        /// </summary>
        /// <param name="services"></param>
        public void LoadServices(IDictionary<string, ServiceDescription> services)
        {
            // A null argument becomes an empty map, which leaves HasServicesLoaded false instead
            // of causing a null reference later. Any existing entries are discarded, not merged.
            m_services = services == null ? new Dictionary<string, ServiceDescription>() : services;
        }

        /// <summary>
        /// This is an entry point of service method to update the existing services. This is responsible to add everytime system found
        /// new service available.
        /// </summary>
        /// <param name="services"></param>
        public void UpdateServices(IDictionary<string, ServiceDescription> services)
        {
            // A null argument is ignored and leaves the current map unchanged.
            if (services == null)
                return;
            if (m_services == null)
            {
                m_services = new Dictionary<string, ServiceDescription>();
            }
            foreach (var service in services)
            {
                // Existing keys are never overwritten. For example, a current map {A} updated with
                // {A', B} becomes {A, B}, and the old address of A stays.
                if (!m_services.ContainsKey(service.Key))
                    m_services.Add(service);
            }
        }
        /// <summary>
        /// Public access to the same lookup used for the clients, so it throws the same way for an
        /// unknown identifier.
        /// </summary>
        public string AddressOfIdentifier(string identifier)
        {
            return AddressOf(identifier);
        }
        public bool HasServicesLoaded
        {
            get
            {
                // True only once the map holds at least one entry. An empty map from a null
                // LoadServices argument counts as not loaded.
                return m_services != null && m_services.Count > 0;
            }
        }
        /// <summary>
        /// Fills the provider's three addresses once, from the discovery identifiers for the push
        /// API and for the two software-update endpoints. All three identifiers must be present.
        /// </summary>
        private void UpdateRestApiProvider()
        {
            if (m_restApiProvider == null)
            {
                m_restApiProvider = new RestApiProvider();
                m_restApiProvider.PushServerAddress = AddressOf("WebPushService/Api");
                m_restApiProvider.SoftwareUpdateServiceAddress = AddressOf("SoftwareUpdateService/Latest");
                m_restApiProvider.SoftWareUpdateService_FeaturesAddress = AddressOf("SoftwareUpdateService/Features");
            }

        }
        /// <summary>
        /// This method act as an internal interface to derive any service address through identifier addressing.
        /// </summary>
        /// <param name="endpointName">Service endpoint identifier</param>
        /// <returns>Endpoint address</returns>
        private string AddressOf(string endpointName)
        {
            ServiceDescription serviceDesc;
            // Throws InvalidOperationException naming the identifier when it is not in the map.
            // Since the map is read directly, a call made before any load fails with a null
            // reference instead.
            if (!m_services.TryGetValue(endpointName, out serviceDesc))
                throw new System.InvalidOperationException("Unknown endpoint " + endpointName);

            return serviceDesc.Address;
        }
    }
}
