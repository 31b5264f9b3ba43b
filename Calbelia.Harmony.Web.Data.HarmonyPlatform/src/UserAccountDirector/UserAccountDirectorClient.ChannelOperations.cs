/*
 * Carries out every operation of the user account director contract asynchronously over a WCF
 * channel, using the Begin/End pairs that ChannelBase<IUserAccountDirector> expects. Each Begin
 * method copies its parameters, in contract order, into an object array and passes it with the
 * operation's name to BeginInvoke, which sends the request and returns an IAsyncResult at once.
 * The matching End method passes that IAsyncResult and the same operation name to EndInvoke, which
 * waits for the reply if needed and returns it as an object that is then cast to the declared
 * result type. The methods keep no state of their own; the only thing they share is the channel
 * held by the base class. A caller must call each End exactly once with the IAsyncResult from its
 * own Begin, usually from the callback, or the call never completes on the caller's side.
 */
namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System;
    
    
    public partial class UserAccountDirectorClient : System.ServiceModel.ClientBase<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector>, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.IUserAccountDirector, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IUserAccountDirectorClient {
        private partial class UserAccountDirectorClientChannel : ChannelBase<IUserAccountDirector>, IUserAccountDirector {
            
            /// <summary>
            /// Sends UpdateCommand; the three values travel by position, so slot 0 is commandName,
            /// slot 1 is deviceId and slot 2 is rawSequence, and swapping slots would send values
            /// under the wrong parameter names.
            /// </summary>
            public System.IAsyncResult BeginUpdateCommand(string commandName, long deviceId, string rawSequence, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = commandName;
                // deviceId is a long, so it is boxed when stored into the object array; the
                // serializer still writes it using the type the contract declares for that
                // parameter.
                _args[1] = deviceId;
                _args[2] = rawSequence;
                // BeginInvoke does not wait for the reply; callback runs once the reply or a
                // failure arrives, and asyncState comes back unchanged as the AsyncState of the
                // returned IAsyncResult, so callers can use it to carry their own context.
                System.IAsyncResult _result = base.BeginInvoke("UpdateCommand", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Finishes a call started by BeginUpdateCommand; passing an IAsyncResult that came
            /// from another Begin method is not a valid pairing.
            /// </summary>
            public UpdateCommandResult EndUpdateCommand(System.IAsyncResult result) {
                // UpdateCommand has no out or ref parameters, so EndInvoke gets an empty array;
                // with such parameters it would fill this array's slots with their returned
                // values.
                object[] _args = new object[0];
                // The name here must be the same string passed to BeginInvoke. A fault or
                // communication error from the call is raised as an exception here, not in Begin,
                // so error handling belongs around End.
                UpdateCommandResult _result = ((UpdateCommandResult)(base.EndInvoke("UpdateCommand", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the whole Operation object as the only argument, so slot 0 is the only index
            /// used.
            /// </summary>
            public System.IAsyncResult BeginUpdateDeviceCommands(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Operation operation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = operation;
                System.IAsyncResult _result = base.BeginInvoke("UpdateDeviceCommands", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Gives the same UpdateCommandResult type as EndUpdateCommand, so one handler can read
            /// both results, but each End still has to name its own operation.
            /// </summary>
            public UpdateCommandResult EndUpdateDeviceCommands(System.IAsyncResult result) {
                object[] _args = new object[0];
                UpdateCommandResult _result = ((UpdateCommandResult)(base.EndInvoke("UpdateDeviceCommands", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// All three arguments are strings, including excludeFunctionMaps; nothing here checks
            /// or converts them before they are sent.
            /// </summary>
            public System.IAsyncResult BeginGetMaps(string accountId, string rfSurfaceId, string excludeFunctionMaps, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = rfSurfaceId;
                _args[2] = excludeFunctionMaps;
                System.IAsyncResult _result = base.BeginInvoke("GetMaps", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The cast assumes the reply is a MapList; a null reply stays null because MapList is
            /// a reference type.
            /// </summary>
            public MapList EndGetMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                MapList _result = ((MapList)(base.EndInvoke("GetMaps", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends GetFunctions with the account id as the only argument.
            /// </summary>
            public System.IAsyncResult BeginGetFunctions(string accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetFunctions", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns the FunctionList reply for the GetFunctions call.
            /// </summary>
            public FunctionList EndGetFunctions(System.IAsyncResult result) {
                object[] _args = new object[0];
                FunctionList _result = ((FunctionList)(base.EndInvoke("GetFunctions", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes AccountId and RemoteId objects, while BeginGetSettings takes the same two
            /// values as strings; both calls return RemoteSettings.
            /// </summary>
            public System.IAsyncResult BeginGetRemoteSettings(AccountId accountId, RemoteId remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("GetRemoteSettings", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The operation name must be GetRemoteSettings here, not GetSettings, even though the
            /// two have the same result type.
            /// </summary>
            public RemoteSettings EndGetRemoteSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoteSettings _result = ((RemoteSettings)(base.EndInvoke("GetRemoteSettings", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends GetSettings with the account and remote ids as plain strings, in that order.
            /// </summary>
            public System.IAsyncResult BeginGetSettings(string accountId, string remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("GetSettings", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetSettings; its reply has the same RemoteSettings type as
            /// EndGetRemoteSettings and EndPutSettings.
            /// </summary>
            public RemoteSettings EndGetSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoteSettings _result = ((RemoteSettings)(base.EndInvoke("GetSettings", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The collection is stored as one argument in slot 2; an empty or null collection is
            /// sent as it is, since nothing here filters it.
            /// </summary>
            public System.IAsyncResult BeginSaveRemoteSettings(AccountId accountId, RemoteId remoteId, System.Collections.ObjectModel.ObservableCollection<RemoteSetting> remoteSettings, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = remoteId;
                _args[2] = remoteSettings;
                System.IAsyncResult _result = base.BeginInvoke("SaveRemoteSettings", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns the SaveRemoteSettingsResult reply for the settings saved by
            /// BeginSaveRemoteSettings.
            /// </summary>
            public SaveRemoteSettingsResult EndSaveRemoteSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                SaveRemoteSettingsResult _result = ((SaveRemoteSettingsResult)(base.EndInvoke("SaveRemoteSettings", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Four arguments, ending with apiVersion, which is an int and is boxed into slot 3
            /// like deviceId in BeginUpdateCommand.
            /// </summary>
            public System.IAsyncResult BeginPutSettings(string accountId, string remoteId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSettings settings, int apiVersion, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = accountId;
                _args[1] = remoteId;
                _args[2] = settings;
                _args[3] = apiVersion;
                System.IAsyncResult _result = base.BeginInvoke("PutSettings", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// PutSettings sends RemoteSettings and also returns RemoteSettings, so callers read
            /// the reply from the service rather than reusing the object they sent.
            /// </summary>
            public RemoteSettings EndPutSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                RemoteSettings _result = ((RemoteSettings)(base.EndInvoke("PutSettings", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same shape as BeginPutSettings: account id first, then the payload, with apiVersion
            /// last.
            /// </summary>
            public System.IAsyncResult BeginPutMaps(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MapList mapList, int apiVersion, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = mapList;
                _args[2] = apiVersion;
                System.IAsyncResult _result = base.BeginInvoke("PutMaps", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns the MapList reply, the same type that EndGetMaps gives.
            /// </summary>
            public MapList EndPutMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                MapList _result = ((MapList)(base.EndInvoke("PutMaps", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the account id together with the collection of transport type operations as
            /// two separate arguments.
            /// </summary>
            public System.IAsyncResult BeginOnTextingDeviceChanged(AccountId accountId, System.Collections.ObjectModel.ObservableCollection<TransportTypeOperation> transportTypeOperations, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = transportTypeOperations;
                System.IAsyncResult _result = base.BeginInvoke("OnTextingDeviceChanged", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is a dictionary keyed by object, so callers must know the runtime key type
            /// before they look up entries.
            /// </summary>
            public System.Collections.Generic.Dictionary<object, AbstractId> EndOnTextingDeviceChanged(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<object, AbstractId> _result = ((System.Collections.Generic.Dictionary<object, AbstractId>)(base.EndInvoke("OnTextingDeviceChanged", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The payload is a DeviceList, and apiVersion is again the final argument.
            /// </summary>
            public System.IAsyncResult BeginPutDevicesAndFeatures(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceList deviceList, int apiVersion, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = deviceList;
                _args[2] = apiVersion;
                System.IAsyncResult _result = base.BeginInvoke("PutDevicesAndFeatures", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a DeviceList, the same type as the two SimpleRest device calls further down.
            /// </summary>
            public DeviceList EndPutDevicesAndFeatures(System.IAsyncResult result) {
                object[] _args = new object[0];
                DeviceList _result = ((DeviceList)(base.EndInvoke("PutDevicesAndFeatures", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// This method and the next four wrap one request object each, so their argument arrays
            /// have a single slot.
            /// </summary>
            public System.IAsyncResult BeginGetEasyZapperAccountDetails(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetEasyZapperAccountDetailsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetEasyZapperAccountDetails", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to EasyZapperAccountDetailsResponse.
            /// </summary>
            public EasyZapperAccountDetailsResponse EndGetEasyZapperAccountDetails(System.IAsyncResult result) {
                object[] _args = new object[0];
                EasyZapperAccountDetailsResponse _result = ((EasyZapperAccountDetailsResponse)(base.EndInvoke("GetEasyZapperAccountDetails", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the migration request as the only argument.
            /// </summary>
            public System.IAsyncResult BeginMigrateEasyZapperAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateEasyZapperAccountRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("MigrateEasyZapperAccount", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns MigrateEasyZapperAccountResponse; a failed migration call raises its
            /// exception here.
            /// </summary>
            public MigrateEasyZapperAccountResponse EndMigrateEasyZapperAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                MigrateEasyZapperAccountResponse _result = ((MigrateEasyZapperAccountResponse)(base.EndInvoke("MigrateEasyZapperAccount", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the device and activity migration request as the only argument.
            /// </summary>
            public System.IAsyncResult BeginMigrateDevicesAndActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.MigrateHarmonyPlatformDevicesAndActivitiesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("MigrateDevicesAndActivities", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns MigrateHarmonyPlatformDevicesAndActivitiesResponse.
            /// </summary>
            public MigrateHarmonyPlatformDevicesAndActivitiesResponse EndMigrateDevicesAndActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                MigrateHarmonyPlatformDevicesAndActivitiesResponse _result = ((MigrateHarmonyPlatformDevicesAndActivitiesResponse)(base.EndInvoke("MigrateDevicesAndActivities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Three string ids, with the existing device before its replacement; swapping slots 1
            /// and 2 would swap the two devices.
            /// </summary>
            public System.IAsyncResult BeginReplaceUserDevice(string accountId, string existingDeviceId, string replacementDeviceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = accountId;
                _args[1] = existingDeviceId;
                _args[2] = replacementDeviceId;
                System.IAsyncResult _result = base.BeginInvoke("ReplaceUserDevice", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// ReplaceUserDevice returns nothing, but End must still be called to finish the call
            /// and to surface any fault raised by it.
            /// </summary>
            public void EndReplaceUserDevice(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The return value of EndInvoke is not used because the operation has no result.
                base.EndInvoke("ReplaceUserDevice", _args, result);
            }
            
            /// <summary>
            /// Sends GetProtocolList for one account.
            /// </summary>
            public System.IAsyncResult BeginGetProtocolList(string accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("GetProtocolList", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to ProtocolList.
            /// </summary>
            public ProtocolList EndGetProtocolList(System.IAsyncResult result) {
                object[] _args = new object[0];
                ProtocolList _result = ((ProtocolList)(base.EndInvoke("GetProtocolList", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The clone request object is the only argument sent.
            /// </summary>
            public System.IAsyncResult BeginCloneAccount(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.CloneAccountDTO cloneAccountDTO, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = cloneAccountDTO;
                System.IAsyncResult _result = base.BeginInvoke("CloneAccount", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns CloneAccountResponse.
            /// </summary>
            public CloneAccountResponse EndCloneAccount(System.IAsyncResult result) {
                object[] _args = new object[0];
                CloneAccountResponse _result = ((CloneAccountResponse)(base.EndInvoke("CloneAccount", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes typed AccountId objects, while BeginSimpleRestGetHouseholdProducts takes raw
            /// long ids; the two calls also return different shapes.
            /// </summary>
            public System.IAsyncResult BeginGetHouseholdProducts(System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId> accountIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountIds;
                System.IAsyncResult _result = base.BeginInvoke("GetHouseholdProducts", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is a dictionary of Product keyed by long.
            /// </summary>
            public System.Collections.Generic.Dictionary<long, Product> EndGetHouseholdProducts(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<long, Product> _result = ((System.Collections.Generic.Dictionary<long, Product>)(base.EndInvoke("GetHouseholdProducts", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the recommendation request as the only argument.
            /// </summary>
            public System.IAsyncResult BeginGetRecommendedActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetRecommendedActivitiesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetRecommendedActivities", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns GetRecommendedActivitiesResponse.
            /// </summary>
            public GetRecommendedActivitiesResponse EndGetRecommendedActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetRecommendedActivitiesResponse _result = ((GetRecommendedActivitiesResponse)(base.EndInvoke("GetRecommendedActivities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends RegisterSuccessfulSync for the given account and remote, in that order.
            /// </summary>
            public System.IAsyncResult BeginRegisterSuccessfulSync(string accountId, string remoteId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = remoteId;
                System.IAsyncResult _result = base.BeginInvoke("RegisterSuccessfulSync", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Like EndReplaceUserDevice, this has no result but must still be called for the call
            /// to complete and for errors to be seen.
            /// </summary>
            public void EndRegisterSuccessfulSync(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RegisterSuccessfulSync", _args, result);
            }
            
            /// <summary>
            /// Sends the whole AdminConfig as the only argument.
            /// </summary>
            public System.IAsyncResult BeginUpdateAdminConfig(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AdminConfig adminConfig, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = adminConfig;
                System.IAsyncResult _result = base.BeginInvoke("UpdateAdminConfig", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// UpdateAdminConfig returns an AdminConfig, the same type that EndGetAdminConfig
            /// returns.
            /// </summary>
            public AdminConfig EndUpdateAdminConfig(System.IAsyncResult result) {
                object[] _args = new object[0];
                AdminConfig _result = ((AdminConfig)(base.EndInvoke("UpdateAdminConfig", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// An operation with no parameters still goes through BeginInvoke with an array, here
            /// of length zero.
            /// </summary>
            public System.IAsyncResult BeginGetAdminConfig(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAdminConfig", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns the AdminConfig reply.
            /// </summary>
            public AdminConfig EndGetAdminConfig(System.IAsyncResult result) {
                object[] _args = new object[0];
                AdminConfig _result = ((AdminConfig)(base.EndInvoke("GetAdminConfig", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Parameterless, like BeginGetAdminConfig.
            /// </summary>
            public System.IAsyncResult BeginGetSmartTVMenuNames(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetSmartTVMenuNames", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply maps each string key to a collection of strings; the cast requires exactly
            /// this generic type.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<string>> EndGetSmartTVMenuNames(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<string>> _result = ((System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<string>>)(base.EndInvoke("GetSmartTVMenuNames", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Begins GetActivityRoles; its End method is not next to it, which makes no difference
            /// because pairing depends on the operation name and the IAsyncResult, not on where a
            /// method sits in the class.
            /// </summary>
            public System.IAsyncResult BeginGetActivityRoles(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityRolesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetActivityRoles", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Begins GetActivityTypeRoles; its End method appears after EndGetActivityRoles.
            /// </summary>
            public System.IAsyncResult BeginGetActivityTypeRoles(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypeRolesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetActivityTypeRoles", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Must receive the IAsyncResult from BeginGetActivityRoles, not the one from
            /// BeginGetActivityTypeRoles, even though both were started with a similar request.
            /// </summary>
            public GetActivityRolesResponse EndGetActivityRoles(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetActivityRolesResponse _result = ((GetActivityRolesResponse)(base.EndInvoke("GetActivityRoles", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Completes GetActivityTypeRoles and casts the reply to GetActivityTypeRolesResponse.
            /// </summary>
            public GetActivityTypeRolesResponse EndGetActivityTypeRoles(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetActivityTypeRolesResponse _result = ((GetActivityTypeRolesResponse)(base.EndInvoke("GetActivityTypeRoles", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the combined types-and-roles request as the only argument.
            /// </summary>
            public System.IAsyncResult BeginGetActivityTypesAndRoles(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GetActivityTypesAndRolesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetActivityTypesAndRoles", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns GetActivityTypesAndRolesResponse.
            /// </summary>
            public GetActivityTypesAndRolesResponse EndGetActivityTypesAndRoles(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetActivityTypesAndRolesResponse _result = ((GetActivityTypesAndRolesResponse)(base.EndInvoke("GetActivityTypesAndRoles", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the upgrade request as the only argument.
            /// </summary>
            public System.IAsyncResult BeginUpgradeConfig(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UpgradeConfigRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("UpgradeConfig", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns UpgradeConfigResponse.
            /// </summary>
            public UpgradeConfigResponse EndUpgradeConfig(System.IAsyncResult result) {
                object[] _args = new object[0];
                UpgradeConfigResponse _result = ((UpgradeConfigResponse)(base.EndInvoke("UpgradeConfig", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The only argument is a serial number, not an account id.
            /// </summary>
            public System.IAsyncResult BeginGetGlobalRemote(string serialNumber, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = serialNumber;
                System.IAsyncResult _result = base.BeginInvoke("GetGlobalRemote", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to GlobalRemote.
            /// </summary>
            public GlobalRemote EndGetGlobalRemote(System.IAsyncResult result) {
                object[] _args = new object[0];
                GlobalRemote _result = ((GlobalRemote)(base.EndInvoke("GetGlobalRemote", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// excludeProductCapabilities is sent as a string; nothing here checks its value.
            /// </summary>
            public System.IAsyncResult BeginGetCapabilities(string accountId, string excludeProductCapabilities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = excludeProductCapabilities;
                System.IAsyncResult _result = base.BeginInvoke("GetCapabilities", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns UserHubCapabilities, the same type that EndPutCapabilities returns.
            /// </summary>
            public UserHubCapabilities EndGetCapabilities(System.IAsyncResult result) {
                object[] _args = new object[0];
                UserHubCapabilities _result = ((UserHubCapabilities)(base.EndInvoke("GetCapabilities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The household form sends a collection of string account ids plus the same exclude
            /// flag that BeginGetCapabilities uses.
            /// </summary>
            public System.IAsyncResult BeginGetHouseholdCapabilities(System.Collections.ObjectModel.ObservableCollection<string> accountIds, string excludeProductCapabilities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountIds;
                _args[1] = excludeProductCapabilities;
                System.IAsyncResult _result = base.BeginInvoke("GetHouseholdCapabilities", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is an ObservableCollection of AccountCapability rather than a single
            /// UserHubCapabilities.
            /// </summary>
            public System.Collections.ObjectModel.ObservableCollection<AccountCapability> EndGetHouseholdCapabilities(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<AccountCapability> _result = ((System.Collections.ObjectModel.ObservableCollection<AccountCapability>)(base.EndInvoke("GetHouseholdCapabilities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the account id and the capabilities to store, in that order.
            /// </summary>
            public System.IAsyncResult BeginPutCapabilities(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserHubCapabilities userHubCapabilities, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = userHubCapabilities;
                System.IAsyncResult _result = base.BeginInvoke("PutCapabilities", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns UserHubCapabilities from the service after the put.
            /// </summary>
            public UserHubCapabilities EndPutCapabilities(System.IAsyncResult result) {
                object[] _args = new object[0];
                UserHubCapabilities _result = ((UserHubCapabilities)(base.EndInvoke("PutCapabilities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The unit certificate is sent as a string, just as it is given.
            /// </summary>
            public System.IAsyncResult BeginGetHubCloudToken(string unitCertificate, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = unitCertificate;
                System.IAsyncResult _result = base.BeginInvoke("GetHubCloudToken", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns GetHubCloudTokenResponse.
            /// </summary>
            public GetHubCloudTokenResponse EndGetHubCloudToken(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetHubCloudTokenResponse _result = ((GetHubCloudTokenResponse)(base.EndInvoke("GetHubCloudToken", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Parameterless, sending an empty argument array.
            /// </summary>
            public System.IAsyncResult BeginPowerOnCommandList(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("PowerOnCommandList", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is a plain string, cast straight from the object returned by EndInvoke.
            /// </summary>
            public string EndPowerOnCommandList(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("PowerOnCommandList", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends SimpleRestGetActivities for one account.
            /// </summary>
            public System.IAsyncResult BeginSimpleRestGetActivities(string accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("SimpleRestGetActivities", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns an ActivityList, the same type that EndSimpleRestSaveActivities returns.
            /// </summary>
            public ActivityList EndSimpleRestGetActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                ActivityList _result = ((ActivityList)(base.EndInvoke("SimpleRestGetActivities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the save request object as the only argument.
            /// </summary>
            public System.IAsyncResult BeginSimpleRestSaveActivities(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SimpleRestSaveActivityRequest saveRequest, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = saveRequest;
                System.IAsyncResult _result = base.BeginInvoke("SimpleRestSaveActivities", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The save call returns an ActivityList, so callers receive the list back after the
            /// save.
            /// </summary>
            public ActivityList EndSimpleRestSaveActivities(System.IAsyncResult result) {
                object[] _args = new object[0];
                ActivityList _result = ((ActivityList)(base.EndInvoke("SimpleRestSaveActivities", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends SimpleRestGetDeviceList for one account.
            /// </summary>
            public System.IAsyncResult BeginSimpleRestGetDeviceList(string accountId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountId;
                System.IAsyncResult _result = base.BeginInvoke("SimpleRestGetDeviceList", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a DeviceList.
            /// </summary>
            public DeviceList EndSimpleRestGetDeviceList(System.IAsyncResult result) {
                object[] _args = new object[0];
                DeviceList _result = ((DeviceList)(base.EndInvoke("SimpleRestGetDeviceList", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Account id first, then the save request, so two slots are used.
            /// </summary>
            public System.IAsyncResult BeginSimpleRestSaveDeviceAndFeatures(string accountId, Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SaveDeviceWithFeatureRequest saveRequest, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = accountId;
                _args[1] = saveRequest;
                System.IAsyncResult _result = base.BeginInvoke("SimpleRestSaveDeviceAndFeatures", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a DeviceList, like EndPutDevicesAndFeatures.
            /// </summary>
            public DeviceList EndSimpleRestSaveDeviceAndFeatures(System.IAsyncResult result) {
                object[] _args = new object[0];
                DeviceList _result = ((DeviceList)(base.EndInvoke("SimpleRestSaveDeviceAndFeatures", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Account ids here are longs in an ObservableCollection, unlike the AccountId objects
            /// taken by BeginGetHouseholdProducts.
            /// </summary>
            public System.IAsyncResult BeginSimpleRestGetHouseholdProducts(System.Collections.ObjectModel.ObservableCollection<long> accountIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = accountIds;
                System.IAsyncResult _result = base.BeginInvoke("SimpleRestGetHouseholdProducts", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is a collection of HouseholdProduct, not the dictionary that
            /// EndGetHouseholdProducts gives.
            /// </summary>
            public System.Collections.ObjectModel.ObservableCollection<HouseholdProduct> EndSimpleRestGetHouseholdProducts(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<HouseholdProduct> _result = ((System.Collections.ObjectModel.ObservableCollection<HouseholdProduct>)(base.EndInvoke("SimpleRestGetHouseholdProducts", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The byte array is stored as one element in slot 0, not spread across slots, so the
            /// operation still gets one argument.
            /// </summary>
            public System.IAsyncResult BeginRefineActivity(byte[] data, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = data;
                System.IAsyncResult _result = base.BeginInvoke("RefineActivity", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns RefineActivityResponse.
            /// </summary>
            public RefineActivityResponse EndRefineActivity(System.IAsyncResult result) {
                object[] _args = new object[0];
                RefineActivityResponse _result = ((RefineActivityResponse)(base.EndInvoke("RefineActivity", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Parameterless, sending an empty argument array.
            /// </summary>
            public System.IAsyncResult BeginGet321Settings(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("Get321Settings", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is a dictionary of RolloutSettings keyed by string.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, RolloutSettings> EndGet321Settings(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<string, RolloutSettings> _result = ((System.Collections.Generic.Dictionary<string, RolloutSettings>)(base.EndInvoke("Get321Settings", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends the whole collection of RolloutSettings as a single argument.
            /// </summary>
            public System.IAsyncResult BeginSave321Settings(System.Collections.ObjectModel.ObservableCollection<RolloutSettings> saveSettings, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = saveSettings;
                System.IAsyncResult _result = base.BeginInvoke("Save321Settings", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The only End method here with a value-type result.
            /// </summary>
            public bool EndSave321Settings(System.IAsyncResult result) {
                object[] _args = new object[0];
                // Casting object to bool unboxes it, so the reply must be a boxed bool; a null
                // reply would throw here instead of giving false.
                bool _result = ((bool)(base.EndInvoke("Save321Settings", _args, result)));
                return _result;
            }
        }
    }
}
