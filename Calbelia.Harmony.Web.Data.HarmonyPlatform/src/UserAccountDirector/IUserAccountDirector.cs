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
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SaveActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/SaveActivitiesResponse")]
        System.IAsyncResult BeginSaveActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Activity> activities, System.AsyncCallback callback, object asyncState);
        
        void EndSaveActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleGetActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleGetActivitiesResponse")]
        System.IAsyncResult BeginSimpleGetActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Activity> EndSimpleGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetActivitiesResponse")]
        System.IAsyncResult BeginGetActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId> devicesInAccount, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Activity> EndGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/RestGetActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/RestGetActivitiesResponse")]
        System.IAsyncResult BeginRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityList EndRestGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/RestPutActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/RestPutActivitiesResponse")]
        System.IAsyncResult BeginRestPutActivities(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityList activityList, int apiVersion, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityList EndRestPutActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpdateDevices", ReplyAction="http://tempuri.org/IUserAccountDirector/UpdateDevicesResponse")]
        System.IAsyncResult BeginUpdateDevices(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation operation, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> EndUpdateDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SubmitUserDataLogs", ReplyAction="http://tempuri.org/IUserAccountDirector/SubmitUserDataLogsResponse")]
        System.IAsyncResult BeginSubmitUserDataLogs(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ClientUserDataLog> clientUserDataLogs, string userEmail, int logType, System.AsyncCallback callback, object asyncState);
        
        void EndSubmitUserDataLogs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetCustomerSupportPolicyByAccountId", ReplyAction="http://tempuri.org/IUserAccountDirector/GetCustomerSupportPolicyByAccountIdResponse")]
        System.IAsyncResult BeginGetCustomerSupportPolicyByAccountId(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.CustomerSupportPolicy EndGetCustomerSupportPolicyByAccountId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetCustomerSupportPolicyForAccountIds", ReplyAction="http://tempuri.org/IUserAccountDirector/GetCustomerSupportPolicyForAccountIdsRes" +
            "ponse")]
        System.IAsyncResult BeginGetCustomerSupportPolicyForAccountIds(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId> accountIds, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HouseholdSupportPolicy EndGetCustomerSupportPolicyForAccountIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetUnifiedSupportPolicyForAccountId", ReplyAction="http://tempuri.org/IUserAccountDirector/GetUnifiedSupportPolicyForAccountIdRes" +
            "ponse")]
        System.IAsyncResult BeginGetUnifiedSupportPolicyForAccountId(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId> accountIds, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UnifiedSupportPolicy EndGetUnifiedSupportPolicyForAccountId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/AddRemote", ReplyAction="http://tempuri.org/IUserAccountDirector/AddRemoteResponse")]
        System.IAsyncResult BeginAddRemote(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId EndAddRemote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SecureSearchUser", ReplyAction="http://tempuri.org/IUserAccountDirector/SecureSearchUserResponse")]
        System.IAsyncResult BeginSecureSearchUser(string serialNumber, string email, byte[] challenge, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SearchResult EndSecureSearchUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/AddRemoteToAccount", ReplyAction="http://tempuri.org/IUserAccountDirector/AddRemoteToAccountResponse")]
        System.IAsyncResult BeginAddRemoteToAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteInfo remoteInfo, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId EndAddRemoteToAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/AddRemoteByCertificate", ReplyAction="http://tempuri.org/IUserAccountDirector/AddRemoteByCertificateResponse")]
        System.IAsyncResult BeginAddRemoteByCertificate(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PairingInfo> pairingInfoList, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ClientInfo clientInfo, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId EndAddRemoteByCertificate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/ProvisionHub", ReplyAction="http://tempuri.org/IUserAccountDirector/ProvisionHubResponse")]
        System.IAsyncResult BeginProvisionHub(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteInfo remoteInfo, string unitCertificate, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PairingInfo> pairingInfoList, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ClientInfo clientInfo, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProvisionHubResponse EndProvisionHub(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetAccountsProducts", ReplyAction="http://tempuri.org/IUserAccountDirector/GetAccountsProductsResponse")]
        System.IAsyncResult BeginGetAccountsProducts(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId> accountIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductInfo> EndGetAccountsProducts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetProductCapabilities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetProductCapabilitiesResponse")]
        System.IAsyncResult BeginGetProductCapabilities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesResponse EndGetProductCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetProductCapabilities2", ReplyAction="http://tempuri.org/IUserAccountDirector/GetProductCapabilities2Response")]
        System.IAsyncResult BeginGetProductCapabilities2(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductCapabilitiesResponse2 EndGetProductCapabilities2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetDeviceList", ReplyAction="http://tempuri.org/IUserAccountDirector/GetDeviceListResponse")]
        System.IAsyncResult BeginGetDeviceList(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList EndGetDeviceList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetButtonMaps", ReplyAction="http://tempuri.org/IUserAccountDirector/GetButtonMapsResponse")]
        System.IAsyncResult BeginGetButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> activityIds, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId surfaceId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonMap> EndGetButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpdateCommand", ReplyAction="http://tempuri.org/IUserAccountDirector/UpdateCommandResponse")]
        System.IAsyncResult BeginUpdateCommand(string commandName, long deviceId, string rawSequence, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateCommandResult EndUpdateCommand(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpdateDeviceCommands", ReplyAction="http://tempuri.org/IUserAccountDirector/UpdateDeviceCommandsResponse")]
        System.IAsyncResult BeginUpdateDeviceCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation operation, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpdateCommandResult EndUpdateDeviceCommands(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetMaps", ReplyAction="http://tempuri.org/IUserAccountDirector/GetMapsResponse")]
        System.IAsyncResult BeginGetMaps(string accountId, string rfSurfaceId, string excludeFunctionMaps, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MapList EndGetMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetFunctions", ReplyAction="http://tempuri.org/IUserAccountDirector/GetFunctionsResponse")]
        System.IAsyncResult BeginGetFunctions(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.FunctionList EndGetFunctions(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetRemoteSettings", ReplyAction="http://tempuri.org/IUserAccountDirector/GetRemoteSettingsResponse")]
        System.IAsyncResult BeginGetRemoteSettings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings EndGetRemoteSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetSettings", ReplyAction="http://tempuri.org/IUserAccountDirector/GetSettingsResponse")]
        System.IAsyncResult BeginGetSettings(string accountId, string remoteId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings EndGetSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SaveRemoteSettings", ReplyAction="http://tempuri.org/IUserAccountDirector/SaveRemoteSettingsResponse")]
        System.IAsyncResult BeginSaveRemoteSettings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSetting> remoteSettings, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SaveRemoteSettingsResult EndSaveRemoteSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PutSettings", ReplyAction="http://tempuri.org/IUserAccountDirector/PutSettingsResponse")]
        System.IAsyncResult BeginPutSettings(string accountId, string remoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings settings, int apiVersion, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings EndPutSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PutMaps", ReplyAction="http://tempuri.org/IUserAccountDirector/PutMapsResponse")]
        System.IAsyncResult BeginPutMaps(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MapList mapList, int apiVersion, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MapList EndPutMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/OnTextingDeviceChanged", ReplyAction="http://tempuri.org/IUserAccountDirector/OnTextingDeviceChangedResponse")]
        System.IAsyncResult BeginOnTextingDeviceChanged(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.TransportTypeOperation> transportTypeOperations, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractId> EndOnTextingDeviceChanged(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PutDevicesAndFeatures", ReplyAction="http://tempuri.org/IUserAccountDirector/PutDevicesAndFeaturesResponse")]
        System.IAsyncResult BeginPutDevicesAndFeatures(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList deviceList, int apiVersion, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList EndPutDevicesAndFeatures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetEasyZapperAccountDetails", ReplyAction="http://tempuri.org/IUserAccountDirector/GetEasyZapperAccountDetailsResponse")]
        System.IAsyncResult BeginGetEasyZapperAccountDetails(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetEasyZapperAccountDetailsRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.EasyZapperAccountDetailsResponse EndGetEasyZapperAccountDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/MigrateEasyZapperAccount", ReplyAction="http://tempuri.org/IUserAccountDirector/MigrateEasyZapperAccountResponse")]
        System.IAsyncResult BeginMigrateEasyZapperAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateEasyZapperAccountRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateEasyZapperAccountResponse EndMigrateEasyZapperAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/MigrateDevicesAndActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/MigrateDevicesAndActivitiesResponse")]
        System.IAsyncResult BeginMigrateDevicesAndActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesResponse EndMigrateDevicesAndActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/ReplaceUserDevice", ReplyAction="http://tempuri.org/IUserAccountDirector/ReplaceUserDeviceResponse")]
        System.IAsyncResult BeginReplaceUserDevice(string accountId, string existingDeviceId, string replacementDeviceId, System.AsyncCallback callback, object asyncState);
        
        void EndReplaceUserDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetProtocolList", ReplyAction="http://tempuri.org/IUserAccountDirector/GetProtocolListResponse")]
        System.IAsyncResult BeginGetProtocolList(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProtocolList EndGetProtocolList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/CloneAccount", ReplyAction="http://tempuri.org/IUserAccountDirector/CloneAccountResponse")]
        System.IAsyncResult BeginCloneAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.CloneAccountDTO cloneAccountDTO, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.CloneAccountResponse EndCloneAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetHouseholdProducts", ReplyAction="http://tempuri.org/IUserAccountDirector/GetHouseholdProductsResponse")]
        System.IAsyncResult BeginGetHouseholdProducts(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId> accountIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<long, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Product> EndGetHouseholdProducts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetRecommendedActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetRecommendedActivitiesResponse")]
        System.IAsyncResult BeginGetRecommendedActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetRecommendedActivitiesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetRecommendedActivitiesResponse EndGetRecommendedActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/RegisterSuccessfulSync", ReplyAction="http://tempuri.org/IUserAccountDirector/RegisterSuccessfulSyncResponse")]
        System.IAsyncResult BeginRegisterSuccessfulSync(string accountId, string remoteId, System.AsyncCallback callback, object asyncState);
        
        void EndRegisterSuccessfulSync(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpdateAdminConfig", ReplyAction="http://tempuri.org/IUserAccountDirector/UpdateAdminConfigResponse")]
        System.IAsyncResult BeginUpdateAdminConfig(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AdminConfig adminConfig, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AdminConfig EndUpdateAdminConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetAdminConfig", ReplyAction="http://tempuri.org/IUserAccountDirector/GetAdminConfigResponse")]
        System.IAsyncResult BeginGetAdminConfig(System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AdminConfig EndGetAdminConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetSmartTVMenuNames", ReplyAction="http://tempuri.org/IUserAccountDirector/GetSmartTVMenuNamesResponse")]
        System.IAsyncResult BeginGetSmartTVMenuNames(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<string>> EndGetSmartTVMenuNames(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetActivityRoles", ReplyAction="http://tempuri.org/IUserAccountDirector/GetActivityRolesResponse")]
        System.IAsyncResult BeginGetActivityRoles(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityRolesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityRolesResponse EndGetActivityRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetActivityTypeRoles", ReplyAction="http://tempuri.org/IUserAccountDirector/GetActivityTypeRolesResponse")]
        System.IAsyncResult BeginGetActivityTypeRoles(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypeRolesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypeRolesResponse EndGetActivityTypeRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetActivityTypesAndRoles", ReplyAction="http://tempuri.org/IUserAccountDirector/GetActivityTypesAndRolesResponse")]
        System.IAsyncResult BeginGetActivityTypesAndRoles(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypesAndRolesRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypesAndRolesResponse EndGetActivityTypesAndRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/UpgradeConfig", ReplyAction="http://tempuri.org/IUserAccountDirector/UpgradeConfigResponse")]
        System.IAsyncResult BeginUpgradeConfig(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpgradeConfigRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpgradeConfigResponse EndUpgradeConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetGlobalRemote", ReplyAction="http://tempuri.org/IUserAccountDirector/GetGlobalRemoteResponse")]
        System.IAsyncResult BeginGetGlobalRemote(string serialNumber, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GlobalRemote EndGetGlobalRemote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetCapabilities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetCapabilitiesResponse")]
        System.IAsyncResult BeginGetCapabilities(string accountId, string excludeProductCapabilities, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserHubCapabilities EndGetCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetHouseholdCapabilities", ReplyAction="http://tempuri.org/IUserAccountDirector/GetHouseholdCapabilitiesResponse")]
        System.IAsyncResult BeginGetHouseholdCapabilities(System.Collections.ObjectModel.ObservableCollection<string> accountIds, string excludeProductCapabilities, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountCapability> EndGetHouseholdCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PutCapabilities", ReplyAction="http://tempuri.org/IUserAccountDirector/PutCapabilitiesResponse")]
        System.IAsyncResult BeginPutCapabilities(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserHubCapabilities userHubCapabilities, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserHubCapabilities EndPutCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/GetHubCloudToken", ReplyAction="http://tempuri.org/IUserAccountDirector/GetHubCloudTokenResponse")]
        System.IAsyncResult BeginGetHubCloudToken(string unitCertificate, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetHubCloudTokenResponse EndGetHubCloudToken(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/PowerOnCommandList", ReplyAction="http://tempuri.org/IUserAccountDirector/PowerOnCommandListResponse")]
        System.IAsyncResult BeginPowerOnCommandList(System.AsyncCallback callback, object asyncState);
        
        string EndPowerOnCommandList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestGetActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestGetActivitiesResponse")]
        System.IAsyncResult BeginSimpleRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityList EndSimpleRestGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestSaveActivities", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestSaveActivitiesResponse")]
        System.IAsyncResult BeginSimpleRestSaveActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SimpleRestSaveActivityRequest saveRequest, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityList EndSimpleRestSaveActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestGetDeviceList", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestGetDeviceListResponse")]
        System.IAsyncResult BeginSimpleRestGetDeviceList(string accountId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList EndSimpleRestGetDeviceList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestSaveDeviceAndFeatures", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestSaveDeviceAndFeaturesResponse")]
        System.IAsyncResult BeginSimpleRestSaveDeviceAndFeatures(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SaveDeviceWithFeatureRequest saveRequest, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList EndSimpleRestSaveDeviceAndFeatures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/SimpleRestGetHouseholdProducts", ReplyAction="http://tempuri.org/IUserAccountDirector/SimpleRestGetHouseholdProductsResponse")]
        System.IAsyncResult BeginSimpleRestGetHouseholdProducts(System.Collections.ObjectModel.ObservableCollection<long> accountIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HouseholdProduct> EndSimpleRestGetHouseholdProducts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/RefineActivity", ReplyAction="http://tempuri.org/IUserAccountDirector/RefineActivityResponse")]
        System.IAsyncResult BeginRefineActivity(byte[] data, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RefineActivityResponse EndRefineActivity(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/Get321Settings", ReplyAction="http://tempuri.org/IUserAccountDirector/Get321SettingsResponse")]
        System.IAsyncResult BeginGet321Settings(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, RolloutSettings> EndGet321Settings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserAccountDirector/Save321Settings", ReplyAction="http://tempuri.org/IUserAccountDirector/Save321SettingsResponse")]
        System.IAsyncResult BeginSave321Settings(System.Collections.ObjectModel.ObservableCollection<RolloutSettings> saveSettings, System.AsyncCallback callback, object asyncState);
        
        bool EndSave321Settings(System.IAsyncResult result);
    }
}
