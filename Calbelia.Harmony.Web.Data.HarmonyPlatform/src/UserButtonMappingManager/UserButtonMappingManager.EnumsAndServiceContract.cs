#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    
    
    /// <summary>
    /// Defines the type of keyboard layout to use in the app.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyboardLayoutType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data" +
        "")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum KeyboardLayoutType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QWERTY = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QWERTZ = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AZERTY = 3,
    }
    
    /// <summary>
    /// Type of Operation
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationType", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data" +
        ".AmazonS3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum OperationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PutObjectInline = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeleteObject = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListBucket = 2,
    }
    
    /// <summary>
    /// Permission type for S3 objects
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Permission", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data" +
        ".AmazonS3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Permission : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        READ = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WRITE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        READ_ACP = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WRITE_ACP = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FULL_CONTROL = 4,
    }
    
    /// <summary>
    /// Definthe various storageclass type for the storage of S3 objects
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="StorageClass", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data" +
        ".AmazonS3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum StorageClass : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        STANDARD = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REDUCED_REDUNDANCY = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNKNOWN = 2,
    }
    
    /// <summary>
    /// Indicates the status of updation of the object
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateStatus", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum UpdateStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successful = 1,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Workflow", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data" +
        "")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Workflow : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Upgrade = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Downgrade = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeConversion = 3,
    }
    
    /// <summary>
    /// IUserButtonMappingManager
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UserButtonMappingManager.IUserButtonMappingManager")]
    public interface IUserButtonMappingManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/SaveButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/SaveButtonMapsResponse")]
        System.IAsyncResult BeginSaveButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> buttonMaps, System.AsyncCallback callback, object asyncState);
        
        void EndSaveButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/CreateButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/CreateButtonMapsResponse")]
        System.IAsyncResult BeginCreateButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> EndCreateButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetButtonMapsResponse")]
        System.IAsyncResult BeginGetButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long surfaceId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> EndGetButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/RegenerateButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/RegenerateButtonMapsResponse")]
        System.IAsyncResult BeginRegenerateButtonMaps(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse EndRegenerateButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/RegenerateDeviceButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/RegenerateDeviceButtonMapsResponse")]
        System.IAsyncResult BeginRegenerateDeviceButtonMaps(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RegenerateButtonMapsResponse EndRegenerateDeviceButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetDefaultButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetDefaultButtonMapsResponse")]
        System.IAsyncResult BeginGetDefaultButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap> EndGetDefaultButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetRemoteCanvas", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetRemoteCanvasResponse")]
        System.IAsyncResult BeginGetRemoteCanvas(long remoteSkinId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> EndGetRemoteCanvas(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetRemoteEmulatorButtons", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetRemoteEmulatorButtonsResponse")]
        System.IAsyncResult BeginGetRemoteEmulatorButtons(string accountId, string remoteSkinId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> EndGetRemoteEmulatorButtons(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/RestoreToDefaultButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/RestoreToDefaultButtonMapsResponse")]
        System.IAsyncResult BeginRestoreToDefaultButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> buttonMapIds, System.AsyncCallback callback, object asyncState);
        
        void EndRestoreToDefaultButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/RestoreToDefaultButtonMapsByActivityAndDe" +
            "viceIds", ReplyAction="http://tempuri.org/IUserButtonMappingManager/RestoreToDefaultButtonMapsByActivityAndDeviceIdsRes" +
            "ponse")]
        System.IAsyncResult BeginRestoreToDefaultButtonMapsByActivityAndDeviceIds(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        void EndRestoreToDefaultButtonMapsByActivityAndDeviceIds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/DeleteButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/DeleteButtonMapsResponse")]
        System.IAsyncResult BeginDeleteButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/OnActivityDeleted", ReplyAction="http://tempuri.org/IUserButtonMappingManager/OnActivityDeletedResponse")]
        System.IAsyncResult BeginOnActivityDeleted(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityId> activityIds, System.AsyncCallback callback, object asyncState);
        
        void EndOnActivityDeleted(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/OnDeviceDeleted", ReplyAction="http://tempuri.org/IUserButtonMappingManager/OnDeviceDeletedResponse")]
        System.IAsyncResult BeginOnDeviceDeleted(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState);
        
        void EndOnDeviceDeleted(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetImageStoreInfo", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetImageStoreInfoResponse")]
        System.IAsyncResult BeginGetImageStoreInfo(System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ImageStoreInfo EndGetImageStoreInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/DeleteTaughtCommandButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/DeleteTaughtCommandButtonMapsResponse")]
        System.IAsyncResult BeginDeleteTaughtCommandButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractId> activityIds, System.Collections.ObjectModel.ObservableCollection<string> taughtCommandNames, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteTaughtCommandButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetActivityUserModeMappingByAccountId", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetActivityUserModeMappingByAccountIdResponse")]
        System.IAsyncResult BeginGetActivityUserModeMappingByAccountId(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> EndGetActivityUserModeMappingByAccountId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/SaveUserActivityModeMappings", ReplyAction="http://tempuri.org/IUserButtonMappingManager/SaveUserActivityModeMappingsResponse")]
        System.IAsyncResult BeginSaveUserActivityModeMappings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos, System.AsyncCallback callback, object asyncState);
        
        void EndSaveUserActivityModeMappings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetRootButtonMapForSurface", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetRootButtonMapForSurfaceResponse")]
        System.IAsyncResult BeginGetRootButtonMapForSurface(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, long remoteSkinId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId surfaceId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonMap EndGetRootButtonMapForSurface(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetNamedActivityTypes", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetNamedActivityTypesResponse")]
        System.IAsyncResult BeginGetNamedActivityTypes(long remoteSkinId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityType> EndGetNamedActivityTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/SaveSequence", ReplyAction="http://tempuri.org/IUserButtonMappingManager/SaveSequenceResponse")]
        System.IAsyncResult BeginSaveSequence(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence sequence, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence EndSaveSequence(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/DeleteSequence", ReplyAction="http://tempuri.org/IUserButtonMappingManager/DeleteSequenceResponse")]
        System.IAsyncResult BeginDeleteSequence(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId buttonMapId, long sequenceId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UpdateStatus EndDeleteSequence(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/OnActivityChanged", ReplyAction="http://tempuri.org/IUserButtonMappingManager/OnActivityChangedResponse")]
        System.IAsyncResult BeginOnActivityChanged(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityChangeResponse EndOnActivityChanged(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetRootDeviceModeButtonMap", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetRootDeviceModeButtonMapResponse")]
        System.IAsyncResult BeginGetRootDeviceModeButtonMap(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId remoteId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap EndGetRootDeviceModeButtonMap(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetDeviceModeButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetDeviceModeButtonMapsResponse")]
        System.IAsyncResult BeginGetDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> EndGetDeviceModeButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/UpdateDeviceModeButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/UpdateDeviceModeButtonMapsResponse")]
        System.IAsyncResult BeginUpdateDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMap> buttonMaps, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateDeviceModeButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/ResetToDefaultDeviceModeButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/ResetToDefaultDeviceModeButtonMapsResponse")]
        System.IAsyncResult BeginResetToDefaultDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId> buttonMapIds, System.AsyncCallback callback, object asyncState);
        
        void EndResetToDefaultDeviceModeButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/DeleteDeviceModeButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/DeleteDeviceModeButtonMapsResponse")]
        System.IAsyncResult BeginDeleteDeviceModeButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteDeviceModeButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/DeleteTaughtDeviceModeCommandButtonMaps", ReplyAction="http://tempuri.org/IUserButtonMappingManager/DeleteTaughtDeviceModeCommandButtonMapsResp" +
            "onse")]
        System.IAsyncResult BeginDeleteTaughtDeviceModeCommandButtonMaps(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.Collections.ObjectModel.ObservableCollection<long> taughtCommandIds, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteTaughtDeviceModeCommandButtonMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/UpdateUserModeMapping", ReplyAction="http://tempuri.org/IUserButtonMappingManager/UpdateUserModeMappingResponse")]
        System.IAsyncResult BeginUpdateUserModeMapping(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> buttonMapTypes, bool deleteModeMapping, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> EndUpdateUserModeMapping(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/DeleteUserModeMapping", ReplyAction="http://tempuri.org/IUserButtonMappingManager/DeleteUserModeMappingResponse")]
        System.IAsyncResult BeginDeleteUserModeMapping(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteUserModeMapping(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/UpdateButtonMappingOnDeviceReplaced", ReplyAction="http://tempuri.org/IUserButtonMappingManager/UpdateButtonMappingOnDeviceReplacedRespo" +
            "nse")]
        System.IAsyncResult BeginUpdateButtonMappingOnDeviceReplaced(long accountId, long existingDeviceId, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateButtonMappingOnDeviceReplaced(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/GetUserModeMappings", ReplyAction="http://tempuri.org/IUserButtonMappingManager/GetUserModeMappingsResponse")]
        System.IAsyncResult BeginGetUserModeMappings(long accountId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> EndGetUserModeMappings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/SaveUserModeMappings", ReplyAction="http://tempuri.org/IUserButtonMappingManager/SaveUserModeMappingsResponse")]
        System.IAsyncResult BeginSaveUserModeMappings(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AccountId accountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> modeMapInfos, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.UserModeMappingInfo> EndSaveUserModeMappings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IUserButtonMappingManager/ResetUserModeMappings", ReplyAction="http://tempuri.org/IUserButtonMappingManager/ResetUserModeMappingsResponse")]
        System.IAsyncResult BeginResetUserModeMappings(long accountId, System.AsyncCallback callback, object asyncState);
        
        void EndResetUserModeMappings(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
