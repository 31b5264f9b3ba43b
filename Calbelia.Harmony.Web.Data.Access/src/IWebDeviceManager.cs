using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Data.Access
{
    /// <summary>
    /// Contract for device data, commands, language detection and device searches. Several calls
    /// come in pairs with and without userState. PingAsync, GetPublicDeviceAsync,
    /// GetDeviceTypesAsync and GetDeviceTypePropertiesAsync take no callback at all.
    /// </summary>
    public interface IWebDeviceManager
    {
        #region Properties
        /// <summary>
        /// The underlying client the calls go through. It is settable, so it can be replaced, for
        /// example with a test double.
        /// </summary>
        IDeviceManagerClient DeviceManagerClient { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// This method is for testing if the client is talking to an actual Harmony Account webservice.
        /// </summary>
        void PingAsync();

        /// <summary>
        /// Updates the user's data with the given operation.
        /// </summary>
        void UpdateMyDataAsync(DeviceManagerOperation operation, Action<Dictionary<Guid, AbstractId>, ResponseData> callback, object userState);

        /// <summary>
        /// Updates the user's data with the given bag of operations.
        /// </summary>
        void UpdateMultipleAsync(OperationBag operation, Action<Dictionary<Guid, AbstractId>, ResponseData> callback, object userState);

        /// <summary>
        /// Gets a public device based on device identifier.
        /// </summary>
        void GetPublicDeviceAsync(PublicGlobalDeviceId deviceId);

        /// <summary>
        /// Gets the device based on identifier.
        /// </summary>
        void GetDeviceAsync(DeviceId deviceId, Action<Device, ResponseData> callback, object userState);

        /// <summary>
        /// Gets the devices based on identifiers.
        /// </summary>
        void GetDevicesAsync(ObservableCollection<DeviceId> deviceIds, Action<ObservableCollection<Device>, JsonResponseData, Exception> callback, object userState);

        /// <summary>
        /// Gets the devices for a given account ID.
        /// </summary>
        void GetDevicesAsync(AccountId accountId, Action<ObservableCollection<Device>, JsonResponseData, Exception> callback, object userState);

        /// <summary>
        /// Gets the commands.
        /// </summary>
        void GetCommandsAsync(ObservableCollection<DeviceId> deviceIds, Action<Dictionary<DeviceId, ObservableCollection<LanguageCommand>>, ResponseData> callback, object userState);

        /// <summary>
        /// Gets device types.
        /// </summary>
        void GetDeviceTypesAsync();

        /// <summary>
        /// Gets the device type properties.
        /// </summary>
        void GetDeviceTypePropertiesAsync(DeviceType deviceType);

        /// <summary>
        /// Searches manufacturers.
        /// </summary>
        void SearchManufacturersAsync(string manufacturer, int maxResults, Action<ObservableCollection<string>, ResponseData> callback, object userState);

        /// <summary>
        /// Validates the device.
        /// </summary>
        void ValidateDeviceAsync(string manufacturer, string modelNumber, PublicGlobalDeviceId deviceId, ObservableCollection<DeviceManagerAnswer> answeredQuestions, int maxResults, Action<object, ResponseData> callback, object userState);

        /// <summary>
        /// Detect the language.
        /// </summary>
        void DetectLanguageAsync(DeviceType deviceType, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, Action<DetectLanguageResult, string, ResponseData> callback);
        /// <summary>
        /// Same as the overload above, but returns userState to the callback.
        /// </summary>
        void DetectLanguageAsync(DeviceType deviceType, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, Action<DetectLanguageResult, string, ResponseData> callback, object userState);
        
        /// <summary>
        /// Detects the language for multi-codes.
        /// </summary>
        /// <param name="publicGlobalDeviceId">The public global device id</param>
        /// <param name="maxNewCommands">The max new commands</param>
        /// <param name="learnedCommands">The learned commands</param>
        /// <param name="callback">The callback</param>
        void DetectLanguageForMultiCodeDeviceAsync(PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, Action<DetectLanguageForMultiCodeDeviceResult, string, ResponseData> callback);
        /// <summary>
        /// Same as the overload above, but returns userState to the callback.
        /// </summary>
        void DetectLanguageForMultiCodeDeviceAsync(PublicGlobalDeviceId publicGlobalDeviceId, int maxNewCommands, ObservableCollection<LearnedCommand> learnedCommands, Action<DetectLanguageForMultiCodeDeviceResult, string, ResponseData> callback, object userState);

        /// <summary>
        /// Gets all teaching commands for a specific device type.
        /// </summary>
        /// <param name="deviceType">DeviceType for which need to get configs.</param>
        /// <param name="callback">The callback.</param>
        void GetAllTeachingCommandsAsync(DeviceType deviceType, Action<GetAllTeachingCommandsResult, string, ResponseData> callback);
        /// <summary>
        /// Same as the overload above, but returns userState to the callback.
        /// </summary>
        void GetAllTeachingCommandsAsync(DeviceType deviceType, Action<GetAllTeachingCommandsResult, string, ResponseData> callback, object userState);

	    /// <summary>
	    /// Gets all teaching commands for a specific device type, power type and input type.
	    /// </summary>
	    /// <param name="deviceType">DeviceType for which need to get configs.</param>
	    /// <param name="powerType">PowerType for which need to get configs.</param>
	    /// <param name="inputType">InputType for which need to get configs.</param>
	    /// <param name="callback">The callback.</param>
        void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(DeviceType deviceType, PowerType powerType, InputType inputType, Action<GetAllTeachingCommandsResult, string, ResponseData> callback);
        /// <summary>
        /// Same as the overload above, but returns userState to the callback.
        /// </summary>
        void GetAllTeachingCommandsForGivenPowerAndInputTypesAsync(DeviceType deviceType, PowerType powerType, InputType inputType, Action<GetAllTeachingCommandsResult, string, ResponseData> callback, object userState);
        
        /// <summary>
        /// Searches global devices using a device type.
        /// </summary>
        void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, DeviceType deviceType, GlobalDeviceSearchType searchType, int maxResults, Action<GlobalDevicesSearchResult, string, ResponseData> callback);
        /// <summary>
        /// Same as the overload above, but returns userState to the callback.
        /// </summary>
        void SearchGlobalDevicesAsync(string manufacturer, string modelNumber, DeviceType deviceType, GlobalDeviceSearchType searchType, int maxResults, Action<GlobalDevicesSearchResult, string, ResponseData> callback, object userState);

        /// <summary>
        /// Gets the global language commands.
        /// </summary>
        /// <param name="globalLanguageVersionId">Global language version identifier.</param>
        /// <param name="callback">The callback.</param>
        void GetGlobalLanguageCommandsAsync(GlobalLanguageVersionId globalLanguageVersionId, Action<ObservableCollection<LanguageCommand>, string, ResponseData> callback);
        /// <summary>
        /// Same as the overload above, but returns userState to the callback.
        /// </summary>
        void GetGlobalLanguageCommandsAsync(GlobalLanguageVersionId globalLanguageVersionId, Action<ObservableCollection<LanguageCommand>, string, ResponseData> callback, object userState);
        /// <summary>
        /// Gets the possible DefaultKeyboardLanguageCode for a new remote created with a keyboard.
        /// </summary>
        /// <param name="deviceId">A KeyboardDeviceId that is included in the new remote.</param>
        /// <param name="callback">Gives the list of possible locales to use as the DefaultKeyboardLanguageCode.</param>
        void GetKeyboardLocalesAsync(DeviceId deviceId, Action<ObservableCollection<KeyboardLocale>, ResponseData> callback, object userState);

        /// <summary>
        /// Adds homeassist devices with keys A S and H to the account. Once home assist devices are added we would need to cassify those devices with auto detect hub.
        /// </summary>
        /// <param name="accountIds">AccountIds from which new homeassist devices will be added.</param>
        /// <param name="callback">A flag is sent back.</param>
        void AddDeviceIdsIntheAccountForMHAssistAsync(ObservableCollection<AccountId> accountIds, Action<Boolean,ResponseData> callback, object userState);

        /// <summary>
        /// Searches multiple devices using a device type.
        /// </summary>
        /// <param name="deviceSearchRequest">Request contains search paramaters.</param>
        /// <param name="callback">Returns a devicesearchresponse which contains the found devices and ResponseData.</param>
        void SearchMultipleGlobalDevicesAsync(ObservableCollection<DeviceSearchRequest> deviceSearchRequest, Action<ObservableCollection<DeviceSearchResponse>, ResponseData> callback, object userState);

        /// <summary>
        /// Gets the global devices.
        /// </summary>
        void GetGlobalDevicesAsync(ObservableCollection<Int64> globalDeviceIds, Action<ObservableCollection<HarmonyPlatform.DeviceManager.GlobalDevice>, ResponseData> callback, object userState);

        /// <summary>
        /// Search and find IP Scan devices
        /// </summary>
        /// <param name="deviceSearchRequest">Device search requests</param>
        /// <param name="callback">Returns a device search response.</param>
        void SearchIPScanDevicesAsync(ObservableCollection<IPScanDeviceSearchRequest> deviceSearchRequest, Action<ObservableCollection<DeviceSearchResponse>, ResponseData> callback, object userState);

        #endregion
    }
}
