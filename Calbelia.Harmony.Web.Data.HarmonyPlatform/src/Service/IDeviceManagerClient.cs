/*
 * Declares the asynchronous client contract for device data: reading account devices and their
 * commands, searching global device and manufacturer catalogs, detecting a command language from
 * learned commands, fetching teaching commands and applying update operations. Each operation has
 * one shape: a void ...Async method starts the call, and the ...Completed event of the same name
 * delivers a result type specific to that call. Most operations also have an overload that adds an
 * object userState. The methods return nothing, so a caller that needs the result should subscribe
 * to the event before starting the call.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.Service
{
    using System;
    using System.Collections.ObjectModel;

    public interface IDeviceManagerClient
    {
        event EventHandler<HarmonyPlatform.DeviceManager.AddDeviceIdsInTokenForMHAssistCompletedEventArgs> AddDeviceIdsInTokenForMHAssistCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.DetectLanguageCompletedEventArgs> DetectLanguageCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.DetectLanguageForMultiCodeDeviceCompletedEventArgs> DetectLanguageForMultiCodeDeviceCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.GetAllTeachingCommandsCompletedEventArgs> GetAllTeachingCommandsCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.GetAllTeachingCommandsForGivenPowerAndInputTypesCompletedEventArgs> GetAllTeachingCommandsForGivenPowerAndInputTypesCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.GetCommandsCompletedEventArgs> GetCommandsCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.GetDeviceCompletedEventArgs> GetDeviceCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.GetDevicesCompletedEventArgs> GetDevicesCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.GetDeviceTypePropertiesCompletedEventArgs> GetDeviceTypePropertiesCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.GetGlobalDevicesCompletedEventArgs> GetGlobalDevicesCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.GetGlobalLanguageCommandsCompletedEventArgs> GetGlobalLanguageCommandsCompleted;
        /// <summary>
        /// PingAsync has a single parameterless overload, so no user state can be attached to tell
        /// overlapping pings apart on PingCompleted.
        /// </summary>
        event EventHandler<HarmonyPlatform.DeviceManager.PingCompletedEventArgs> PingCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.SearchGlobalDevicesCompletedEventArgs> SearchGlobalDevicesCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.SearchIPScanDevicesCompletedEventArgs> SearchIPScanDevicesCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.SearchManufacturersCompletedEventArgs> SearchManufacturersCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.SearchMultipleGlobalDevicesCompletedEventArgs> SearchMultipleGlobalDevicesCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.UpdateMyDataCompletedEventArgs> UpdateMyDataCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.UpdateMultipleCompletedEventArgs> UpdateMultipleCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.ValidateDeviceCompletedEventArgs> ValidateDeviceCompleted;
        event EventHandler<HarmonyPlatform.DeviceManager.GetKeyboardLocalesCompletedEventArgs> GetKeyboardLocalesCompleted;
        /// <summary>
        /// Takes a collection of account ids, not device ids, as its input.
        /// </summary>
        void AddDeviceIdsInTokenForMHAssistAsync(ObservableCollection<HarmonyPlatform.DeviceManager.AccountId> accountIds);
        void AddDeviceIdsInTokenForMHAssistAsync(ObservableCollection<HarmonyPlatform.DeviceManager.AccountId> accountIds, object userState);
        /// <summary>
        /// maxNewCommands and learnedCommands are passed through as given; nothing in this contract
        /// limits the count or rejects an empty collection.
        /// </summary>
        void DetectLanguageAsync(HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, ObservableCollection<HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands);
        void DetectLanguageAsync(HarmonyPlatform.DeviceManager.DeviceType deviceType, int maxNewCommands, ObservableCollection<HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, object userState);
        /// <summary>
        /// Takes the same inputs as DetectLanguageAsync, except that the device is named by a
        /// PublicGlobalDeviceId instead of a device type. Completion is reported on
        /// DetectLanguageForMultiCodeDeviceCompleted rather than on DetectLanguageCompleted.
        /// </summary>
        void DetectLanguageForMultiCodeDeviceAsync(HarmonyPlatform.DeviceManager.PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, ObservableCollection<HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands);
        void DetectLanguageForMultiCodeDeviceAsync(HarmonyPlatform.DeviceManager.PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, ObservableCollection<HarmonyPlatform.DeviceManager.LearnedCommand> learnedCommands, object userState);
        void GetAllTeachingCommandsAsync(HarmonyPlatform.DeviceManager.DeviceType deviceType);
        void GetAllTeachingCommandsAsync(HarmonyPlatform.DeviceManager.DeviceType deviceType, object userState);
        /// <summary>
        /// Extends GetAllTeachingCommandsAsync with a power button type and an input switching
        /// type, and reports on its own Completed event instead of GetAllTeachingCommandsCompleted.
        /// </summary>
        void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(HarmonyPlatform.DeviceManager.DeviceType deviceType, HarmonyPlatform.DeviceManager.PowerButtonType powerType, HarmonyPlatform.DeviceManager.InputSwitchingType inputType);
        void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(HarmonyPlatform.DeviceManager.DeviceType deviceType, HarmonyPlatform.DeviceManager.PowerButtonType powerType, HarmonyPlatform.DeviceManager.InputSwitchingType inputType, object userState);
        /// <summary>
        /// GetCommandsAsync exists only with userState, unlike GetDevicesAsync, which also has a
        /// plain overload.
        /// </summary>
        void GetCommandsAsync(ObservableCollection<HarmonyPlatform.DeviceManager.DeviceId> deviceIds, object userState);
        /// <summary>
        /// GetDeviceAsync takes one DeviceId and reports on GetDeviceCompleted. GetDevicesAsync
        /// below takes a collection and reports on GetDevicesCompleted, so the two results are
        /// handled by separate subscribers.
        /// </summary>
        void GetDeviceAsync(HarmonyPlatform.DeviceManager.DeviceId deviceId);
        void GetDeviceAsync(HarmonyPlatform.DeviceManager.DeviceId deviceId, object userState);
        void GetDevicesAsync(ObservableCollection<HarmonyPlatform.DeviceManager.DeviceId> deviceIds);
        void GetDevicesAsync(ObservableCollection<HarmonyPlatform.DeviceManager.DeviceId> deviceIds, object userState);
        /// <summary>
        /// Has a single overload with no userState, so overlapping calls for different device types
        /// share GetDeviceTypePropertiesCompleted with nothing from the caller to distinguish them.
        /// </summary>
        void GetDeviceTypePropertiesAsync(HarmonyPlatform.DeviceManager.DeviceType deviceType);
        /// <summary>
        /// Global devices are addressed here by raw long ids, unlike the typed DeviceId used by the
        /// account device calls.
        /// </summary>
        void GetGlobalDevicesAsync(ObservableCollection<long> globalDeviceIds);
        void GetGlobalDevicesAsync(ObservableCollection<long> globalDeviceIds, object userState);
        void GetGlobalLanguageCommandsAsync(HarmonyPlatform.DeviceManager.GlobalLanguageVersionId globalLanguageVersionId);
        void GetGlobalLanguageCommandsAsync(HarmonyPlatform.DeviceManager.GlobalLanguageVersionId globalLanguageVersionId, object userState);
        void PingAsync();
        /// <summary>
        /// Runs one search. SearchMultipleGlobalDevicesAsync batches several DeviceSearchRequest
        /// items into one call and reports on its own event.
        /// </summary>
        void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, HarmonyPlatform.DeviceManager.DeviceType deviceType, HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults);
        void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, HarmonyPlatform.DeviceManager.DeviceType deviceType, HarmonyPlatform.DeviceManager.GlobalDeviceSearchType searchType, int maxResults, object userState);
        /// <summary>
        /// Takes a collection of IPScanDeviceSearchRequest items, so several devices can be looked
        /// up in one call.
        /// </summary>
        void SearchIPScanDevicesAsync(ObservableCollection<HarmonyPlatform.DeviceManager.IPScanDeviceSearchRequest> deviceSearchRequest);
        void SearchIPScanDevicesAsync(ObservableCollection<HarmonyPlatform.DeviceManager.IPScanDeviceSearchRequest> deviceSearchRequest, object userState);
        void SearchManufacturersAsync(string manufacturer, int maxResults);
        void SearchManufacturersAsync(string manufacturer, int maxResults, object userState);
        void SearchMultipleGlobalDevicesAsync(ObservableCollection<HarmonyPlatform.DeviceManager.DeviceSearchRequest> deviceSearchRequest);
        void SearchMultipleGlobalDevicesAsync(ObservableCollection<HarmonyPlatform.DeviceManager.DeviceSearchRequest> deviceSearchRequest, object userState);
        /// <summary>
        /// UpdateMyDataAsync and UpdateMultipleAsync both take a single Operation and differ here
        /// only in the call they start and the Completed event they raise. Whichever one a caller
        /// uses decides which event it must subscribe to.
        /// </summary>
        void UpdateMyDataAsync(HarmonyPlatform.DeviceManager.Operation operation);
        void UpdateMyDataAsync(HarmonyPlatform.DeviceManager.Operation operation, object userState);
        void UpdateMultipleAsync(HarmonyPlatform.DeviceManager.Operation operation);
        void UpdateMultipleAsync(HarmonyPlatform.DeviceManager.Operation operation, object userState);
        /// <summary>
        /// Combines the manufacturer and model text with a PublicGlobalDeviceId and a collection of
        /// answered questions in one request. It has only the overload with userState.
        /// </summary>
        void ValidateDeviceAsync(string manufacturer, string modelNumber, HarmonyPlatform.DeviceManager.PublicGlobalDeviceId deviceId, ObservableCollection<HarmonyPlatform.DeviceManager.Answer> answeredQuestions, int maxResults, object userState);
        /// <summary>
        /// Takes a single DeviceId and likewise exists only with userState.
        /// </summary>
        void GetKeyboardLocalesAsync(HarmonyPlatform.DeviceManager.DeviceId deviceId, object userState);
    }
}
