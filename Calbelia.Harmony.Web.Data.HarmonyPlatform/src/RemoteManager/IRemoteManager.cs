namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RemoteManager.IRemoteManager")]
    public interface IRemoteManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/RegisterSuccessfulCompile", ReplyAction="http://tempuri.org/IRemoteManager/RegisterSuccessfulCompileResponse")]
        System.IAsyncResult BeginRegisterSuccessfulCompile(RemoteId remoteId, System.DateTime lastSyncDate, System.AsyncCallback callback, object asyncState);
        
        void EndRegisterSuccessfulCompile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/AcceptLicenseAgreement", ReplyAction="http://tempuri.org/IRemoteManager/AcceptLicenseAgreementResponse")]
        System.IAsyncResult BeginAcceptLicenseAgreement(RemoteId remoteId, bool agree, System.AsyncCallback callback, object asyncState);
        
        void EndAcceptLicenseAgreement(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/SaveRemoteProperties", ReplyAction="http://tempuri.org/IRemoteManager/SaveRemotePropertiesResponse")]
        System.IAsyncResult BeginSaveRemoteProperties(RemoteId remoteId, RemoteProperties remoteProperties, System.AsyncCallback callback, object asyncState);
        
        SaveRemotePropertiesResult EndSaveRemoteProperties(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/GetRemote", ReplyAction="http://tempuri.org/IRemoteManager/GetRemoteResponse")]
        System.IAsyncResult BeginGetRemote(RemoteId remoteId, System.AsyncCallback callback, object asyncState);
        
        Remote EndGetRemote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/GetGlobalRemote", ReplyAction="http://tempuri.org/IRemoteManager/GetGlobalRemoteResponse")]
        System.IAsyncResult BeginGetGlobalRemote(string serialNumber, System.AsyncCallback callback, object asyncState);
        
        GlobalRemote EndGetGlobalRemote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/NotifySyncStatus", ReplyAction="http://tempuri.org/IRemoteManager/NotifySyncStatusResponse")]
        System.IAsyncResult BeginNotifySyncStatus(RemoteId remoteId, SyncStatus syncStatus, System.AsyncCallback callback, object asyncState);
        
        NotifySyncStatusResult EndNotifySyncStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/GetSyncStatus", ReplyAction="http://tempuri.org/IRemoteManager/GetSyncStatusResponse")]
        System.IAsyncResult BeginGetSyncStatus(RemoteId remoteId, System.AsyncCallback callback, object asyncState);
        
        GetSyncStatusResult EndGetSyncStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/SetRemoteSyncRequired", ReplyAction="http://tempuri.org/IRemoteManager/SetRemoteSyncRequiredResponse")]
        System.IAsyncResult BeginSetRemoteSyncRequired(RemoteId remoteId, bool isRemoteSyncRequired, System.AsyncCallback callback, object asyncState);
        
        int EndSetRemoteSyncRequired(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/SavePairings", ReplyAction="http://tempuri.org/IRemoteManager/SavePairingsResponse")]
        System.IAsyncResult BeginSavePairings(RemoteId hubId, System.Collections.ObjectModel.ObservableCollection<PairingInfo> pairingInfoList, System.AsyncCallback callback, object asyncState);
        
        SavePairingResult EndSavePairings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/GetRemoteSettings", ReplyAction="http://tempuri.org/IRemoteManager/GetRemoteSettingsResponse")]
        System.IAsyncResult BeginGetRemoteSettings(RemoteId remoteId, System.AsyncCallback callback, object asyncState);
        
        RemoteSettings EndGetRemoteSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/SaveRemoteSettings", ReplyAction="http://tempuri.org/IRemoteManager/SaveRemoteSettingsResponse")]
        System.IAsyncResult BeginSaveRemoteSettings(RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<RemoteSetting> remoteSettings, System.AsyncCallback callback, object asyncState);
        
        SaveRemoteSettingsResult EndSaveRemoteSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/AddRemoteByMode", ReplyAction="http://tempuri.org/IRemoteManager/AddRemoteByModeResponse")]
        System.IAsyncResult BeginAddRemoteByMode(RemoteInfo remoteInfo, System.AsyncCallback callback, object asyncState);
        
        RemoteId EndAddRemoteByMode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/RegisterSuccessfulSync", ReplyAction="http://tempuri.org/IRemoteManager/RegisterSuccessfulSyncResponse")]
        System.IAsyncResult BeginRegisterSuccessfulSync(string remoteId, System.AsyncCallback callback, object asyncState);
        
        void EndRegisterSuccessfulSync(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/GetDongles", ReplyAction="http://tempuri.org/IRemoteManager/GetDonglesResponse")]
        System.IAsyncResult BeginGetDongles(System.Collections.ObjectModel.ObservableCollection<long> dongleIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Dongle> EndGetDongles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/SaveDongles", ReplyAction="http://tempuri.org/IRemoteManager/SaveDonglesResponse")]
        System.IAsyncResult BeginSaveDongles(System.Collections.ObjectModel.ObservableCollection<Dongle> dongles, System.AsyncCallback callback, object asyncState);
        
        void EndSaveDongles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IRemoteManager/GetDonglesByRFID", ReplyAction="http://tempuri.org/IRemoteManager/GetDonglesByRFIDResponse")]
        System.IAsyncResult BeginGetDonglesByRFID(System.Collections.ObjectModel.ObservableCollection<long> RFIDs, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Dongle> EndGetDonglesByRFID(System.IAsyncResult result);
    }
}
