using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;


namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UserAccountDirectorClient : System.ServiceModel.ClientBase<IUserAccountDirector>, IUserAccountDirector, IUserAccountDirectorClient {
        
        private BeginOperationDelegate onBeginPingDelegate;
        
        private EndOperationDelegate onEndPingDelegate;
        
        private System.Threading.SendOrPostCallback onPingCompletedDelegate;
        
        private BeginOperationDelegate onBeginBuildInfoDelegate;
        
        private EndOperationDelegate onEndBuildInfoDelegate;
        
        private System.Threading.SendOrPostCallback onBuildInfoCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveActivitiesDelegate;
        
        private EndOperationDelegate onEndSaveActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onSaveActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSimpleGetActivitiesDelegate;
        
        private EndOperationDelegate onEndSimpleGetActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onSimpleGetActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivitiesDelegate;
        
        private EndOperationDelegate onEndGetActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginRestGetActivitiesDelegate;
        
        private EndOperationDelegate onEndRestGetActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onRestGetActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginRestPutActivitiesDelegate;
        
        private EndOperationDelegate onEndRestPutActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onRestPutActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateDevicesDelegate;
        
        private EndOperationDelegate onEndUpdateDevicesDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateDevicesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSubmitUserDataLogsDelegate;
        
        private EndOperationDelegate onEndSubmitUserDataLogsDelegate;
        
        private System.Threading.SendOrPostCallback onSubmitUserDataLogsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCustomerSupportPolicyByAccountIdDelegate;
        
        private EndOperationDelegate onEndGetCustomerSupportPolicyByAccountIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetCustomerSupportPolicyByAccountIdCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCustomerSupportPolicyForAccountIdsDelegate;
        
        private EndOperationDelegate onEndGetCustomerSupportPolicyForAccountIdsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCustomerSupportPolicyForAccountIdsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetUnifiedSupportPolicyForAccountIdDelegate;
        
        private EndOperationDelegate onEndGetUnifiedSupportPolicyForAccountIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetUnifiedSupportPolicyForAccountIdCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddRemoteDelegate;
        
        private EndOperationDelegate onEndAddRemoteDelegate;
        
        private System.Threading.SendOrPostCallback onAddRemoteCompletedDelegate;
        
        private BeginOperationDelegate onBeginSecureSearchUserDelegate;
        
        private EndOperationDelegate onEndSecureSearchUserDelegate;
        
        private System.Threading.SendOrPostCallback onSecureSearchUserCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddRemoteToAccountDelegate;
        
        private EndOperationDelegate onEndAddRemoteToAccountDelegate;
        
        private System.Threading.SendOrPostCallback onAddRemoteToAccountCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddRemoteByCertificateDelegate;
        
        private EndOperationDelegate onEndAddRemoteByCertificateDelegate;
        
        private System.Threading.SendOrPostCallback onAddRemoteByCertificateCompletedDelegate;
        
        private BeginOperationDelegate onBeginProvisionHubDelegate;
        
        private EndOperationDelegate onEndProvisionHubDelegate;
        
        private System.Threading.SendOrPostCallback onProvisionHubCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAccountsProductsDelegate;
        
        private EndOperationDelegate onEndGetAccountsProductsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAccountsProductsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetProductCapabilitiesDelegate;
        
        private EndOperationDelegate onEndGetProductCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetProductCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetProductCapabilities2Delegate;
        
        private EndOperationDelegate onEndGetProductCapabilities2Delegate;
        
        private System.Threading.SendOrPostCallback onGetProductCapabilities2CompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDeviceListDelegate;
        
        private EndOperationDelegate onEndGetDeviceListDelegate;
        
        private System.Threading.SendOrPostCallback onGetDeviceListCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetButtonMapsDelegate;
        
        private EndOperationDelegate onEndGetButtonMapsDelegate;
        
        private System.Threading.SendOrPostCallback onGetButtonMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateCommandDelegate;
        
        private EndOperationDelegate onEndUpdateCommandDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateCommandCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateDeviceCommandsDelegate;
        
        private EndOperationDelegate onEndUpdateDeviceCommandsDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateDeviceCommandsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetMapsDelegate;
        
        private EndOperationDelegate onEndGetMapsDelegate;
        
        private System.Threading.SendOrPostCallback onGetMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetFunctionsDelegate;
        
        private EndOperationDelegate onEndGetFunctionsDelegate;
        
        private System.Threading.SendOrPostCallback onGetFunctionsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRemoteSettingsDelegate;
        
        private EndOperationDelegate onEndGetRemoteSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRemoteSettingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSettingsDelegate;
        
        private EndOperationDelegate onEndGetSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSettingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginSaveRemoteSettingsDelegate;
        
        private EndOperationDelegate onEndSaveRemoteSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveRemoteSettingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginPutSettingsDelegate;
        
        private EndOperationDelegate onEndPutSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onPutSettingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginPutMapsDelegate;
        
        private EndOperationDelegate onEndPutMapsDelegate;
        
        private System.Threading.SendOrPostCallback onPutMapsCompletedDelegate;
        
        private BeginOperationDelegate onBeginOnTextingDeviceChangedDelegate;
        
        private EndOperationDelegate onEndOnTextingDeviceChangedDelegate;
        
        private System.Threading.SendOrPostCallback onOnTextingDeviceChangedCompletedDelegate;
        
        private BeginOperationDelegate onBeginPutDevicesAndFeaturesDelegate;
        
        private EndOperationDelegate onEndPutDevicesAndFeaturesDelegate;
        
        private System.Threading.SendOrPostCallback onPutDevicesAndFeaturesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetEasyZapperAccountDetailsDelegate;
        
        private EndOperationDelegate onEndGetEasyZapperAccountDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onGetEasyZapperAccountDetailsCompletedDelegate;
        
        private BeginOperationDelegate onBeginMigrateEasyZapperAccountDelegate;
        
        private EndOperationDelegate onEndMigrateEasyZapperAccountDelegate;
        
        private System.Threading.SendOrPostCallback onMigrateEasyZapperAccountCompletedDelegate;
        
        private BeginOperationDelegate onBeginMigrateDevicesAndActivitiesDelegate;
        
        private EndOperationDelegate onEndMigrateDevicesAndActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onMigrateDevicesAndActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginReplaceUserDeviceDelegate;
        
        private EndOperationDelegate onEndReplaceUserDeviceDelegate;
        
        private System.Threading.SendOrPostCallback onReplaceUserDeviceCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetProtocolListDelegate;
        
        private EndOperationDelegate onEndGetProtocolListDelegate;
        
        private System.Threading.SendOrPostCallback onGetProtocolListCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloneAccountDelegate;
        
        private EndOperationDelegate onEndCloneAccountDelegate;
        
        private System.Threading.SendOrPostCallback onCloneAccountCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetHouseholdProductsDelegate;
        
        private EndOperationDelegate onEndGetHouseholdProductsDelegate;
        
        private System.Threading.SendOrPostCallback onGetHouseholdProductsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRecommendedActivitiesDelegate;
        
        private EndOperationDelegate onEndGetRecommendedActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetRecommendedActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginRegisterSuccessfulSyncDelegate;
        
        private EndOperationDelegate onEndRegisterSuccessfulSyncDelegate;
        
        private System.Threading.SendOrPostCallback onRegisterSuccessfulSyncCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateAdminConfigDelegate;
        
        private EndOperationDelegate onEndUpdateAdminConfigDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateAdminConfigCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAdminConfigDelegate;
        
        private EndOperationDelegate onEndGetAdminConfigDelegate;
        
        private System.Threading.SendOrPostCallback onGetAdminConfigCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSmartTVMenuNamesDelegate;
        
        private EndOperationDelegate onEndGetSmartTVMenuNamesDelegate;
        
        private System.Threading.SendOrPostCallback onGetSmartTVMenuNamesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivityRolesDelegate;

        private BeginOperationDelegate onBeginGetActivityTypeRolesDelegate;

        private EndOperationDelegate onEndGetActivityRolesDelegate;

        private EndOperationDelegate onEndGetActivityTypeRolesDelegate;

        private System.Threading.SendOrPostCallback onGetActivityRolesCompletedDelegate;

        private System.Threading.SendOrPostCallback onGetActivityTypeRolesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetActivityTypesAndRolesDelegate;
        
        private EndOperationDelegate onEndGetActivityTypesAndRolesDelegate;
        
        private System.Threading.SendOrPostCallback onGetActivityTypesAndRolesCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpgradeConfigDelegate;
        
        private EndOperationDelegate onEndUpgradeConfigDelegate;
        
        private System.Threading.SendOrPostCallback onUpgradeConfigCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetGlobalRemoteDelegate;
        
        private EndOperationDelegate onEndGetGlobalRemoteDelegate;
        
        private System.Threading.SendOrPostCallback onGetGlobalRemoteCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCapabilitiesDelegate;
        
        private EndOperationDelegate onEndGetCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetHouseholdCapabilitiesDelegate;
        
        private EndOperationDelegate onEndGetHouseholdCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetHouseholdCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginPutCapabilitiesDelegate;
        
        private EndOperationDelegate onEndPutCapabilitiesDelegate;
        
        private System.Threading.SendOrPostCallback onPutCapabilitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetHubCloudTokenDelegate;
        
        private EndOperationDelegate onEndGetHubCloudTokenDelegate;
        
        private System.Threading.SendOrPostCallback onGetHubCloudTokenCompletedDelegate;
        
        private BeginOperationDelegate onBeginPowerOnCommandListDelegate;
        
        private EndOperationDelegate onEndPowerOnCommandListDelegate;
        
        private System.Threading.SendOrPostCallback onPowerOnCommandListCompletedDelegate;
        
        private BeginOperationDelegate onBeginSimpleRestGetActivitiesDelegate;
        
        private EndOperationDelegate onEndSimpleRestGetActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onSimpleRestGetActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSimpleRestSaveActivitiesDelegate;
        
        private EndOperationDelegate onEndSimpleRestSaveActivitiesDelegate;
        
        private System.Threading.SendOrPostCallback onSimpleRestSaveActivitiesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSimpleRestGetDeviceListDelegate;
        
        private EndOperationDelegate onEndSimpleRestGetDeviceListDelegate;
        
        private System.Threading.SendOrPostCallback onSimpleRestGetDeviceListCompletedDelegate;

        private BeginOperationDelegate onBeginSimpleRestSaveDeviceAndFeaturesDelegate;

        private EndOperationDelegate onEndSimpleRestSaveDeviceAndFeaturesDelegate;

        private System.Threading.SendOrPostCallback onSimpleRestSaveDeviceAndFeaturesCompletedDelegate;
        
        private BeginOperationDelegate onBeginSimpleRestGetHouseholdProductsDelegate;
        
        private EndOperationDelegate onEndSimpleRestGetHouseholdProductsDelegate;
        
        private System.Threading.SendOrPostCallback onSimpleRestGetHouseholdProductsCompletedDelegate;
        
        private BeginOperationDelegate onBeginRefineActivityDelegate;
        
        private EndOperationDelegate onEndRefineActivityDelegate;
        
        private System.Threading.SendOrPostCallback onRefineActivityCompletedDelegate;
        
        private BeginOperationDelegate onBeginGet321SettingsDelegate;
        
        private EndOperationDelegate onEndGet321SettingsDelegate;
        
        private System.Threading.SendOrPostCallback onGet321SettingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginSave321SettingsDelegate;
        
        private EndOperationDelegate onEndSave321SettingsDelegate;
        
        private System.Threading.SendOrPostCallback onSave321SettingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;

        private BeginOperationDelegate onBeginCloseDelegate;

        private EndOperationDelegate onEndCloseDelegate;

        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        /// <summary>
        /// Occurs when the Ping operation completes.
        /// </summary>
        public event System.EventHandler<PingCompletedEventArgs> PingCompleted;

        /// <summary>
        /// Occurs when the BuildInfo operation completes.
        /// </summary>
        public event System.EventHandler<BuildInfoCompletedEventArgs> BuildInfoCompleted;

        /// <summary>
        /// Occurs when the SaveActivities operation completes.
        /// </summary>
        public event System.EventHandler<AsyncCompletedEventArgs> SaveActivitiesCompleted;

        /// <summary>
        /// Occurs when the SimpleGetActivities operation completes.
        /// </summary>
        public event System.EventHandler<SimpleGetActivitiesCompletedEventArgs> SimpleGetActivitiesCompleted;

        /// <summary>
        /// Occurs when the GetActivities operation completes.
        /// </summary>
        public event System.EventHandler<GetActivitiesCompletedEventArgs> GetActivitiesCompleted;

        /// <summary>
        /// Occurs when the RestGetActivities operation completes.
        /// </summary>
        public event System.EventHandler<RestGetActivitiesCompletedEventArgs> RestGetActivitiesCompleted;

        /// <summary>
        /// Occurs when the RestPutActivities operation completes.
        /// </summary>
        public event System.EventHandler<RestPutActivitiesCompletedEventArgs> RestPutActivitiesCompleted;

        /// <summary>
        /// Occurs when the UpdateDevices operation completes.
        /// </summary>
        public event System.EventHandler<UpdateDevicesCompletedEventArgs> UpdateDevicesCompleted;

        /// <summary>
        /// Occurs when the SubmitUserDataLogs operation completes.
        /// </summary>
        public event System.EventHandler<AsyncCompletedEventArgs> SubmitUserDataLogsCompleted;

        /// <summary>
        /// Occurs when the GetCustomerSupportPolicyByAccountId operation completes.
        /// </summary>
        public event System.EventHandler<GetCustomerSupportPolicyByAccountIdCompletedEventArgs> GetCustomerSupportPolicyByAccountIdCompleted;

        /// <summary>
        /// Occurs when the GetCustomerSupportPolicyForAccountIds operation completes.
        /// </summary>
        public event System.EventHandler<GetCustomerSupportPolicyForAccountIdsCompletedEventArgs> GetCustomerSupportPolicyForAccountIdsCompleted;

        /// <summary>
        /// Occurs when the GetUnifiedSupportPolicyForAccountId operation completes.
        /// </summary>
        public event System.EventHandler<GetUnifiedSupportPolicyForAccountIdCompletedEventArgs> GetUnifiedSupportPolicyForAccountIdCompleted;

        /// <summary>
        /// Occurs when the AddRemote operation completes.
        /// </summary>
        public event System.EventHandler<AddRemoteCompletedEventArgs> AddRemoteCompleted;

        /// <summary>
        /// Occurs when the SecureSearchUser operation completes.
        /// </summary>
        public event System.EventHandler<SecureSearchUserCompletedEventArgs> SecureSearchUserCompleted;

        /// <summary>
        /// Occurs when the AddRemoteToAccount operation completes.
        /// </summary>
        public event System.EventHandler<AddRemoteToAccountCompletedEventArgs> AddRemoteToAccountCompleted;

        /// <summary>
        /// Occurs when the AddRemoteByCertificate operation completes.
        /// </summary>
        public event System.EventHandler<AddRemoteByCertificateCompletedEventArgs> AddRemoteByCertificateCompleted;

        /// <summary>
        /// Occurs when the ProvisionHub operation completes.
        /// </summary>
        public event System.EventHandler<ProvisionHubCompletedEventArgs> ProvisionHubCompleted;

        /// <summary>
        /// Occurs when the GetAccountsProducts operation completes.
        /// </summary>
        public event System.EventHandler<GetAccountsProductsCompletedEventArgs> GetAccountsProductsCompleted;

        /// <summary>
        /// Occurs when the GetProductCapabilities operation completes.
        /// </summary>
        public event System.EventHandler<GetProductCapabilitiesCompletedEventArgs> GetProductCapabilitiesCompleted;

        /// <summary>
        /// Occurs when the GetProductCapabilities2 operation completes.
        /// </summary>
        public event System.EventHandler<GetProductCapabilities2CompletedEventArgs> GetProductCapabilities2Completed;

        /// <summary>
        /// Occurs when the GetDeviceList operation completes.
        /// </summary>
        public event System.EventHandler<GetDeviceListCompletedEventArgs> GetDeviceListCompleted;

        /// <summary>
        /// Occurs when the GetButtonMaps operation completes.
        /// </summary>
        public event System.EventHandler<GetButtonMapsCompletedEventArgs> GetButtonMapsCompleted;

        /// <summary>
        /// Occurs when the UpdateCommand operation completes.
        /// </summary>
        public event System.EventHandler<UpdateCommandCompletedEventArgs> UpdateCommandCompleted;

        /// <summary>
        /// Occurs when the UpdateDeviceCommands operation completes.
        /// </summary>
        public event System.EventHandler<UpdateDeviceCommandsCompletedEventArgs> UpdateDeviceCommandsCompleted;

        /// <summary>
        /// Occurs when the GetMaps operation completes.
        /// </summary>
        public event System.EventHandler<GetMapsCompletedEventArgs> GetMapsCompleted;

        /// <summary>
        /// Occurs when the GetFunctions operation completes.
        /// </summary>
        public event System.EventHandler<GetFunctionsCompletedEventArgs> GetFunctionsCompleted;

        /// <summary>
        /// Occurs when the GetRemoteSettings operation completes.
        /// </summary>
        public event System.EventHandler<GetRemoteSettingsCompletedEventArgs> GetRemoteSettingsCompleted;

        /// <summary>
        /// Occurs when the GetSettings operation completes.
        /// </summary>
        public event System.EventHandler<GetSettingsCompletedEventArgs> GetSettingsCompleted;

        /// <summary>
        /// Occurs when the SaveRemoteSettings operation completes.
        /// </summary>
        public event System.EventHandler<SaveRemoteSettingsCompletedEventArgs> SaveRemoteSettingsCompleted;

        /// <summary>
        /// Occurs when the PutSettings operation completes.
        /// </summary>
        public event System.EventHandler<PutSettingsCompletedEventArgs> PutSettingsCompleted;

        /// <summary>
        /// Occurs when the PutMaps operation completes.
        /// </summary>
        public event System.EventHandler<PutMapsCompletedEventArgs> PutMapsCompleted;

        /// <summary>
        /// Occurs when the OnTextingDeviceChanged operation completes.
        /// </summary>
        public event System.EventHandler<OnTextingDeviceChangedCompletedEventArgs> OnTextingDeviceChangedCompleted;

        /// <summary>
        /// Occurs when the PutDevicesAndFeatures operation completes.
        /// </summary>
        public event System.EventHandler<PutDevicesAndFeaturesCompletedEventArgs> PutDevicesAndFeaturesCompleted;

        /// <summary>
        /// Occurs when the GetEasyZapperAccountDetails operation completes.
        /// </summary>
        public event System.EventHandler<GetEasyZapperAccountDetailsCompletedEventArgs> GetEasyZapperAccountDetailsCompleted;

        /// <summary>
        /// Occurs when the MigrateEasyZapperAccount operation completes.
        /// </summary>
        public event System.EventHandler<MigrateEasyZapperAccountCompletedEventArgs> MigrateEasyZapperAccountCompleted;

        /// <summary>
        /// Occurs when the MigrateDevicesAndActivities operation completes.
        /// </summary>
        public event System.EventHandler<MigrateDevicesAndActivitiesCompletedEventArgs> MigrateDevicesAndActivitiesCompleted;

        /// <summary>
        /// Occurs when the ReplaceUserDevice operation completes.
        /// </summary>
        public event System.EventHandler<AsyncCompletedEventArgs> ReplaceUserDeviceCompleted;

        /// <summary>
        /// Occurs when the GetProtocolList operation completes.
        /// </summary>
        public event System.EventHandler<GetProtocolListCompletedEventArgs> GetProtocolListCompleted;

        /// <summary>
        /// Occurs when the CloneAccount operation completes.
        /// </summary>
        public event System.EventHandler<CloneAccountCompletedEventArgs> CloneAccountCompleted;

        /// <summary>
        /// Occurs when the GetHouseholdProducts operation completes.
        /// </summary>
        public event System.EventHandler<GetHouseholdProductsCompletedEventArgs> GetHouseholdProductsCompleted;

        /// <summary>
        /// Occurs when the GetRecommendedActivities operation completes.
        /// </summary>
        public event System.EventHandler<GetRecommendedActivitiesCompletedEventArgs> GetRecommendedActivitiesCompleted;

        /// <summary>
        /// Occurs when the RegisterSuccessfulSync operation completes.
        /// </summary>
        public event System.EventHandler<AsyncCompletedEventArgs> RegisterSuccessfulSyncCompleted;

        /// <summary>
        /// Occurs when the UpdateAdminConfig operation completes.
        /// </summary>
        public event System.EventHandler<UpdateAdminConfigCompletedEventArgs> UpdateAdminConfigCompleted;

        /// <summary>
        /// Occurs when the GetAdminConfig operation completes.
        /// </summary>
        public event System.EventHandler<GetAdminConfigCompletedEventArgs> GetAdminConfigCompleted;

        /// <summary>
        /// Occurs when the GetSmartTVMenuNames operation completes.
        /// </summary>
        public event System.EventHandler<GetSmartTVMenuNamesCompletedEventArgs> GetSmartTVMenuNamesCompleted;

        /// <summary>
        /// Occurs when the GetActivityRoles operation completes.
        /// </summary>
        public event System.EventHandler<GetActivityRolesCompletedEventArgs> GetActivityRolesCompleted;

        /// <summary>
        /// Occurs when the GetActivityTypeRoles operation completes.
        /// </summary>
        public event System.EventHandler<GetActivityTypeRolesCompletedEventArgs> GetActivityTypeRolesCompleted;

        /// <summary>
        /// Occurs when the GetActivityTypesAndRoles operation completes.
        /// </summary>
        public event System.EventHandler<GetActivityTypesAndRolesCompletedEventArgs> GetActivityTypesAndRolesCompleted;

        /// <summary>
        /// Occurs when the UpgradeConfig operation completes.
        /// </summary>
        public event System.EventHandler<UpgradeConfigCompletedEventArgs> UpgradeConfigCompleted;

        /// <summary>
        /// Occurs when the GetGlobalRemote operation completes.
        /// </summary>
        public event System.EventHandler<GetGlobalRemoteCompletedEventArgs> GetGlobalRemoteCompleted;

        /// <summary>
        /// Occurs when the GetCapabilities operation completes.
        /// </summary>
        public event System.EventHandler<GetCapabilitiesCompletedEventArgs> GetCapabilitiesCompleted;

        /// <summary>
        /// Occurs when the GetHouseholdCapabilities operation completes.
        /// </summary>
        public event System.EventHandler<GetHouseholdCapabilitiesCompletedEventArgs> GetHouseholdCapabilitiesCompleted;

        /// <summary>
        /// Occurs when the PutCapabilities operation completes.
        /// </summary>
        public event System.EventHandler<PutCapabilitiesCompletedEventArgs> PutCapabilitiesCompleted;

        /// <summary>
        /// Occurs when the GetHubCloudToken operation completes.
        /// </summary>
        public event System.EventHandler<GetHubCloudTokenCompletedEventArgs> GetHubCloudTokenCompleted;

        /// <summary>
        /// Occurs when the PowerOnCommandList operation completes.
        /// </summary>
        public event System.EventHandler<PowerOnCommandListCompletedEventArgs> PowerOnCommandListCompleted;

        // <summary>
        // Initializes a new instance of the <see cref="UserAccountDirectorClient"/> class.
        // </summary>
        public UserAccountDirectorClient() : base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Endpoint(typeof(IUserAccountDirector), "UserAccountDirector.IUserAccountDirector")) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UserAccountDirectorClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">Endpoint configuration name.</param>
        public UserAccountDirectorClient(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UserAccountDirectorClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">Endpoint configuration name.</param>
        /// <param name="remoteAddress">Remote address.</param>
        public UserAccountDirectorClient(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UserAccountDirectorClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">Endpoint configuration name.</param>
        /// <param name="remoteAddress">Remote address.</param>
        public UserAccountDirectorClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserAccountDirectorClient"/> class.
        /// </summary>
        /// <param name="binding">Binding.</param>
        /// <param name="remoteAddress">Remote address.</param>
        public UserAccountDirectorClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Gets or sets CookieContainer.
        /// </summary>
        public System.Net.CookieContainer CookieContainer {
            get {
                IHttpCookieContainerManager cookieContainerManager = this.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if ((cookieContainerManager != null)){
                    return cookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                IHttpCookieContainerManager cookieContainerManager = this.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if ((cookieContainerManager != null)){
                    cookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains " +
                            "an HttpCookieContainerBindingElement.");
                }
            }
        }
    }
}
