/*
 * Caches command lists fetched through DeviceManager in m_AllCommands, keyed by device id or
 * global language version id, and sends command add and delete operations for the current device.
 * The LoadStore overloads and RefreshStore record the requested id and start an async fetch.
 * GetAllCommandsCompleted or GetCommandsCompleted then fill the cache and run the caller's
 * callback. The getters read the entry for m_DeviceId and fall back to m_GlobalLanguageVersionId.
 * Learned commands collect through AddLearnedCommands until Save sends those still InProgress.
 * Save and DeleteCommand act on m_DeviceId, so a load or IntializeStore has to come first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using ApplicationException = Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    public class CommandStore
    {
        /// <summary>
        /// Filled by Ninject property injection, so both services stay null when the store is built
        /// with new instead of through the kernel. The loads, RefreshStore and DeleteCommand call
        /// DeviceManager, and Save calls UserAccountDirector.
        /// </summary>
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        [Inject]
        public IWebUserAccountDirector UserAccountDirector { get; set; }

        /// <summary>
        /// The current device. GetCommands, DeleteCommand and the add operations built by Save all
        /// use it.
        /// </summary>
        protected DeviceId m_DeviceId;
        /// <summary>
        /// The device set of the last multi-device LoadStore fetch, compared against later requests
        /// to decide whether to fetch again.
        /// </summary>
        protected ObservableCollection<DeviceId> m_DeviceIds;
        /// <summary>
        /// The language version last requested. It is set before the fetch completes, and
        /// GetCommandsCompleted files the result under whatever value it holds at that moment.
        /// </summary>
        protected GlobalLanguageVersionId m_GlobalLanguageVersionId;
        /// <summary>
        /// One cache for both kinds of id: DeviceId keys come from PopulateCommands and
        /// GlobalLanguageVersionId keys from GetCommandsCompleted. This class overwrites entries
        /// but never removes them.
        /// </summary>
        protected Dictionary<AbstractId, ObservableCollection<LanguageCommand>> m_AllCommands;
        /// <summary>
        /// Pending learned commands, null until the first AddLearnedCommands, with at most one
        /// entry per Name.
        /// </summary>
        private ObservableCollection<LearnedCommand> m_LearnedCommands;

        public CommandStore()
        {
            // Created here so the getters can call ContainsKey without a null check.
            m_AllCommands = new Dictionary<AbstractId, ObservableCollection<LanguageCommand>>();
        }

        /// <summary>
        /// Loads commands for a particular deviceId in the store
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="callback"></param>
        public void LoadStore(DeviceId deviceId, Action callback)
        {
            try
            {
                // A repeat request for the current device skips the service call when the
                // cache already holds this device's commands. A null deviceId throws here and goes to the
                // catch.
                if (deviceId.Equals(m_DeviceId) && m_AllCommands != null && m_AllCommands.ContainsKey(deviceId))
                {
                    if (callback != null)
                    {
                        callback();
                    }                   
                }
                else
                {
                    // The id is recorded before the fetch returns. While the fetch is in flight,
                    // GetCommands falls back to the language version entry or returns null.
                    m_DeviceId = deviceId;
                    ObservableCollection<DeviceId> orderedDeviceIds = new ObservableCollection<DeviceId> { m_DeviceId };

                    // The Action callback is handed over as user state. GetAllCommandsCompleted
                    // casts response.UserState back to Action and runs it after caching.
                    DeviceManager.GetCommandsAsync(
                                orderedDeviceIds, GetAllCommandsCompleted, callback);
                }
            }
            catch (Exception exception)
            {
                // Failures are logged and the callback still runs, so the caller carries on with
                // whatever the cache holds.
                LogException(exception);
                callback();
            }
           
        }        

        /// <summary>
        /// With nothing pending, the callback gets a non-error ResponseData at once, synchronously,
        /// without any service call.
        /// </summary>
        public void Save(Action<ResponseData> callback)
        {
            if (m_LearnedCommands != null && m_LearnedCommands.Count > 0)
            {
                // Build new LearnCommands list
                var newLearnedCommands = BuildListOfLearnedCommands();

                if (newLearnedCommands != null)
                {
                    // An operation with a key code but no raw infrared data aborts the whole save.
                    // For example, with A taught with RawIr and B with only a key code, nothing is
                    // sent, not even A. The ApplicationException reaches the caller, because Save
                    // has no catch.
                    var irCommands = newLearnedCommands.Where(o => string.IsNullOrEmpty(o.RawInfrared) && !string.IsNullOrEmpty(o.KeyCode));
                    if (irCommands != null && irCommands.Count() > 0)
                    {
                        ApplicationException customException = new ApplicationException();
                        customException.ErrorCode = CustomErrorCodes.BN_Teach_LowBatteryLevel;
                        throw customException;
                    }
                }                     

                // When no learned command is InProgress, the bag is empty but is still sent.
                // m_LearnedCommands is not cleared here; ClearLearnedCommands does that.
                OperationBag operationBag = PrepareOperationBagForAddingCommands(newLearnedCommands);

                // The callback travels inside HarmonyWebUserState. UpdateCommandsCompleted
                // forwards the response to RaiseOperationCompleted, which calls it.
                UserAccountDirector.UpdateDeviceCommandsAsync(
                    operationBag, UpdateCommandsCompleted, new HarmonyWebUserState(null, callback));
            }
            else
            {
                RaiseOperationCompleted(new ResponseData(false, null, new HarmonyWebUserState(null, callback)));
            }
        }
                            
        /// <summary>
        /// Deletes one command of m_DeviceId through DeviceManager. The cached entry in
        /// m_AllCommands still holds the command until a reload such as RefreshStore. A null id
        /// completes at once with a non-error ResponseData.
        /// </summary>
        public void DeleteCommand(LanguageCommandId commandId, Action<ResponseData> callback)
        {
            // Delete the selected Command
            if (commandId != null)
            {
                 // Convert.ToInt64 is applied because the operation takes its element ids as a
                 // list of long.
                 DeleteCommandOperation deleteCommandOperation = 
                    new DeleteCommandOperation
                        {
                            DeviceId = m_DeviceId,
                            LanguageElementIds = new ObservableCollection<long> { Convert.ToInt64(commandId.Value) },
                            ParentAccount = GlobalState.Account.Id
                        };

                OperationBag operationBag = new OperationBag();
                operationBag.Items = new ObservableCollection<DeviceManagerOperation> { deleteCommandOperation };
                operationBag.ParentAccount = GlobalState.Account.Id;

                DeviceManager.UpdateMultipleAsync(
                    operationBag, UpdateMultipleCompleted, new HarmonyWebUserState(null, callback));
            }
            else
            {
                RaiseOperationCompleted(new ResponseData(false, null, new HarmonyWebUserState(null, callback)));
            }
        }

        /// <summary>
        /// Clear all in-memory objects and call database to get data again
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="callback"></param>
        public void RefreshStore(DeviceId deviceId, Action callback)
        {
            try
            {
                // Unlike LoadStore(DeviceId, Action), this makes no cache check. Nothing is
                // cleared first: PopulateCommands overwrites the returned device's entry and
                // leaves every other cached entry in place.
                m_DeviceId = deviceId;
                ObservableCollection<DeviceId> orderedDeviceIds = new ObservableCollection<DeviceId> { m_DeviceId };
                DeviceManager.GetCommandsAsync(orderedDeviceIds, GetAllCommandsCompleted, callback);
            }
            catch (Exception exception)
            {
                LogException(exception);
                callback();
            }
        }

        private static void LogException(Exception ex)
        {
            // Logs the message, the inner exception's message (or an empty string when there is
            // none) and the stack trace as one unhandled error entry.
            ClientSideLogger.Log(TargetOperation.Error, UserEventType.Error, TargetType.Harmony, SubType.Unhandled,
                               new NameValuePair{ Name = "Error",  Value = ex.Message },
                               new NameValuePair {Name = "InnerException", Value = ex.InnerException != null ? ex.InnerException.Message : string.Empty },
                               new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });        
        }

        /// <summary>
        /// Loads commands for list of deviceIds in the store
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <param name="callback"></param>
        public void LoadStore(ObservableCollection<DeviceId> deviceIds, Action<ResponseData> callback)
        {
            try
            {
                // load commands for all the deivceids.
                //check for all devices in devices collection

                bool containsAll = true;

                // containsAll stays true only when a previous device set exists and holds every
                // requested id. For example, with {A, B} cached, a request for {A} skips the
                // fetch, while {A, C} fetches and becomes the new set. An empty request against a
                // non-empty set also counts as contained.
                if (m_DeviceIds != null && m_DeviceIds.Count > 0)
                {
                    foreach (DeviceId device in deviceIds)
                    {
                        //In case devices are added ( in the current list , containsAll would be made false.
                        if (!m_DeviceIds.Contains(device))
                        {
                            containsAll = false;
                            break;
                        }
                    }
                }
                else
                {
                    containsAll = false ;
                }

                // The cache test only needs m_AllCommands to hold some entry, not one for each
                // requested device. The cached path replies with a non-error ResponseData that has
                // no user state.
                if (containsAll && m_AllCommands != null && m_AllCommands.Count > 0)
                {
                    if (callback != null)
                    {
                        callback(new ResponseData(false, null, null));
                    }
                }
                else
                {
                    // Only m_DeviceIds changes here. m_DeviceId keeps its value, so GetCommands()
                    // still reads the single current device.
                    m_DeviceIds = deviceIds;

                    // Here the callback is an Action<ResponseData>. GetAllCommandsCompleted finds
                    // it is not an Action and passes it the whole response, errors included.
                    DeviceManager.GetCommandsAsync(
                                deviceIds, GetAllCommandsCompleted, callback);
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
                // Failures reach the callback as an error ResponseData carrying the exception.
                callback(new ResponseData(true, exception, null));
            }
        }

        /// <summary>
        /// Loads the commands.
        /// </summary>
        /// <param name="globalLanaguageVersionId">The global lanaguage version id.</param>
        /// <param name="callback">The callback.</param>
        public void LoadStore(GlobalLanguageVersionId globalLanaguageVersionId, Action callback)
        {
            try
            {              
                // The version id is stored before fetching. A repeat request for an id equal by ==
                // therefore skips the fetch, even if the earlier fetch failed or is still running
                // and nothing is cached for it.
                if (m_GlobalLanguageVersionId == globalLanaguageVersionId)
                {
                    if (callback != null)
                    {
                        callback();
                    }
                }
                else
                {
                    m_GlobalLanguageVersionId = globalLanaguageVersionId;

                    // GetCommandsCompleted receives the result and caches it under this version
                    // id.
                    DeviceManager.GetGlobalLanguageCommandsAsync(
                        m_GlobalLanguageVersionId, GetCommandsCompleted, callback);
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
                callback();
            }
        }

        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<LanguageCommand> GetCommands()
        {

            // The device entry wins over the language version entry. The method returns null when
            // neither is cached.
            if (m_DeviceId != null && m_AllCommands.ContainsKey(m_DeviceId))
            {
                return m_AllCommands[m_DeviceId];
            }
            else if (m_GlobalLanguageVersionId != null && m_AllCommands.ContainsKey(m_GlobalLanguageVersionId))
            {
                return m_AllCommands[m_GlobalLanguageVersionId];                
            }

            // default
            return null;            
        }

        /// <summary>
        /// Gets the commands.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns></returns>
        public ObservableCollection<LanguageCommand> GetCommands(DeviceId deviceId)
        {
            if (deviceId != null && m_AllCommands.ContainsKey(deviceId))
            {
                return m_AllCommands[deviceId];                
            }
            else
            {
                // The fallback returns the language version entry, or null when the version is
                // null or not cached.
                return m_GlobalLanguageVersionId != null && m_AllCommands.ContainsKey(m_GlobalLanguageVersionId) ? m_AllCommands[m_GlobalLanguageVersionId] : null;
            }
        }

        public Dictionary<AbstractId, ObservableCollection<LanguageCommand>> GetAllCommands()
        {
            // Returns the live dictionary, not a copy, so changes made by a caller alter the cache
            // that every getter reads.
            return this.m_AllCommands;
        }

        /// <summary>
        /// Gets the input commands.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<LanguageCommand> GetInputCommands()
        {
            if (m_AllCommands != null)
            {
                // Filters the same list that GetCommands() picks: the device entry first, then the
                // language version entry.
                return CommonInputsHelper.ExtractInputCommandList(GetCommands());
            }

            // default
            return null;
        }

        protected void GetAllCommandsCompleted(Dictionary<DeviceId, ObservableCollection<LanguageCommand>> commands,
            ResponseData response)
        {
            // Two callback shapes share this handler. The single-device load and RefreshStore pass
            // an Action, while the multi-device LoadStore passes an Action<ResponseData>. The
            // Action test comes first.
            Action callback = response.UserState as Action;
            // The cache changes only on success, but the callback runs either way. After a failed
            // fetch, callers see the old entry or no entry.
            if (response.Error == null && !response.Cancelled)
            {
                PopulateCommands(commands);
            }

            if (callback != null)
            {
                callback();
            }
            else
            {
                var callbackWithResponse = response.UserState as Action<ResponseData>;
                if (callbackWithResponse != null)
                {
                    callbackWithResponse(response);
                }
            }
        }

        /// <summary>
        /// Populates the commands.
        /// </summary>
        /// <param name="commands">The commands.</param>
        private void PopulateCommands(Dictionary<DeviceId, ObservableCollection<LanguageCommand>> commands)
        {
            // Each returned device replaces its whole entry, and devices absent from the response
            // keep their old one.
            foreach(var item in commands)
            {
                ObservableCollection<LanguageCommand> newLangCommands = new ObservableCollection<LanguageCommand>();
                // A null list becomes an empty entry, so the device still counts as cached and
                // LoadStore(DeviceId) will not fetch it again.
                if (item.Value != null)
                {
                    // Commands whose FunctionGroupId is HTTPProtocol are dropped before caching,
                    // so device entries never hold them.
                    newLangCommands = new ObservableCollection<LanguageCommand>(item.Value.Where(c => !c.FunctionGroupId.Equals(Data.Web.UserButtonMappingManager.FunctionGroupType.HTTPProtocol)));
                }
                m_AllCommands[item.Key] = newLangCommands;
            }
        }

        /// <summary>
        /// Gets the commands completed.
        /// </summary>
        /// <param name="commands">The commands.</param>
        /// <param name="result"></param>
        /// <param name="response">The response.</param>
        protected void GetCommandsCompleted(ObservableCollection<LanguageCommand> commands,
                                            string result, ResponseData response)
        {
            // Unlike PopulateCommands, this stores the language version list as given, without
            // HTTPProtocol filtering, and it only recognizes an Action callback.
            Action callback = response.UserState as Action;
            if (response.Error == null && !response.Cancelled)
            {
                // save commands against the globallanguageversionid.
                m_AllCommands[m_GlobalLanguageVersionId] = commands;
            }

            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Adds the learned commands.
        /// </summary>
        /// <param name="newTaughtCommand">The new taught command.</param>
        public void AddLearnedCommands(LearnedCommand newTaughtCommand)
        {
            if (m_LearnedCommands == null)
            {
                m_LearnedCommands = new ObservableCollection<LearnedCommand>();                
            }
            else
            {
                // Now we support multiple learn of HID commands, we need to check and replace for same key name
                var foundExistingCommand = m_LearnedCommands.Where(command => command.Name.Equals(newTaughtCommand.Name)).FirstOrDefault();
                // When no command matches, Remove receives null, returns false and leaves the list
                // unchanged.
                m_LearnedCommands.Remove(foundExistingCommand);
            }

            // The new command is appended, so a replaced command moves to the end instead of
            // keeping its old position.
            m_LearnedCommands.Add(newTaughtCommand);
        }

        /// <summary>
        /// Gets the learned commands.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<LearnedCommand> GetLearnedCommands()
        {
            // Returns the live collection, or null before any command has been added.
            return m_LearnedCommands;
        }

        /// <summary>
        /// Gets the input commands count.
        /// </summary>
        /// <returns></returns>
        public int GetInputCommandsCount()
        {
            var inputCommands = GetInputCommands();
            var count = 0;

            // A null input list, from having no cached entry, counts as zero.
            if (inputCommands != null)
            {
                count = inputCommands.Count;
            }

            return count;
        }

        /// <summary>
        /// Gets the ir commands.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<LanguageCommand> GetIRCommands()
        {
            var allCommands = GetCommands();
            var irCommandCollection = new ObservableCollection<LanguageCommand>();

            if (allCommands != null)
            {
                // Transport Type for Old Learn commands will not be set
                SetTransportTypeForCommands(allCommands);

                // SetTransportTypeForCommands has changed the cached objects in place, so these
                // commands stay IR afterwards. Until GetIRCommands first runs, a learned command
                // with TransportType.None matches neither this filter nor the one in
                // GetHIDCommands.
                var irCommands = allCommands.Where(
                    command => command.TransportType == TransportType.IR).ToList();

                irCommandCollection = new ObservableCollection<LanguageCommand>();
                irCommands.ForEach(item => irCommandCollection.Add(item));
            }

            // Returns an empty collection, not null, when nothing is cached.
            return irCommandCollection;
        }

        /// <summary>
        /// Gets the HID commands.
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<LanguageCommand> GetHIDCommands()
        {
            var allCommands = GetCommands();
            var hidCommandCollection = new ObservableCollection<LanguageCommand>();

            if (allCommands != null)
            {
                var hidCommands = allCommands.Where(
                    command => command.TransportType == TransportType.HID).ToList();

                hidCommandCollection = new ObservableCollection<LanguageCommand>();
                hidCommands.ForEach(item => hidCommandCollection.Add(item));
            }

            // Like GetIRCommands, this returns an empty collection rather than null when nothing
            // is cached.
            return hidCommandCollection;
        }

        /// <summary>
        /// Empties the pending list but keeps the same instance, so a collection obtained earlier
        /// from GetLearnedCommands sees the change.
        /// </summary>
        public void ClearLearnedCommands()
         {
             if (m_LearnedCommands != null)
             {
                 m_LearnedCommands.Clear();                 
             }
         }

        /// <summary>
        /// Sets the device without loading anything. A later LoadStore for the same id fetches only
        /// if that device's commands are not yet cached.
        /// </summary>
        public void IntializeStore(DeviceId deviceId)
        {
            m_DeviceId = deviceId;
        }

        /// <summary>
        /// Only InProgress commands become operations; the others stay in m_LearnedCommands unsent.
        /// The result is never null but may be empty. m_LearnedCommands must be non-null, which
        /// Save checks before calling this.
        /// </summary>
        private List<AddCommandOperation> BuildListOfLearnedCommands()
        {
            List<AddCommandOperation> newLearnedCommands = new List<AddCommandOperation>();

            // Build operations for the LearnedCommands
            var inprogressCommands = m_LearnedCommands.Where(cmd => cmd.Status == LearnedCommandStatus.InProgress);

            foreach (var command in inprogressCommands)
            {
                // We are only adding LearnCommands that are InProgress
                newLearnedCommands.Add(CreateAddOperationForLearnedCommand(command));
            }
            
            return newLearnedCommands;
        }

        private void SetTransportTypeForCommands(ObservableCollection<LanguageCommand> languageCommands)
        {
            // Only learned commands are touched, and only those with TransportType.None are set to
            // IR. The objects changed are the ones held in the cache.
            List<LanguageCommand> learnedCommands = languageCommands.Where(
                    langCommand => langCommand.IsLearned).ToList();

            if (learnedCommands != null && learnedCommands.Count > 0)
            {
                for (int currentCommandIndex = 0; currentCommandIndex < learnedCommands.Count; currentCommandIndex++)
                {
                    if (learnedCommands[currentCommandIndex].TransportType == TransportType.None)
                    {
                        // It is only for old legacy Learn commands that will not be having transport type set
                        learnedCommands[currentCommandIndex].TransportType = TransportType.IR;
                    }
                }
            }
        }

        private AddCommandOperation CreateAddOperationForLearnedCommand(LearnedCommand learnedCommand)
        {
            // KeyCode.Code is read for every command, so each learned command needs a KeyCode. The
            // target device is m_DeviceId at Save time, not at the time the command was taught.
            AddCommandOperation addOperation = new AddCommandOperation
                                               {
                                                   RawInfrared = learnedCommand.RawIr,
                                                   KeyCode = learnedCommand.KeyCode.Code,
                                                   Name = learnedCommand.Name,
                                                   DeviceId = m_DeviceId,
                                                   ParentAccount = GlobalState.Account.Id
                                               };

            return addOperation;
        }

        private static OperationBag PrepareOperationBagForAddingCommands(IEnumerable<AddCommandOperation> operations)
        {
            // All add operations go into one bag under the current account.
            var operationBag = new OperationBag
                               {
                                   Items = new ObservableCollection<DeviceManagerOperation>(),
                                   ParentAccount = GlobalState.Account.Id
                               };

            foreach (AddCommandOperation operation in operations)
            {
                operationBag.Items.Add(operation);
            }

            return operationBag;
        }

        protected void UpdateCommandsCompleted(
            UpdateCommandResult result, ResponseData responseData)
        {
            // Both write completions ignore their result payload and forward only the
            // ResponseData.
            RaiseOperationCompleted(responseData);
        }

        protected void UpdateMultipleCompleted(
            Dictionary<Guid, AbstractId> results, ResponseData responseData)
        {
            RaiseOperationCompleted(responseData);
        }

        private static void RaiseOperationCompleted(ResponseData responseData)
        {
            // Only a HarmonyWebUserState holding an Action<ResponseData> gets called. Otherwise
            // the response is dropped silently.
            var userState = responseData.UserState as HarmonyWebUserState;
            if (userState != null)
            {
                var callback = userState.Callback as Action<ResponseData>;
                if (callback != null)
                {
                    callback(responseData);
                }
            }
        }
    }
}
