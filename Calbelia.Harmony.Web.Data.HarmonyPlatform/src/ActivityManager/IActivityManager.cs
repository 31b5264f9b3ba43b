namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ActivityManager.IActivityManager")]
    public interface IActivityManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetActivities", ReplyAction="http://tempuri.org/IActivityManager/GetActivitiesResponse")]
        System.IAsyncResult BeginGetActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> devicesInAccount, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Activity> EndGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/SimpleGetActivities", ReplyAction="http://tempuri.org/IActivityManager/SimpleGetActivitiesResponse")]
        System.IAsyncResult BeginSimpleGetActivities(AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Activity> EndSimpleGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/SaveActivities", ReplyAction="http://tempuri.org/IActivityManager/SaveActivitiesResponse")]
        System.IAsyncResult BeginSaveActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Activity> activities, System.AsyncCallback callback, object asyncState);
        
        void EndSaveActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/DeleteActivities", ReplyAction="http://tempuri.org/IActivityManager/DeleteActivitiesResponse")]
        System.IAsyncResult BeginDeleteActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/ResetActivitiesToDefault", ReplyAction="http://tempuri.org/IActivityManager/ResetActivitiesToDefaultResponse")]
        System.IAsyncResult BeginResetActivitiesToDefault(AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        void EndResetActivitiesToDefault(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetActivityRoles", ReplyAction="http://tempuri.org/IActivityManager/GetActivityRolesResponse")]
        System.IAsyncResult BeginGetActivityRoles(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> EndGetActivityRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetActivityRolesByDevicesAndProductCapabilities", ReplyAction="http://tempuri.org/IActivityManager/GetActivityRolesByDevicesAndProductCapabilitiesResponse")]
        System.IAsyncResult BeginGetActivityRolesByDevicesAndProductCapabilities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityType> activityTypes, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<ActivityType, RoleToDeviceMapping> EndGetActivityRolesByDevicesAndProductCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetRecommendedActivitiesFromDevices", ReplyAction="http://tempuri.org/IActivityManager/GetRecommendedActivitiesFromDevicesResponse")]
        System.IAsyncResult BeginGetRecommendedActivitiesFromDevices(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<ActivityType> EndGetRecommendedActivitiesFromDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetRecommendedActivities", ReplyAction="http://tempuri.org/IActivityManager/GetRecommendedActivitiesResponse")]
        System.IAsyncResult BeginGetRecommendedActivities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<ActivityType> EndGetRecommendedActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/ResolvePrimaryDeviceForActivity", ReplyAction="http://tempuri.org/IActivityManager/ResolvePrimaryDeviceForActivityResponse")]
        System.IAsyncResult BeginResolvePrimaryDeviceForActivity(System.Collections.ObjectModel.ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities, System.AsyncCallback callback, object asyncState);
        
        DeviceWithCapabilities EndResolvePrimaryDeviceForActivity(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/OnDeviceDeleted", ReplyAction="http://tempuri.org/IActivityManager/OnDeviceDeletedResponse")]
        System.IAsyncResult BeginOnDeviceDeleted(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, System.AsyncCallback callback, object asyncState);
        
        void EndOnDeviceDeleted(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetValidActivities", ReplyAction="http://tempuri.org/IActivityManager/GetValidActivitiesResponse")]
        System.IAsyncResult BeginGetValidActivities(AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Activity> EndGetValidActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetActivityTypesAndRoles", ReplyAction="http://tempuri.org/IActivityManager/GetActivityTypesAndRolesResponse")]
        System.IAsyncResult BeginGetActivityTypesAndRoles(AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> EndGetActivityTypesAndRoles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetActivityTypesAndRolesByProductCapabilities", ReplyAction="http://tempuri.org/IActivityManager/GetActivityTypesAndRolesByProductCapabilitiesResponse")]
        System.IAsyncResult BeginGetActivityTypesAndRolesByProductCapabilities(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ProductCapability> productCapabilities, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<ActivityType, System.Collections.ObjectModel.ObservableCollection<AbstractActivityRole>> EndGetActivityTypesAndRolesByProductCapabilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/RestGetActivities", ReplyAction="http://tempuri.org/IActivityManager/RestGetActivitiesResponse")]
        System.IAsyncResult BeginRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState);
        
        ActivityList EndRestGetActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/RestPutActivities", ReplyAction="http://tempuri.org/IActivityManager/RestPutActivitiesResponse")]
        System.IAsyncResult BeginRestPutActivities(string accountId, ActivityList activityList, System.AsyncCallback callback, object asyncState);
        
        ActivityList EndRestPutActivities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetImageStoreInfo", ReplyAction="http://tempuri.org/IActivityManager/GetImageStoreInfoResponse")]
        System.IAsyncResult BeginGetImageStoreInfo(System.AsyncCallback callback, object asyncState);
        
        ImageStoreInfo EndGetImageStoreInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IActivityManager/GetActivitiesByAcountIdAndActivityIds", ReplyAction="http://tempuri.org/IActivityManager/GetActivitiesByAcountIdAndActivityIdsResponse")]
        System.IAsyncResult BeginGetActivitiesByAcountIdAndActivityIds(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<ActivityId> activityIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Activity> EndGetActivitiesByAcountIdAndActivityIds(System.IAsyncResult result);
    }
}
