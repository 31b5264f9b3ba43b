#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="DevActionType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data" +
        "")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum DevActionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForceState = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetState = 2,
    }
    
    /// <summary>
    /// Defines the feature state of features.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="FeatureState", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.User" +
        "Feature")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum FeatureState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotCompleted = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 1,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalStateValueActionSetType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data" +
        "")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum GlobalStateValueActionSetType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSpecified = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetStateValue = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangeSetStateValue = 2,
    }
    
    /// <summary>
    /// IUserFeatureManager
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UserFeatureManager.IUserFeatureManager")]
    public interface IUserFeatureManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserFeatureManager/SaveUserFeatures", ReplyAction="http://tempuri.org/IUserFeatureManager/SaveUserFeaturesResponse")]
        System.IAsyncResult BeginSaveUserFeatures(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature> deviceFeatures, System.AsyncCallback callback, object asyncState);
        
        void EndSaveUserFeatures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserFeatureManager/GetUserFeatures", ReplyAction="http://tempuri.org/IUserFeatureManager/GetUserFeaturesResponse")]
        System.IAsyncResult BeginGetUserFeatures(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature>> EndGetUserFeatures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserFeatureManager/DeleteUserFeatures", ReplyAction="http://tempuri.org/IUserFeatureManager/DeleteUserFeaturesResponse")]
        System.IAsyncResult BeginDeleteUserFeatures(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature> deviceFeatures, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteUserFeatures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserFeatureManager/CopyFeaturesFromGlobalDevice", ReplyAction="http://tempuri.org/IUserFeatureManager/CopyFeaturesFromGlobalDeviceResponse")]
        System.IAsyncResult BeginCopyFeaturesFromGlobalDevice(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceId deviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.GlobalDeviceVersionId globalDeviceVersionId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature> EndCopyFeaturesFromGlobalDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserFeatureManager/SaveAccountUserFeatures", ReplyAction="http://tempuri.org/IUserFeatureManager/SaveAccountUserFeaturesResponse")]
        System.IAsyncResult BeginSaveAccountUserFeatures(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.UserFeatureList userFeatureList, System.AsyncCallback callback, object asyncState);
        
        void EndSaveAccountUserFeatures(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserFeatureManager/GetAccountUserFeatures", ReplyAction="http://tempuri.org/IUserFeatureManager/GetAccountUserFeaturesResponse")]
        System.IAsyncResult BeginGetAccountUserFeatures(string accountId, string deviceIds, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.UserFeatureList EndGetAccountUserFeatures(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
