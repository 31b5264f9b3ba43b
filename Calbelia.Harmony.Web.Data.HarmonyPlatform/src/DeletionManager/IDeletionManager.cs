namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeletionManager {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DeletionManager.IDeletionManager")]
    public interface IDeletionManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeletionManager/DeleteDevices", ReplyAction="http://tempuri.org/IDeletionManager/DeleteDevicesResponse")]
        System.IAsyncResult BeginDeleteDevices(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeletionManager/DeleteActivities", ReplyAction="http://tempuri.org/IDeletionManager/DeleteActivitiesResponse")]
        System.IAsyncResult BeginDeleteActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteActivities(System.IAsyncResult result);
    }
}
