namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UserAccountDirector.IUserAccountDirector")]
    public interface IUserAccountDirector {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SaveActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/SaveActivitiesResponse")]
        System.IAsyncResult BeginSaveActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.Activity> activities, System.AsyncCallback callback, object asyncState);
        
        void EndSaveActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleGetActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleGetActivitiesResponse")]
        System.IAsyncResult BeginSimpleGetActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.Activity> EndSimpleGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetActivitiesResponse")]
        System.IAsyncResult BeginGetActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceId> devicesInAccount, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.Activity> EndGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/RestGetActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/RestGetActivitiesResponse")]
        System.IAsyncResult BeginRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityList EndRestGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/RestPutActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/RestPutActivitiesResponse")]
        System.IAsyncResult BeginRestPutActivities(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityList activityList, int apiVersion, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityList EndRestPutActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpdateDevices", ReplyAction="http://tempuri.org/IUserAccountDirector/UpdateDevicesResponse")]
        System.IAsyncResult BeginUpdateDevices(Calbelia.Harmony.Web.Data.HarmonyPlatform.Operation operation, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.AbstractId> EndUpdateDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SubmitUserDataLogs", ReplyAction="http://tempuri.org/IUserAccountDirector/SubmitUserDataLogsResponse")]
        System.IAsyncResult BeginSubmitUserDataLogs(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.ClientUserDataLog> clientUserDataLogs, string userEmail, int logType, System.AsyncCallback callback, object asyncState);
        
        void EndSubmitUserDataLogs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetCustomerSupportPolicyByAccountId", ReplyAction="http://tempuri.org/IUserAccountDirector/GetCustomerSupportPolicyByAccountIdResponse")]
        System.IAsyncResult BeginGetCustomerSupportPolicyByAccountId(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.CustomerSupportPolicy EndGetCustomerSupportPolicyByAccountId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetCustomerSupportPolicyForAccountIds", ReplyAction="http://tempuri.org/IUserAccountDirector/GetCustomerSupportPolicyForAccountIdsRes" +
            "ponse")]
        System.IAsyncResult BeginGetCustomerSupportPolicyForAccountIds(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId> accountIds, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.HouseholdSupportPolicy EndGetCustomerSupportPolicyForAccountIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetUnifiedSupportPolicyForAccountId", ReplyAction="http://tempuri.org/IUserAccountDirector/GetUnifiedSupportPolicyForAccountIdRes" +
            "ponse")]
        System.IAsyncResult BeginGetUnifiedSupportPolicyForAccountId(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId> accountIds, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UnifiedSupportPolicy EndGetUnifiedSupportPolicyForAccountId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/AddRemote", ReplyAction="http://tempuri.org/IUserAccountDirector/AddRemoteResponse")]
        System.IAsyncResult BeginAddRemote(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteId EndAddRemote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SecureSearchUser", ReplyAction="http://tempuri.org/IUserAccountDirector/SecureSearchUserResponse")]
        System.IAsyncResult BeginSecureSearchUser(string serialNumber, string email, byte[] challenge, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SearchResult EndSecureSearchUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/AddRemoteToAccount", ReplyAction="http://tempuri.org/IUserAccountDirector/AddRemoteToAccountResponse")]
        System.IAsyncResult BeginAddRemoteToAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteInfo remoteInfo, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteId EndAddRemoteToAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/AddRemoteByCertificate", ReplyAction="http://tempuri.org/IUserAccountDirector/AddRemoteByCertificateResponse")]
        System.IAsyncResult BeginAddRemoteByCertificate(Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.PairingInfo> pairingInfoList, Calbelia.Harmony.Web.Data.HarmonyPlatform.ClientInfo clientInfo, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteId EndAddRemoteByCertificate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/ProvisionHub", ReplyAction="http://tempuri.org/IUserAccountDirector/ProvisionHubResponse")]
        System.IAsyncResult BeginProvisionHub(Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.PairingInfo> pairingInfoList, Calbelia.Harmony.Web.Data.HarmonyPlatform.ClientInfo clientInfo, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.ProvisionHubResponse EndProvisionHub(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetAccountsProducts", ReplyAction="http://tempuri.org/IUserAccountDirector/GetAccountsProductsResponse")]
        System.IAsyncResult BeginGetAccountsProducts(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId> accountIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductInfo> EndGetAccountsProducts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetProductCapabilities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetProductCapabilitiesResponse")]
        System.IAsyncResult BeginGetProductCapabilities(Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductCapabilitiesResponse EndGetProductCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetProductCapabilities2", ReplyAction="http://tempuri.org/IUserAccountDirector/GetProductCapabilities2Response")]
        System.IAsyncResult BeginGetProductCapabilities2(Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductCapabilitiesResponse2 EndGetProductCapabilities2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetDeviceList", ReplyAction="http://tempuri.org/IUserAccountDirector/GetDeviceListResponse")]
        System.IAsyncResult BeginGetDeviceList(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceList EndGetDeviceList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetButtonMaps", ReplyAction="http://tempuri.org/IUserAccountDirector/GetButtonMapsResponse")]
        System.IAsyncResult BeginGetButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AbstractId> activityIds, Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteId remoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.SurfaceId surfaceId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AbstractButtonMap> EndGetButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpdateCommand", ReplyAction="http://tempuri.org/IUserAccountDirector/UpdateCommandResponse")]
        System.IAsyncResult BeginUpdateCommand(string commandName, long deviceId, string rawSequence, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UpdateCommandResult EndUpdateCommand(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpdateDeviceCommands", ReplyAction="http://tempuri.org/IUserAccountDirector/UpdateDeviceCommandsResponse")]
        System.IAsyncResult BeginUpdateDeviceCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.Operation operation, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UpdateCommandResult EndUpdateDeviceCommands(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetMaps", ReplyAction="http://tempuri.org/IUserAccountDirector/GetMapsResponse")]
        System.IAsyncResult BeginGetMaps(string accountId, string rfSurfaceId, string excludeFunctionMaps, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.MapList EndGetMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetFunctions", ReplyAction="http://tempuri.org/IUserAccountDirector/GetFunctionsResponse")]
        System.IAsyncResult BeginGetFunctions(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.FunctionList EndGetFunctions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetRemoteSettings", ReplyAction="http://tempuri.org/IUserAccountDirector/GetRemoteSettingsResponse")]
        System.IAsyncResult BeginGetRemoteSettings(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteId remoteId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteSettings EndGetRemoteSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetSettings", ReplyAction="http://tempuri.org/IUserAccountDirector/GetSettingsResponse")]
        System.IAsyncResult BeginGetSettings(string accountId, string remoteId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteSettings EndGetSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SaveRemoteSettings", ReplyAction="http://tempuri.org/IUserAccountDirector/SaveRemoteSettingsResponse")]
        System.IAsyncResult BeginSaveRemoteSettings(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteSetting> remoteSettings, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.SaveRemoteSettingsResult EndSaveRemoteSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PutSettings", ReplyAction="http://tempuri.org/IUserAccountDirector/PutSettingsResponse")]
        System.IAsyncResult BeginPutSettings(string accountId, string remoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteSettings settings, int apiVersion, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteSettings EndPutSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PutMaps", ReplyAction="http://tempuri.org/IUserAccountDirector/PutMapsResponse")]
        System.IAsyncResult BeginPutMaps(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.MapList mapList, int apiVersion, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.MapList EndPutMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/OnTextingDeviceChanged", ReplyAction="http://tempuri.org/IUserAccountDirector/OnTextingDeviceChangedResponse")]
        System.IAsyncResult BeginOnTextingDeviceChanged(Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.TransportTypeOperation> transportTypeOperations, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.AbstractId> EndOnTextingDeviceChanged(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PutDevicesAndFeatures", ReplyAction="http://tempuri.org/IUserAccountDirector/PutDevicesAndFeaturesResponse")]
        System.IAsyncResult BeginPutDevicesAndFeatures(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceList deviceList, int apiVersion, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceList EndPutDevicesAndFeatures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetEasyZapperAccountDetails", ReplyAction="http://tempuri.org/IUserAccountDirector/GetEasyZapperAccountDetailsResponse")]
        System.IAsyncResult BeginGetEasyZapperAccountDetails(Calbelia.Harmony.Web.Data.HarmonyPlatform.GetEasyZapperAccountDetailsRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.EasyZapperAccountDetailsResponse EndGetEasyZapperAccountDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/MigrateEasyZapperAccount", ReplyAction="http://tempuri.org/IUserAccountDirector/MigrateEasyZapperAccountResponse")]
        System.IAsyncResult BeginMigrateEasyZapperAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.MigrateEasyZapperAccountRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.MigrateEasyZapperAccountResponse EndMigrateEasyZapperAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/MigrateDevicesAndActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/MigrateDevicesAndActivitiesResponse")]
        System.IAsyncResult BeginMigrateDevicesAndActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.MigrateHarmonyPlatformDevicesAndActivitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.MigrateHarmonyPlatformDevicesAndActivitiesResponse EndMigrateDevicesAndActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/ReplaceUserDevice", ReplyAction="http://tempuri.org/IUserAccountDirector/ReplaceUserDeviceResponse")]
        System.IAsyncResult BeginReplaceUserDevice(string accountId, string existingDeviceId, string replacementDeviceId, System.AsyncCallback callback, object asyncState);
        
        void EndReplaceUserDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetProtocolList", ReplyAction="http://tempuri.org/IUserAccountDirector/GetProtocolListResponse")]
        System.IAsyncResult BeginGetProtocolList(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.ProtocolList EndGetProtocolList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/CloneAccount", ReplyAction="http://tempuri.org/IUserAccountDirector/CloneAccountResponse")]
        System.IAsyncResult BeginCloneAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.CloneAccountDTO cloneAccountDTO, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.CloneAccountResponse EndCloneAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetHouseholdProducts", ReplyAction="http://tempuri.org/IUserAccountDirector/GetHouseholdProductsResponse")]
        System.IAsyncResult BeginGetHouseholdProducts(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountId> accountIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<long, Calbelia.Harmony.Web.Data.HarmonyPlatform.Product> EndGetHouseholdProducts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetRecommendedActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetRecommendedActivitiesResponse")]
        System.IAsyncResult BeginGetRecommendedActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.GetRecommendedActivitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GetRecommendedActivitiesResponse EndGetRecommendedActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/RegisterSuccessfulSync", ReplyAction="http://tempuri.org/IUserAccountDirector/RegisterSuccessfulSyncResponse")]
        System.IAsyncResult BeginRegisterSuccessfulSync(string accountId, string remoteId, System.AsyncCallback callback, object asyncState);
        
        void EndRegisterSuccessfulSync(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpdateAdminConfig", ReplyAction="http://tempuri.org/IUserAccountDirector/UpdateAdminConfigResponse")]
        System.IAsyncResult BeginUpdateAdminConfig(Calbelia.Harmony.Web.Data.HarmonyPlatform.AdminConfig adminConfig, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AdminConfig EndUpdateAdminConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetAdminConfig", ReplyAction="http://tempuri.org/IUserAccountDirector/GetAdminConfigResponse")]
        System.IAsyncResult BeginGetAdminConfig(System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AdminConfig EndGetAdminConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetSmartTVMenuNames", ReplyAction="http://tempuri.org/IUserAccountDirector/GetSmartTVMenuNamesResponse")]
        System.IAsyncResult BeginGetSmartTVMenuNames(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<string>> EndGetSmartTVMenuNames(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetActivityRoles", ReplyAction="http://tempuri.org/IUserAccountDirector/GetActivityRolesResponse")]
        System.IAsyncResult BeginGetActivityRoles(Calbelia.Harmony.Web.Data.HarmonyPlatform.GetActivityRolesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GetActivityRolesResponse EndGetActivityRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetActivityTypeRoles", ReplyAction="http://tempuri.org/IUserAccountDirector/GetActivityTypeRolesResponse")]
        System.IAsyncResult BeginGetActivityTypeRoles(Calbelia.Harmony.Web.Data.HarmonyPlatform.GetActivityTypeRolesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GetActivityTypeRolesResponse EndGetActivityTypeRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetActivityTypesAndRoles", ReplyAction="http://tempuri.org/IUserAccountDirector/GetActivityTypesAndRolesResponse")]
        System.IAsyncResult BeginGetActivityTypesAndRoles(Calbelia.Harmony.Web.Data.HarmonyPlatform.GetActivityTypesAndRolesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GetActivityTypesAndRolesResponse EndGetActivityTypesAndRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpgradeConfig", ReplyAction="http://tempuri.org/IUserAccountDirector/UpgradeConfigResponse")]
        System.IAsyncResult BeginUpgradeConfig(Calbelia.Harmony.Web.Data.HarmonyPlatform.UpgradeConfigRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UpgradeConfigResponse EndUpgradeConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetGlobalRemote", ReplyAction="http://tempuri.org/IUserAccountDirector/GetGlobalRemoteResponse")]
        System.IAsyncResult BeginGetGlobalRemote(string serialNumber, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalRemote EndGetGlobalRemote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetCapabilities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetCapabilitiesResponse")]
        System.IAsyncResult BeginGetCapabilities(string accountId, string excludeProductCapabilities, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserHubCapabilities EndGetCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetHouseholdCapabilities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetHouseholdCapabilitiesResponse")]
        System.IAsyncResult BeginGetHouseholdCapabilities(System.Collections.ObjectModel.ObservableCollection<string> accountIds, string excludeProductCapabilities, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountCapability> EndGetHouseholdCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PutCapabilities", ReplyAction="http://tempuri.org/IUserAccountDirector/PutCapabilitiesResponse")]
        System.IAsyncResult BeginPutCapabilities(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserHubCapabilities userHubCapabilities, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserHubCapabilities EndPutCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetHubCloudToken", ReplyAction="http://tempuri.org/IUserAccountDirector/GetHubCloudTokenResponse")]
        System.IAsyncResult BeginGetHubCloudToken(string unitCertificate, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.GetHubCloudTokenResponse EndGetHubCloudToken(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PowerOnCommandList", ReplyAction="http://tempuri.org/IUserAccountDirector/PowerOnCommandListResponse")]
        System.IAsyncResult BeginPowerOnCommandList(System.AsyncCallback callback, object asyncState);
        
        string EndPowerOnCommandList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestGetActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestGetActivitiesResponse")]
        System.IAsyncResult BeginSimpleRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityList EndSimpleRestGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestSaveActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestSaveActivitiesResponse")]
        System.IAsyncResult BeginSimpleRestSaveActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.SimpleRestSaveActivityRequest saveRequest, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityList EndSimpleRestSaveActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestGetDeviceList", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestGetDeviceListResponse")]
        System.IAsyncResult BeginSimpleRestGetDeviceList(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceList EndSimpleRestGetDeviceList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestSaveDeviceAndFeatures", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestSaveDeviceAndFeaturesResponse")]
        System.IAsyncResult BeginSimpleRestSaveDeviceAndFeatures(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.SaveDeviceWithFeatureRequest saveRequest, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceList EndSimpleRestSaveDeviceAndFeatures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestGetHouseholdProducts", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestGetHouseholdProductsResponse")]
        System.IAsyncResult BeginSimpleRestGetHouseholdProducts(System.Collections.ObjectModel.ObservableCollection<long> accountIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.HouseholdProduct> EndSimpleRestGetHouseholdProducts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/RefineActivity", ReplyAction="http://tempuri.org/IUserAccountDirector/RefineActivityResponse")]
        System.IAsyncResult BeginRefineActivity(byte[] data, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.RefineActivityResponse EndRefineActivity(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/Get321Settings", ReplyAction="http://tempuri.org/IUserAccountDirector/Get321SettingsResponse")]
        System.IAsyncResult BeginGet321Settings(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, RolloutSettings> EndGet321Settings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/Save321Settings", ReplyAction="http://tempuri.org/IUserAccountDirector/Save321SettingsResponse")]
        System.IAsyncResult BeginSave321Settings(System.Collections.ObjectModel.ObservableCollection<RolloutSettings> saveSettings, System.AsyncCallback callback, object asyncState);
        
        bool EndSave321Settings(System.IAsyncResult result);
    }
}
