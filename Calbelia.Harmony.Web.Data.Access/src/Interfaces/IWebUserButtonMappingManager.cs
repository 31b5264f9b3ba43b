/// \file IWebUserButtonMappingManager.cs
/// IWebUserButtonMappingManager Asynchronous interface - Contract definition for WebUserButtonMappingManager.
///

using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.Web;
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;
using AbstractButton = Calbelia.Harmony.Web.Data.Web.AbstractButton;
using AbstractButtonMap = Calbelia.Harmony.Web.Data.Web.AbstractButtonMap;
using AbstractId = Calbelia.Harmony.Web.Data.Web.AbstractId;
using AbstractRemoteButton = Calbelia.Harmony.Web.Data.Web.AbstractRemoteButton;
using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
using ActivityId = Calbelia.Harmony.Web.Data.Web.ActivityId;
using ActivityType = Calbelia.Harmony.Web.Data.Web.ActivityType;
using ButtonHomeControlAction = Calbelia.Harmony.Web.Data.Web.ButtonHomeControlAction;
using ButtonMap = Calbelia.Harmony.Web.Data.Web.ButtonMap;
using ButtonMapId = Calbelia.Harmony.Web.Data.Web.ButtonMapId;
using ButtonMapType = Calbelia.Harmony.Web.Data.Web.ButtonMapType;
using ButtonProgramAction = Calbelia.Harmony.Web.Data.Web.ButtonProgramAction;
using DeviceId = Calbelia.Harmony.Web.Data.Web.DeviceId;
using ImageStoreInfo = Calbelia.Harmony.Web.Data.Web.ImageStoreInfo;
using RegenerateButtonMapsRequest = Calbelia.Harmony.Web.Data.Web.RegenerateButtonMapsRequest;
using RegenerateButtonMapsResponse = Calbelia.Harmony.Web.Data.Web.RegenerateButtonMapsResponse;
using RemoteId = Calbelia.Harmony.Web.Data.Web.RemoteId;
using RootButtonMap = Calbelia.Harmony.Web.Data.Web.RootButtonMap;
using Sequence = Calbelia.Harmony.Web.Data.Web.Sequence;
using SurfaceId = Calbelia.Harmony.Web.Data.Web.SurfaceId;
using UserModeMappingInfo = Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager.UserModeMappingInfo;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
   /// <summary>
   /// This is the interface for all the Button Mapping methods.
   /// </summary>
   public interface IWebUserButtonMappingManager
   {
      /// <summary>
      /// Gets the default button maps.
      /// </summary>
      void GetDefaultButtonMapsAsync( ObservableCollection<DeviceId> deviceIds,
         ObservableCollection<ActivityId> activityIds, long remoteSkinId, AccountId accountId,
         Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback, object userState );

      /// <summary>
      /// Gets the remote canvas.
      /// </summary>
      void GetRemoteCanvasAsync( long skinId, Action<ObservableCollection<AbstractRemoteButton>, ResponseData> callback,
         object userState );

      /// <summary>
      /// Gets the button maps.
      /// </summary>
      void GetButtonMapsAsync( ObservableCollection<AbstractId> deviceIds, ObservableCollection<AbstractId> activityIds,
         long remoteSkinId, AccountId accountId, SurfaceId surfaceId, Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback,
         object userState);

      /// <summary>
      /// Saves the button maps.
      /// </summary>
      void SaveButtonMapsAsync( ObservableCollection<AbstractButtonMap> buttonMaps,
         Action<ResponseData> callback, object userState );

      /// <summary>
      /// Overload without user state; the callback gets the same ResponseData as in the overload
      /// above.
      /// </summary>
      void SaveButtonMapsAsync( ObservableCollection<AbstractButtonMap> buttonMaps,
         Action<ResponseData> callback );

      /// <summary>
      /// Restores to default button maps.
      /// </summary>
      void RestoreToDefaultButtonMapsAsync( ObservableCollection<AbstractId> buttonMapIds,
         Action<ResponseData> callback );

      /// <summary>
      /// Same as the overload above, but with a user state value passed back to the caller.
      /// </summary>
      void RestoreToDefaultButtonMapsAsync( ObservableCollection<AbstractId> buttonMapIds,
         Action<ResponseData> callback, object userState );

      /// <summary>
      /// Restores defaults by device and activity ids for one skin and account, instead of by
      /// button map ids.
      /// </summary>
      void RestoreToDefaultButtonMapsAsync( ObservableCollection<AbstractId> deviceIds,
         ObservableCollection<AbstractId> activityIds,
         long remoteSkinId, AccountId accountId,
         Action<ResponseData> callback );

      /// <summary>
      /// Same as the overload above, but with a user state value passed back to the caller.
      /// </summary>
      void RestoreToDefaultButtonMapsAsync( ObservableCollection<AbstractId> deviceIds,
         ObservableCollection<AbstractId> activityIds,
         long remoteSkinId, AccountId accountId,
         Action<ResponseData> callback, object userState );

      /// <summary>
      /// Hands the callback two nested lookups, each three string keys deep: one ends in home
      /// control actions, the other in program actions. There is no ResponseData, so failures
      /// cannot be reported through the callback.
      /// </summary>
      void GetHCMapper( Action<Dictionary<string,
                        Dictionary<string,
                        Dictionary<string, ButtonHomeControlAction>>>,
                        Dictionary<string,
                        Dictionary<string,
                        Dictionary<string, ButtonProgramAction>>>> callBack );

      /// <summary>
      /// Gets image store information; overload without user state.
      /// </summary>
      void GetImageStoreInfoAsync( Action<ImageStoreInfo, ResponseData> callback );

      /// <summary>
      /// Same as the overload above, but with a user state value passed back to the caller.
      /// </summary>
      void GetImageStoreInfoAsync( Action<ImageStoreInfo, ResponseData> callback, object userState );

      /// <summary>
      /// Deletes the button maps.
      /// </summary>
      void DeleteButtonMapsAsync( ObservableCollection<AbstractId> deviceIds,
         ObservableCollection<AbstractId> activityIds, Action<ResponseData> callback, object userState );

      /// <summary>
      /// Updates the device mode button maps.
      /// </summary>
      void UpdateDeviceModeButtonMapsAsync( ObservableCollection<ButtonMap> buttonMaps,
         Action<ResponseData> callback, object userState );

      /// <summary>
      /// Resets to default mode device button maps.
      /// </summary>
      void ResetToDefaultDeviceModeButtonMapsAsync( ObservableCollection<ButtonMapId> buttonMapIds,
         Action<ResponseData> callback, object userState );

      /// <summary>
      /// Gets the device mode button maps.
      /// </summary>
      void GetDeviceModeButtonMapsAsync( ObservableCollection<DeviceId> deviceIds,
         Action<Dictionary<DeviceId, ButtonMap>, ResponseData> callback, object userState );

      /// <summary>
      /// Gets the root device mode button map.
      /// </summary>
      void GetRootDeviceModeButtonMapAsync( RemoteId remoteId,
         Action<ObservableCollection<AbstractButton>, ResponseData> callback, object userState );

      /// <summary>
      /// Updates the user mode mapping.
      /// </summary>
      void UpdateUserModeMappingAsync( AccountId accountId,Dictionary<ButtonMapType, DeviceId> buttonMapTypes, 
         bool deleteModeMapping, Action<ResponseData> callback, object userState );

      /// <summary>
      /// Gets the activity user mode mapping by account id async.
      /// </summary>
      void GetActivityUserModeMappingByAccountIdAsync( AccountId accountId,
         Action<ObservableCollection<Web.UserButtonMappingManager.UserActivityModeMappingInfo>, ResponseData> callback, 
         object userState );

      /// <summary>
      /// Saves the user activity mode mappings async.
      /// </summary>
      void SaveUserActivityModeMappingsAsync( AccountId accountId,
         ObservableCollection<Web.UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos,
         Action<ResponseData> callback, object userState );

      /// <summary>
      /// Gets the root button map for surface async.
      /// </summary>
      void GetRootButtonMapForSurfaceAsync( AccountId accountId, long remoteSkinId, SurfaceId surfaceId,
         Action<RootButtonMap, ResponseData> callback, object userState );

      /// <summary>
      /// Gets the named activity types async.
      /// </summary>
      void GetNamedActivityTypesAsync( long remoteSkinId,
         Action<ObservableCollection<ActivityType>, ResponseData> callback, object userState );

      /// <summary>
      /// Deletes the taught command button maps async.
      /// </summary>
      void DeleteTaughtCommandButtonMapsAsync( ObservableCollection<AbstractId> deviceIds,
         ObservableCollection<AbstractId> activityIds,
         ObservableCollection<string> taughtCommandNames, Action<ResponseData> callback, object userState );

      /// <summary>
      /// Create button maps. This is for none PT users to create a button map if it needs
      /// </summary>
      void CreateButtonMapsAsync( ObservableCollection<AbstractId> deviceIds,
         ObservableCollection<AbstractId> activityIds, long remoteSkinId, AccountId accountId, long surfaceId,
         Action<ObservableCollection<AbstractButtonMap>, ResponseData> callback, object userState );

      /// <summary>
      /// Deletes taught commands by numeric command id for device mode maps, whereas
      /// DeleteTaughtCommandButtonMapsAsync uses command names.
      /// </summary>
      void DeleteTaughtDeviceModeCommandButtonMapsAsync( ObservableCollection<DeviceId> deviceIds,
         ObservableCollection<long> taughtCommandIds, Action<ResponseData> callback, object userState );

      /// <summary>
      /// Saves a sequence on a button map; the callback gets the saved sequence back, which can
      /// differ from the one passed in.
      /// </summary>
      void SaveSequenceAsync( AccountId accountId, ButtonMapId buttonMapId, Sequence sequence,
                              Action<Sequence,ResponseData> callback, object userState );

      /// <summary>
      /// Removes a sequence by its numeric id from the given button map.
      /// </summary>
      void DeleteSequenceAsync( AccountId accountId, ButtonMapId buttonMapId, long sequenceId,
                           Action<ResponseData> callback, object userState );

      /// <summary>
      /// Regenerates button maps as described by the request; the result comes back as a response
      /// object plus ResponseData.
      /// </summary>
      void RegenerateButtonMapsAsync( RegenerateButtonMapsRequest request,
         Action<RegenerateButtonMapsResponse, ResponseData> callback, object userState);

      /// <summary>
      /// gettings Button Mapping Mode Info Per Device (Off/Device/ XDevice) for a given account
      /// </summary>
      void GetUserModeMappingsAsync( long accountId, Action<ObservableCollection<UserModeMappingInfo>, ResponseData> callback, object userState );

      /// <summary>
      /// Saving Button Mapping Mode Info Per Device (Off/Device/ XDevice) for a given account
      /// </summary>
      void SaveUserModeMappingsAsync( AccountId accountId, ObservableCollection<UserModeMappingInfo> modeMapInfos,
         Action<ObservableCollection<UserModeMappingInfo>, ResponseData> callback, object userState );

      /// <summary>
      /// Resets the per-device mode mappings of the account; it takes a raw long account id, like
      /// GetUserModeMappingsAsync.
      /// </summary>
      void ResetUserModeMappingsAsync( long accountId, Action<ResponseData> callback, object userState );
   }
}
