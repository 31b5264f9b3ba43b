/// \file IWebUserAccountDirector.cs
/// IWebUserAccountDirector Asynchronous interface - Contract definition for WebUserAccountDirector.
///

using System.Collections.Generic;
using System.Collections.ObjectModel;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.HarmonyPlatform;
using Calbelia.Harmony.Web.Library.Common;
using System;
using Calbelia.Harmony.Web.Data.Common;
using RemoteSettings = Calbelia.Harmony.Web.Data.Web.RemoteSettings;
using RemoteSetting = Calbelia.Harmony.Web.Data.Web.RemoteSetting;
using UpdateCommandResult = Calbelia.Harmony.Web.Data.Web.UpdateCommandResult;
using AbstractActivityRole = Calbelia.Harmony.Web.Data.Web.AbstractActivityRole;
using AbstractId = Calbelia.Harmony.Web.Data.Web.AbstractId;
using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
using ActivityType = Calbelia.Harmony.Web.Data.Web.ActivityType;
using DeviceId = Calbelia.Harmony.Web.Data.Web.DeviceId;
using DeviceWithCapabilities = Calbelia.Harmony.Web.Data.Web.DeviceWithCapabilities;
using Product = Calbelia.Harmony.Web.Data.Web.Product;
using RecommendedActivity = Calbelia.Harmony.Web.Data.Web.RecommendedActivity;
using RemoteId = Calbelia.Harmony.Web.Data.Web.RemoteId;
using RemoteInfo = Calbelia.Harmony.Web.Data.Web.RemoteInfo;
using TransportTypeOperation = Calbelia.Harmony.Web.Data.Web.TransportTypeOperation;
using GlobalRemote = Calbelia.Harmony.Web.Data.Web.UserAccountDirector.GlobalRemote;
using LogType = Calbelia.Harmony.Web.Data.Web.LogType;
using RoleToDeviceMapping = Calbelia.Harmony.Web.Data.Web.RoleToDeviceMapping;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
   /// <summary>
   /// This is the interface for all the User Account Director methods.
   /// </summary>
   public interface IWebUserAccountDirector
   {
      /// <summary>
      /// Saves the given activities.
      /// </summary>
      /// <param name="accountId">The account id.</param>
      /// <param name="activities">The Collection to be saved.</param>
      void SaveActivitiesAsync(AccountId accountId, ObservableCollection<Activity> activities, Action<ResponseData> callback, object userState );

      /// <summary>
      /// Saves the given user log.
      /// </summary>
      void SubmitUserDataLogsAsync( AccountId accountId, ObservableCollection<ClientSideLogEntry> clientUserDataLogs, 
         string emailId,int logType, Action<ResponseData> callback, object userState );

      /// <summary>
      /// Gets the activities.
      /// </summary>
      /// <param name="accountId">The account id.</param>
      void SimpleGetActivitiesAsync(AccountId accountId, Action<ObservableCollection<Activity>, ResponseData> callback, object userState);

      /// <summary>
      /// Adds a remote to the configuration.
      /// </summary>
      void AddRemoteAsync( AccountId accountId, string usbVid, string usbPid, int remoteSkin, string serialNumber, 
         Action<RemoteId, ResponseData> callback, object userState );

      /// <summary>
      /// Adds a remote to account.
      /// </summary>
      void AddRemoteToAccountAsync( RemoteInfo remoteInfo, Action<RemoteId, ResponseData> callback, object userState );

      /// <summary>
      /// Securely search for user.
      /// </summary>
      void SecureSearchUserAsync( string serialNumber, string email, byte[] challenge,
         Action<SearchResult, ResponseData> callback, object userState );

      /// <summary>
      /// Gets the product capabilities request.
      /// </summary>
      void GetProductCapabilitiesAsync( Web.UserAccountDirector.ProductCapabilitiesRequest productCapabilitiesRequest,
         Action<Web.UserAccountDirector.ProductCapabilitiesResponse, ResponseData> callback, object userState );

      /// <summary>
      /// Gets the household products.
      /// </summary>
      void GetHouseholdProductsAsync( ObservableCollection<AccountId> accountIds, Action<Dictionary<long, Product>, ResponseData> callback, 
         object userState );

      /// <summary>
      /// Updates the devices.
      /// </summary>
      void UpdateDevicesAsync( DeviceManagerOperation operation, Action<Dictionary<Guid, AbstractId>, ResponseData> callback,
         object userState );

      /// <summary>
      /// Updates the device commands.
      /// </summary>
      void UpdateDeviceCommandsAsync( DeviceManagerOperation operation, Action<UpdateCommandResult, ResponseData> callback,
         object userState );

      /// <summary>
      /// Called when [texting device changed.]
      /// </summary>
      void OnTextingDeviceChangedAsync( AccountId accountId, ObservableCollection<TransportTypeOperation> transportTypeOperations,
         Action<Dictionary<Guid, AbstractId>, ResponseData> callback, object userState );

      /// <summary>
      /// Gets the accounts products.
      /// </summary>
      void GetAccountsProductsAsync(ObservableCollection<AccountId> accountIds,
         Action<Dictionary<RemoteId, Web.UserAccountDirector.ProductInfo>, ResponseData> callback, object asyncState);


      /// <summary>
      /// Gets the account details of given remote id using the Easy Zapper Web End Point.
      /// The account may not be associated with the user account. A user can request to migrate this account 
      /// to their own account if they are the owner of the remote.
      /// </summary>
      void GetEasyZapperAccountDetailsAsync( Web.UserAccountDirector.GetEasyZapperAccountDetailsRequest request,
         Action<Web.UserAccountDirector.EasyZapperAccountResponse, ResponseData> callback, object asyncState );

      /// <summary>
      /// Migrates the remote's easy zapper accounts to a logged in user's account.
      /// </summary>
      void MigrateEasyZapperAccountAsync( Web.UserAccountDirector.MigrateEasyZapperAccountRequest request, 
         Action<Web.UserAccountDirector.MigrateEasyZapperAccountResponse, ResponseData> callback, object asyncState );

      /// <summary>
      /// Migrates devices and activities from PT platform to H3 platform.
      /// </summary>
      void MigrateDevicesAndActivitiesAsync(Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesRequest request, 
         Action<Web.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesResponse, ResponseData> callback, object asyncState);

      /// <summary>
      /// Gets the remote settings associated with the remote.
      /// </summary>
      void GetRemoteSettingsAsync( AccountId accountId, RemoteId remoteId,
         Action<RemoteSettings, ResponseData> callback, object userState );

      /// <summary>
      /// Saves the remote settings associated with the remote.
      /// </summary>
      void SaveRemoteSettingsAsync( AccountId accountId, RemoteId remoteId,
         ObservableCollection<RemoteSetting> remoteSettings, Action<ResponseData> callback, object userState );

      /// <summary>
      /// Replaces existing user device with a new device
      /// </summary>
      /// <param name="accountId">An id of a user account</param>
      /// <param name="existingDeviceId">An id of an existing user device that will be removed</param>
      /// <param name="replacementDeviceId">An Id of a new device that will replace an existing device</param>
      void ReplaceUserDeviceAsync(AccountId accountId, DeviceId existingDeviceId, DeviceId replacementDeviceId, Action<ResponseData> callback, object userState);

      /// <summary>
      /// Same signature as GetAccountsProductsAsync, but this variant is the one used during
      /// sign-in; the keys of the result are the remote ids of the accounts asked for.
      /// </summary>
      void GetAccountsProducts_LoginAsync(ObservableCollection<AccountId> accountIds,
         Action<Dictionary<RemoteId, Web.UserAccountDirector.ProductInfo>, ResponseData> callback, object asyncState);

      /// <summary>
      /// Registers a completed sync for a remote; unlike the other calls, the ids are strings and
      /// the callback takes the response first, then a nullable time that may be null.
      /// </summary>
      void RegisterSuccessfulSyncAsync(string accountId, string remoteId, Action<ResponseData, DateTime?> callback, object asyncState);

      /// <summary>
      /// Synchronous, with no callback or user state, so the caller learns nothing about whether
      /// the logs were submitted.
      /// </summary>
      void SubmitUserDataLogs( LogType logType );

      /// <summary>
      /// Turns a source uri into the uri used for a scene icon; this is synchronous and returns the
      /// string directly.
      /// </summary>
      string GetSceneIconUri( string sourceUri );

      /// <summary>
      /// Gets the activity types recommended for the given devices and their capabilities in the
      /// account.
      /// </summary>
      void GetRecommendedActivitiesAsync(AccountId accountId,
                                                              ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities,
                                                              Action<ObservableCollection<HarmonyPlatform.UserAccountDirector.ActivityType>, ResponseData> callback, object userState);

      /// <summary>
      /// For each requested activity type, gets the mapping from roles to devices; the result is
      /// keyed by activity type.
      /// </summary>
      void GetActivityRolesAsync(AccountId accountId,
                                                  ObservableCollection<ActivityType> activityTypes,
                                                  ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities,
                                                  Action<IDictionary<ActivityType, RoleToDeviceMapping>, ResponseData> callback, object userState);

      /// <summary>
      /// Gets every activity type of the account together with its abstract roles.
      /// </summary>
      void GetActivityTypesAndRolesAsync(AccountId accountId,
                                         Action<Dictionary<ActivityType, ObservableCollection<AbstractActivityRole>>, ResponseData> callback, object userState);


      /// <summary>
      /// Gets the smart TV menu names as a string key mapped to a collection of names; takes no
      /// account or device argument.
      /// </summary>
      void GetSmartTVMenuNamesAsync(
         Action<Dictionary<string, ObservableCollection<string>>, ResponseData> callback, object userState );

      /// <summary>
      /// Looks up a global remote by its serial number alone, with no account id.
      /// </summary>
      void GetGlobalRemoteAsync( string serialNumber, Action<GlobalRemote, ResponseData> callback, object userState );
      /// <summary>
      /// gets household capabilities which includes total remotes and hubs allowed in the system.
      /// </summary>
      void GetHouseholdCapabilitiesAsync(Action<JsonResponseData, Exception> callback);

      /// <summary>
      /// Updates the hub capabilities
      /// </summary>
      void PutHubCapabilitiesAsync(string accountId, Web.UserAccountDirector.UserHubCapabilities userHubCapabilities, Action<JsonResponseData, Exception> callback);
      /// <summary>
      /// gets product details using Product Identifier
      /// </summary>
      void GetProductByProductIdentifierAsync(string productIdentifier, Action<JsonResponseData, Exception> callback);

      /// <summary>
      /// Like SubmitUserDataLogs, but the caller supplies the log entries; it is also synchronous
      /// and has no callback.
      /// </summary>
      void CustomSubmitUserDataLogs( LogType logType, ObservableCollection<ClientSideLogEntry> clientUserDataLogs );

      /// <summary>
      /// Unlike GetActivityRolesAsync, this takes recommended activities and keys the result by
      /// string instead of by activity type; it has no Async suffix but still reports through a
      /// callback.
      /// </summary>
      void GetActivityTypeRoles(AccountId accountId,
                                ObservableCollection<RecommendedActivity> activityTypes,
                                ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities,
                                Action<IDictionary<string, RoleToDeviceMapping>, ResponseData> callback, object userState);
      /// <summary>
      /// Returns recommended activities rather than plain activity types; RecommendedActivity is
      /// the input type of GetActivityTypeRoles.
      /// </summary>
      void GetRecommendedActivityTypesAsync( AccountId accountId,
                                 ObservableCollection<DeviceWithCapabilities> devicesWithCapabilities,
                                 Action<ObservableCollection<RecommendedActivity>, ResponseData> callback,
                                 object userState );

      /// <summary>
      /// Gets customer support policy for input account ID
      /// </summary>
      /// <param name="accountId">ID of Harmony account from which remote support policy is to be extracted</param>
      /// <param name="callback">To be called on response being received from server to display support policy</param>
      /// <param name="userState">Specifies optional user state to be passed</param>
      void GetCustomerSupportPolicyByAccountIdAsync( AccountId accountId, 
         Action<GetCustomerSupportPolicyByAccountIdResponse, ResponseData> callback, object userState );
   }
}
