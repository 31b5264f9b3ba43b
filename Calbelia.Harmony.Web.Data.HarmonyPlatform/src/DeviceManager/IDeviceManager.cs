namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DeviceManager.IDeviceManager")]
    public interface IDeviceManager {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/Ping", ReplyAction="http://tempuri.org/IPlatformService/PingResponse")]
        System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndPing(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPlatformService/BuildInfo", ReplyAction="http://tempuri.org/IPlatformService/BuildInfoResponse")]
        System.IAsyncResult BeginBuildInfo(System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.BuildInfo EndBuildInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/UpdateMyData", ReplyAction="http://tempuri.org/IDeviceManager/UpdateMyDataResponse")]
        System.IAsyncResult BeginUpdateMyData(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> EndUpdateMyData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/UpdateMultiple", ReplyAction="http://tempuri.org/IDeviceManager/UpdateMultipleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.ArgumentException), Action="http://tempuri.org/IDeviceManager/UpdateMultipleArgumentExceptionFault", Name="ArgumentException", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.IAsyncResult BeginUpdateMultiple(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId> EndUpdateMultiple(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/UpdateMyDataRetrievingDevices", ReplyAction="http://tempuri.org/IDeviceManager/UpdateMyDataRetrievingDevicesResponse")]
        System.IAsyncResult BeginUpdateMyDataRetrievingDevices(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndUpdateMyDataRetrievingDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/UpdateMyDataRetrievingDevicesByAccountId", ReplyAction="http://tempuri.org/IDeviceManager/UpdateMyDataRetrievingDevicesByAccountIdResponse")]
        System.IAsyncResult BeginUpdateMyDataRetrievingDevicesByAccountId(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation operation, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<object, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndUpdateMyDataRetrievingDevicesByAccountId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetDevice", ReplyAction="http://tempuri.org/IDeviceManager/GetDeviceResponse")]
        System.IAsyncResult BeginGetDevice(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device EndGetDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetGlobalDevices", ReplyAction="http://tempuri.org/IDeviceManager/GetGlobalDevicesResponse")]
        System.IAsyncResult BeginGetGlobalDevices(System.Collections.ObjectModel.ObservableCollection<long> globalDeviceIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice> EndGetGlobalDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetMyDevices", ReplyAction="http://tempuri.org/IDeviceManager/GetMyDevicesResponse")]
        System.IAsyncResult BeginGetMyDevices(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndGetMyDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetDevices", ReplyAction="http://tempuri.org/IDeviceManager/GetDevicesResponse")]
        System.IAsyncResult BeginGetDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndGetDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetDeviceChannelTuningFeature", ReplyAction="http://tempuri.org/IDeviceManager/GetDeviceChannelTuningFeatureResponse")]
        System.IAsyncResult BeginGetDeviceChannelTuningFeature(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.ChannelTuningFeature EndGetDeviceChannelTuningFeature(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetCommands", ReplyAction="http://tempuri.org/IDeviceManager/GetCommandsResponse")]
        System.IAsyncResult BeginGetCommands(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId> deviceIds, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command>> EndGetCommands(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetDeviceTypeProperties", ReplyAction="http://tempuri.org/IDeviceManager/GetDeviceTypePropertiesResponse")]
        System.IAsyncResult BeginGetDeviceTypeProperties(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractProperty> EndGetDeviceTypeProperties(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetAllTeachingCommands", ReplyAction="http://tempuri.org/IDeviceManager/GetAllTeachingCommandsResponse")]
        System.IAsyncResult BeginGetAllTeachingCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult EndGetAllTeachingCommands(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetAllTeachingCommandsForGivenPowerAndInputType" +
            "s", ReplyAction="http://tempuri.org/IDeviceManager/GetAllTeachingCommandsForGivenPowerAndInputTypesRespon" +
            "se")]
        System.IAsyncResult BeginGetAllTeachingCommandsForGivenPowerAndInputTypes(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PowerButtonType powerButtonType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.InputSwitchingType inputSwitchingType, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult EndGetAllTeachingCommandsForGivenPowerAndInputTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetAllTeachingCommandsForGivenDeviceInformation" +
            "", ReplyAction="http://tempuri.org/IDeviceManager/GetAllTeachingCommandsForGivenDeviceInformationRespo" +
            "nse")]
        System.IAsyncResult BeginGetAllTeachingCommandsForGivenDeviceInformation(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceInformation deviceInformation, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsResult EndGetAllTeachingCommandsForGivenDeviceInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/SearchManufacturers", ReplyAction="http://tempuri.org/IDeviceManager/SearchManufacturersResponse")]
        System.IAsyncResult BeginSearchManufacturers(string manufacturer, int maxResults, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndSearchManufacturers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/SearchGlobalDevicesWithFilterMaxResults", ReplyAction="http://tempuri.org/IDeviceManager/SearchGlobalDevicesWithFilterMaxResultsRespo" +
            "nse")]
        System.IAsyncResult BeginSearchGlobalDevicesWithFilterMaxResults(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxNetricsResults, int maxFilterResults, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevicesWithFilterMaxResults(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/SearchGlobalDevices", ReplyAction="http://tempuri.org/IDeviceManager/SearchGlobalDevicesResponse")]
        System.IAsyncResult BeginSearchGlobalDevices(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/SearchMultipleGlobalDevices", ReplyAction="http://tempuri.org/IDeviceManager/SearchMultipleGlobalDevicesResponse")]
        System.IAsyncResult BeginSearchMultipleGlobalDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchRequest> deviceSearchRequest, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> EndSearchMultipleGlobalDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/SearchIPScanDevices", ReplyAction="http://tempuri.org/IDeviceManager/SearchIPScanDevicesResponse")]
        System.IAsyncResult BeginSearchIPScanDevices(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.IPScanDeviceSearchRequest> deviceSearchRequest, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceSearchResponse> EndSearchIPScanDevices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/SearchGlobalDevicesByClassification", ReplyAction="http://tempuri.org/IDeviceManager/SearchGlobalDevicesByClassificationRespo" +
            "nse")]
        System.IAsyncResult BeginSearchGlobalDevicesByClassification(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, int maxResults, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevicesByClassification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/SearchGlobalDevicesByClassificationAndSearch" +
            "Type", ReplyAction="http://tempuri.org/IDeviceManager/SearchGlobalDevicesByClassificationAndSearchType" +
            "Response")]
        System.IAsyncResult BeginSearchGlobalDevicesByClassificationAndSearchType(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory deviceClassification, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevicesByClassificationAndSearchType(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/SearchGlobalDevicesByEdid", ReplyAction="http://tempuri.org/IDeviceManager/SearchGlobalDevicesByEdidResponse")]
        System.IAsyncResult BeginSearchGlobalDevicesByEdid(string edid, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevicesSearchResult EndSearchGlobalDevicesByEdid(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/ValidateDevice", ReplyAction="http://tempuri.org/IDeviceManager/ValidateDeviceResponse")]
        System.IAsyncResult BeginValidateDevice(string manufacturer, string modelNumber, Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId deviceId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Answer> answeredQuestions, int maxResults, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.VerifyDeviceResult EndValidateDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/DetectLanguage", ReplyAction="http://tempuri.org/IDeviceManager/DetectLanguageResponse")]
        System.IAsyncResult BeginDetectLanguage(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult EndDetectLanguage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/DetectLanguageForConnectedRemote", ReplyAction="http://tempuri.org/IDeviceManager/DetectLanguageForConnectedRemoteRespons" +
            "e")]
        System.IAsyncResult BeginDetectLanguageForConnectedRemote(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageResult EndDetectLanguageForConnectedRemote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/DetectLanguageForMultiCodeDevice", ReplyAction="http://tempuri.org/IDeviceManager/DetectLanguageForMultiCodeDeviceRespons" +
            "e")]
        System.IAsyncResult BeginDetectLanguageForMultiCodeDevice(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceResult EndDetectLanguageForMultiCodeDevice(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetCommandsToLearnForConnectedRemote", ReplyAction="http://tempuri.org/IDeviceManager/GetCommandsToLearnForConnectedRemoteRespons" +
            "e")]
        System.IAsyncResult BeginGetCommandsToLearnForConnectedRemote(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType deviceType, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndGetCommandsToLearnForConnectedRemote(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetKeyboardLocales", ReplyAction="http://tempuri.org/IDeviceManager/GetKeyboardLocalesResponse")]
        System.IAsyncResult BeginGetKeyboardLocales(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId deviceId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.KeyboardLocale> EndGetKeyboardLocales(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetGlobalLanguageCommands", ReplyAction="http://tempuri.org/IDeviceManager/GetGlobalLanguageCommandsResponse")]
        System.IAsyncResult BeginGetGlobalLanguageCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId globalLanguageVersionId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Command> EndGetGlobalLanguageCommands(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/GetDevicesInAccount", ReplyAction="http://tempuri.org/IDeviceManager/GetDevicesInAccountResponse")]
        System.IAsyncResult BeginGetDevicesInAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId accountId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device> EndGetDevicesInAccount(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDeviceManager/AddDeviceIdsInTokenForMHAssist", ReplyAction="http://tempuri.org/IDeviceManager/AddDeviceIdsInTokenForMHAssistResponse")]
        System.IAsyncResult BeginAddDeviceIdsInTokenForMHAssist(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AccountId> accountIds, System.AsyncCallback callback, object asyncState);
        
        bool EndAddDeviceIdsInTokenForMHAssist(System.IAsyncResult result);
    }
}
