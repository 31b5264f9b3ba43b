/*
 * Wraps an injected button-mapping manager and a favorite-channel image manager, and fills in the
 * account, remote skin and surface identifiers from GlobalState before forwarding each request.
 * Every call is asynchronous and reports back through callbacks rather than return values.
 * CurrentButtonMap is the shared state: UpdateCurrentButtonMap merges server results into it, and
 * the sequence calls and the device and activity save overloads read its ButtonMapId and
 * ButtonMapIdentifier, so it must be set before those are used. Image uploads and deletes first
 * make sure image store info is cached on the image manager. Device and activity saves also cut
 * command names and on-remote text to 50 characters before sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

using UserButtonMappingManager = Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    /// <summary>
    /// Holds no data of its own beyond CurrentButtonMap; everything else comes from the two
    /// injected managers and the static GlobalState.
    /// </summary>
    public class ButtonMappingStore
    {
        /// <summary>
        /// Gets or sets the button mapping manager.
        /// </summary>
        [Inject]
        public IWebUserButtonMappingManager WebUserButtonMappingManager { get; set; }

        /// <summary>
        /// The image operations expect the concrete WebFavoriteChannelImageManager here, because
        /// GetImageStoreInfo casts to that type to read and cache ImageStoreInfo.
        /// </summary>
        [Inject]
        public IWebFavoriteChannelImageManager WebFavoriteChannelImageManager { get; set; }

        /// <summary>
        /// Must be assigned before SaveSequenceAsync, DeleteSequenceAsync or the device or activity
        /// SaveButtonMapsAsync overloads run, since they read its ids without a null check;
        /// UpdateCurrentButtonMap changes this object in place rather than replacing it.
        /// </summary>
        public AbstractButtonMap CurrentButtonMap { get; set; }

        public void RestoreToDefaultButtonMaps(System.Collections.ObjectModel.ObservableCollection<AbstractId> buttonMapIds, Action<ResponseData> callback)
        {
            // Passes the ids and callback through unchanged; no GlobalState values are added here.
            WebUserButtonMappingManager.RestoreToDefaultButtonMapsAsync(buttonMapIds, callback);
        }

        public void GetRemoteCanvas(Action<System.Collections.ObjectModel.ObservableCollection<AbstractRemoteButton>, ResponseData> completed)
        {
            // The skin comes from GlobalState.CurrentRemote, so the canvas reflects whichever
            // remote is current when the call is made; no user state is passed.
            WebUserButtonMappingManager.GetRemoteCanvasAsync(GlobalState.CurrentRemote.GlobalRemoteSkinId, completed, null);
        }

        public void GetDefaultButtonMappings(System.Collections.ObjectModel.ObservableCollection<DeviceId> devices,
            System.Collections.ObjectModel.ObservableCollection<ActivityId> activities,
            Action<System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>, ResponseData> completed)
        {
            var accountId = GlobalState.Account.Id;

            // Unlike GetUserButtonMappings, default maps are requested without a surface id, only
            // by devices, activities, skin and account.
            WebUserButtonMappingManager.GetDefaultButtonMapsAsync(devices, activities, GlobalState.CurrentRemote.GlobalRemoteSkinId, accountId, completed, null);
        }

        public void GetUserButtonMappings(System.Collections.ObjectModel.ObservableCollection<AbstractId> devices,
            System.Collections.ObjectModel.ObservableCollection<AbstractId> activities,
            Action<System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>, ResponseData> completed)
        {
            // User maps are scoped by the current remote's skin, the account and the active
            // surface, all read at call time.
            WebUserButtonMappingManager.GetButtonMapsAsync(devices, activities, GlobalState.CurrentRemote.GlobalRemoteSkinId, GlobalState.Account.Id, GlobalState.ActiveSurfaceId, completed, null);
        }

        public void GetUserButtonMappings(System.Collections.ObjectModel.ObservableCollection<AbstractId> devices,
            System.Collections.ObjectModel.ObservableCollection<AbstractId> activities,
            Action<System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>, ResponseData> completed, object userState)
        {
            // Same request as the overload above, but userState is handed through so the caller
            // can tell concurrent responses apart.
            WebUserButtonMappingManager.GetButtonMapsAsync(devices, activities, GlobalState.CurrentRemote.GlobalRemoteSkinId, GlobalState.Account.Id, GlobalState.ActiveSurfaceId, completed, userState);
        }

        public void GetRemoteCanvasAndButtonMappings(System.Collections.ObjectModel.ObservableCollection<AbstractId> devices,
            System.Collections.ObjectModel.ObservableCollection<AbstractId> activities,
            Action<System.Collections.ObjectModel.ObservableCollection<AbstractRemoteButton>, ResponseData> remoteCanvasCompleted,
            Action<System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>, ResponseData> getUserButtonMapsCompleted, Action completed)
        {
            // The two requests run one after the other: the mapping request starts only inside the
            // canvas callback, so remoteCanvasCompleted always runs first. The canvas response is
            // not checked for errors, so the mapping request goes ahead either way. Mapping
            // results have their surface ids overwritten by FillSurfaceData before
            // getUserButtonMapsCompleted sees them, and completed runs last.
            GetRemoteCanvas((remoteCanvas, data) =>
                                {
                                    remoteCanvasCompleted(remoteCanvas, data);
                                    GetUserButtonMappings(devices, activities, (buttonMaps, getUserButtonMapsData) =>
                                                                                   {
                                                                                       FillSurfaceData(buttonMaps);
                                                                                       getUserButtonMapsCompleted(buttonMaps, getUserButtonMapsData);
                                                                                       completed();
                                                                                   });
                                });
        }


        public void DeleteUnusedImages(List<SoftRemoteButton> imageList, Action<ResponseData> completed)
        {
            // The ResponseData from the image-store-info step is ignored, so the delete proceeds
            // whether or not that lookup succeeded.
            GetImageStoreInfo((data) => { WebFavoriteChannelImageManager.DeleteImage(imageList, completed); });
        }

        public void UploadFavoriteChannelImages(System.Collections.ObjectModel.ObservableCollection<SoftRemoteButton> favoriteChannelsList, Action<ResponseData> completed)
        {
            // Upload waits until image store info is cached (or found to be cached already), then
            // hands the whole list to the image manager.
            GetImageStoreInfo((data) => { WebFavoriteChannelImageManager.UploadImage(favoriteChannelsList, completed); });
        }

        /// <summary>
        /// Works as a load-once cache. When nothing is cached, the callback travels as the
        /// request's user state and GetImageStoreInfo_Completed pulls it back out of
        /// result.UserState; when info is already cached, the callback runs at once, synchronously,
        /// with a fresh ResponseData(false, null, null).
        /// </summary>
        private void GetImageStoreInfo(Action<ResponseData> callback)
        {
            if ((WebFavoriteChannelImageManager as WebFavoriteChannelImageManager).ImageStoreInfo == null)
            {
                WebUserButtonMappingManager.GetImageStoreInfoAsync(GetImageStoreInfo_Completed, callback);
            }
            else
            {
                callback(new ResponseData(false, null, null));
            }
        }

        /// <summary>
        /// Caches the info only when there is no error and the info is non-null, and only if the
        /// manager is the concrete type. The original callback is always invoked, with null, so the
        /// callers here must not rely on their argument; a failed fetch leaves the cache empty and
        /// the next call fetches again.
        /// </summary>
        protected void GetImageStoreInfo_Completed(ImageStoreInfo imageStoreInfo, ResponseData result)
        {
            // Storing off data
            if (result.Error == null && imageStoreInfo != null)
            {
                var manager = WebFavoriteChannelImageManager as WebFavoriteChannelImageManager;
                if (manager != null)
                {
                    manager.ImageStoreInfo = imageStoreInfo;
                }
            }

            (result.UserState as Action<ResponseData>)(null);
        }


        /// <summary>
        /// Copies the identity fields and the Sequences reference from the new map, then pairs each
        /// new button with a live button already in CurrentButtonMap and updates that one. New
        /// buttons that have no match are not added. If either map is null the call does nothing.
        /// </summary>
        public void UpdateCurrentButtonMap(AbstractButtonMap newActivityButtonMap)
        {
            if (CurrentButtonMap == null || newActivityButtonMap == null) { return; }

            CurrentButtonMap.ButtonMapId = newActivityButtonMap.ButtonMapId;
            CurrentButtonMap.ButtonMapIdentifier = newActivityButtonMap.ButtonMapIdentifier;
            CurrentButtonMap.ButtonMapSurfaceId = newActivityButtonMap.ButtonMapSurfaceId;
            CurrentButtonMap.SurfaceId = newActivityButtonMap.SurfaceId;
            CurrentButtonMap.RemoteId = newActivityButtonMap.RemoteId;
            CurrentButtonMap.Sequences = newActivityButtonMap.Sequences;

            // Only the first match is updated. Buttons marked Deleted or Restore are skipped so a
            // removed or restoring button is never picked as the match.
            foreach (var newButton in newActivityButtonMap.Buttons)
            {
                AbstractRemoteButton oldButton = null;
                if (newButton is HardRemoteButton)
                {
                    // Hard buttons match on ButtonKey alone, compared with current-culture
                    // case-insensitivity, so "Menu" and "menu" pair up.
                    oldButton = CurrentButtonMap.Buttons.OfType<HardRemoteButton>().
                        FirstOrDefault(b => string.Compare(b.ButtonKey, (newButton as HardRemoteButton).ButtonKey, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                                            b.ButtonState != ButtonState.Deleted &&
                                            b.ButtonState != ButtonState.Restore);

                    if (oldButton != null)
                    {
                        UpdateButtonState(oldButton, newButton);
                    }
                }
                else if (newButton is SoftRemoteButton)
                {
                    // Soft buttons need both the same TextOnRemote and the same target: the same
                    // DeviceId for command actions, or the same SequenceId for sequence actions.
                    // Soft buttons with any other action type get no match and are skipped.
                    if ((newButton as SoftRemoteButton).ButtonAction is ButtonCommandAction)
                    {
                        oldButton = CurrentButtonMap.Buttons.OfType<SoftRemoteButton>().
                            FirstOrDefault(b => string.Compare(b.TextOnRemote, (newButton as SoftRemoteButton).TextOnRemote, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                                                b.ButtonAction is ButtonCommandAction &&
                                                (b.ButtonAction as ButtonCommandAction).DeviceId.Equals(((newButton as SoftRemoteButton).ButtonAction as ButtonCommandAction).DeviceId) &&
                                                b.ButtonState != ButtonState.Deleted &&
                                                b.ButtonState != ButtonState.Restore);
                    }
                    else if ((newButton as SoftRemoteButton).ButtonAction is ButtonSequenceAction)
                    {
                        oldButton =
                            CurrentButtonMap.Buttons.OfType<SoftRemoteButton>().
                            FirstOrDefault(b =>
                                           string.Compare(b.TextOnRemote, (newButton as SoftRemoteButton).TextOnRemote, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                                           b.ButtonAction is ButtonSequenceAction &&
                                           (b.ButtonAction as ButtonSequenceAction).SequenceId.Equals(((newButton as SoftRemoteButton).ButtonAction as ButtonSequenceAction).SequenceId) &&
                                           b.ButtonState != ButtonState.Deleted &&
                                           b.ButtonState != ButtonState.Restore);
                    }

                    if (oldButton != null)
                    {
                        UpdateButtonState(oldButton, newButton);
                    }
                }
            }
        }

        /// <summary>
        /// Always takes the new ButtonId, then marks the old button Deleted only when both actions
        /// are the same kind and the targets differ. If either action is null, or the kinds differ,
        /// the state is left alone.
        /// </summary>
        void UpdateButtonState(AbstractRemoteButton oldButton, AbstractRemoteButton newButton)
        {
            oldButton.ButtonId = newButton.ButtonId;

            if (oldButton.ButtonAction != null && newButton.ButtonAction != null)
            {
                if (oldButton.ButtonAction is ButtonCommandAction && newButton.ButtonAction is ButtonCommandAction)
                {
                    // Both the command name and the device must differ: "Play" on device 5 against
                    // "Pause" on device 5 keeps its state, while "Play" on device 5 against
                    // "Pause" on device 7 becomes Deleted.
                    if (string.Compare((oldButton.ButtonAction as ButtonCommandAction).CommandName,(newButton.ButtonAction as ButtonCommandAction).CommandName,StringComparison.CurrentCultureIgnoreCase)!=0 &&
                        !(oldButton.ButtonAction as ButtonCommandAction).DeviceId.Equals((newButton.ButtonAction as ButtonCommandAction).DeviceId))
                    {
                        oldButton.ButtonState = ButtonState.Deleted;
                    }

                }
                else if (oldButton.ButtonAction is ButtonSequenceAction && newButton.ButtonAction is ButtonSequenceAction)
                {
                    // For sequence actions a different SequenceId alone is enough to mark the old
                    // button Deleted.
                    if (!(oldButton.ButtonAction as ButtonSequenceAction).SequenceId.Equals((newButton.ButtonAction as ButtonSequenceAction).SequenceId))
                    {
                        oldButton.ButtonState = ButtonState.Deleted;
                    }
                }
            }
        }

        /// <summary>
        /// A null list does nothing, and completed is never called. Otherwise the favorite-channel
        /// buttons of the selected device's map are replaced with the given list and only that one
        /// map is saved.
        /// </summary>
        public void SaveFavoriteChannelList(System.Collections.ObjectModel.ObservableCollection<SoftRemoteButton> favoriteChannelsList, Action<ResponseData> completed)
        {
            if (favoriteChannelsList != null)
            {
                // First Remove all the channel favorites from the current device mapping.
                // Add the new favorite Channels to the current device mapping.
                var buttonMapList = GlobalState.GetValue<System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>>("temp/button/originalmappinglist");
                // Reads the original mapping list and the selected device from GlobalState; both
                // must exist and the list must hold a DeviceButtonMap for that device, otherwise
                // the lookups below throw.
                var currDevice = GlobalState.GetValue<Device>("/temp/selectedDevice");
                // The ids are compared as long values on both sides, so boxed numbers of different
                // numeric types still match.
                var currDeviceBtnMap = buttonMapList.OfType<DeviceButtonMap>().FirstOrDefault(d => (long)d.DeviceId.Value == (long) currDevice.Id.Value);
                if (currDeviceBtnMap.Buttons == null)
                {
                    currDeviceBtnMap.Buttons = new System.Collections.ObjectModel.ObservableCollection<AbstractRemoteButton>();
                }
                // The matching buttons are copied with ToList before removal, because removing
                // from the collection while enumerating it would throw InvalidOperationException.
                // This edits the cached map in GlobalState in place.
                currDeviceBtnMap.Buttons.OfType<SoftRemoteButton>().Where(s => s.MenuItem != null && s.MenuItem.MenuName == "FavoriteChannels").ToList().ForEach(f => currDeviceBtnMap.Buttons.Remove(f));
                foreach (var fc in favoriteChannelsList)
                {
                    // New favorites are appended after the remaining buttons, in the order given.
                    currDeviceBtnMap.Buttons.Add(fc);
                }
                var buttonMapsToSave = new System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>();
                buttonMapsToSave.Add(currDeviceBtnMap);
                WebUserButtonMappingManager.SaveButtonMapsAsync(buttonMapsToSave, completed);
            }
        }

        public void CreateButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<AbstractId> activityIds, long remoteSkinId,
            AccountId accountId, long surfaceId, Action<System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>, ResponseData> callback)
        {
            // Unlike most calls here, every scope id is supplied by the caller instead of
            // GlobalState.
            WebUserButtonMappingManager.CreateButtonMapsAsync(deviceIds, activityIds, remoteSkinId, accountId, surfaceId, callback, null);
        }

        public void SaveSequenceAsync(AccountId accountId, Sequence sequence, Action<Sequence, ResponseData> callback)
        {
            // The sequence is saved under CurrentButtonMap.ButtonMapId, which must be set.
            WebUserButtonMappingManager.SaveSequenceAsync(accountId, CurrentButtonMap.ButtonMapId, sequence, callback, null);
        }

        public void DeleteSequenceAsync(AccountId accountId, long sequenceId, Action<ResponseData> callback, Sequence sequence)
        {
            // The sequence object goes in the user-state slot, so it can be carried back with the
            // response.
            WebUserButtonMappingManager.DeleteSequenceAsync(accountId, CurrentButtonMap.ButtonMapId, sequenceId, callback, sequence);
        }


        /// <summary>
        /// Save button mapping for the current device.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="buttonMappings"></param>
        /// <param name="completed"></param>
        public void SaveButtonMapsAsync(DeviceId deviceId, System.Collections.ObjectModel.ObservableCollection<AbstractRemoteButton> buttonMappings, Action<ResponseData> completed)
        {
            // Truncation changes the caller's button objects in place, not copies.
            FixButtonCommandName(buttonMappings);

            // The map takes remote and surface from GlobalState's active remote and surface, and
            // its map id and identifier from CurrentButtonMap, so it refers to the same map being
            // edited.
            DeviceButtonMap btnMap = new DeviceButtonMap(){DeviceId = deviceId };
            btnMap.RemoteId = GlobalState.ActiveRemote.Id;
            btnMap.SurfaceId = GlobalState.ActiveSurfaceId;
            btnMap.ButtonMapSurfaceId = GlobalState.ActiveSurfaceId;
            btnMap.ButtonMapId = CurrentButtonMap.ButtonMapId;
            btnMap.ButtonMapIdentifier = CurrentButtonMap.ButtonMapIdentifier;
            btnMap.Buttons = buttonMappings;
            System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap> list = new System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>();
            list.Add(btnMap);
            WebUserButtonMappingManager.SaveButtonMapsAsync(list, completed);
        }


        /// <summary>
        /// Save button mapping for the current activity.
        /// </summary>
        /// <param name="activityId"></param>
        /// <param name="buttonMappings"></param>
        /// <param name="completed"></param>
        public void SaveButtonMapsAsync(ActivityId activityId, System.Collections.ObjectModel.ObservableCollection<AbstractRemoteButton> buttonMappings, Action<ResponseData> completed)
        {
            FixButtonCommandName(buttonMappings);

            // Built the same way as the device overload, but keyed by ActivityId.
            ActivityButtonMap btnMap = new ActivityButtonMap() { ActivityId = activityId };
            btnMap.RemoteId = GlobalState.ActiveRemote.Id;
            btnMap.SurfaceId = GlobalState.ActiveSurfaceId;
            btnMap.ButtonMapSurfaceId =  GlobalState.ActiveSurfaceId;
            btnMap.ButtonMapId = CurrentButtonMap.ButtonMapId;
            btnMap.ButtonMapIdentifier = CurrentButtonMap.ButtonMapIdentifier;

            //Remote Level state to be set for Activity Remote level buttons
            btnMap.RemoteId = GlobalState.ActiveRemote.Id;
            btnMap.Buttons = buttonMappings;
            System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap> list = new System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>();
            list.Add(btnMap);
            WebUserButtonMappingManager.SaveButtonMapsAsync(list,completed);            
        }

        public void SaveButtonMapsAsync(RootButtonMap rootButtonMap, System.Collections.ObjectModel.ObservableCollection<AbstractRemoteButton> buttonMappings, Action<ResponseData> completed)
        {
            // Saves the given root map exactly as it is: no truncation, no surface ids filled in
            // and no ids copied from CurrentButtonMap.
            System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap> buttonMapList = new System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>();
            buttonMapList.Add(rootButtonMap);
            WebUserButtonMappingManager.SaveButtonMapsAsync(buttonMapList, completed);
        }


        /// <summary>
        /// Save Remote level button mapping for the current surface.
        /// </summary>
        /// <param name="buttonMappings"></param>
        /// <param name="completed"></param>
        public void SaveButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<AbstractRemoteButton> buttonMappings, Action<ResponseData> completed)
        {
            // Unlike the device and activity overloads, this remote-level map gets no map id or
            // identifier from CurrentButtonMap and its buttons are not truncated.
            AbstractButtonMap btnMap = new RootButtonMap();
            //Remote Level state to be set for Activity Remote level buttons.
            btnMap.RemoteId = GlobalState.ActiveRemote.Id;
            btnMap.SurfaceId = GlobalState.ActiveSurfaceId;
            btnMap.ButtonMapSurfaceId =  GlobalState.ActiveSurfaceId;
            btnMap.Buttons = buttonMappings;
            System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap> list = new System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap>(){ btnMap };
            WebUserButtonMappingManager.SaveButtonMapsAsync(list,completed);
        }

        /// <summary>
        /// Get the remote id for the current surface.
        /// </summary>
        /// <returns></returns>
        public RemoteId GetActiveSurfaceRemoteId()
        {
            // The active surface must exist on the active remote; if no surface matches, surface
            // is null and the next line throws.
            Surface surface = GlobalState.ActiveRemote.Surfaces.FirstOrDefault(s => s.Id.Equals(GlobalState.ActiveSurfaceId));
            return new RemoteId() {Value = surface.RemoteId };
        }

        /// <summary>
        /// Fix the button command name.
        /// </summary>
        /// <param name="buttonMappings"></param>
        private static void FixButtonCommandName(System.Collections.ObjectModel.ObservableCollection<AbstractRemoteButton> buttonMappings)
        {
            // A null collection is left alone. Only buttons with a command action are touched; for
            // soft ones the on-remote text is cut as well.
            if (buttonMappings == null) return;

            int maxLen = 50;
            foreach(var b in buttonMappings.Where(b=> b.ButtonAction is ButtonCommandAction))
            {
                var cmd = (ButtonCommandAction)b.ButtonAction;
                if (cmd.CommandName != null && cmd.CommandName.Length > maxLen)
                {
                    // Keeps the first 50 characters, so a 60-character name loses its last 10.
                    cmd.CommandName = cmd.CommandName.Substring(0, maxLen);
                }

                if (b is SoftRemoteButton)
                {
                    var softBtn = (SoftRemoteButton)b;
                    if (softBtn.TextOnRemote != null && softBtn.TextOnRemote.Length > maxLen)
                    {
                        softBtn.TextOnRemote = softBtn.TextOnRemote.Substring(0, maxLen);
                    }
                }
            }
        }

        /// <summary>
        /// Resets to defaults every user map tied to the given devices: their device maps plus the
        /// maps of each activity that uses any of them.
        /// </summary>
        private void ResetDeviceAndActivityButtonMaps(System.Collections.ObjectModel.ObservableCollection<Device> devices)
        {
            System.Collections.ObjectModel.ObservableCollection<AbstractId> deviceIds = new System.Collections.ObjectModel.ObservableCollection<AbstractId>();

            foreach (Device d in devices)
            {
                deviceIds.Add(d.Id);
            }

            System.Collections.ObjectModel.ObservableCollection<AbstractId> activityIds =
                GetActivitiesWithParticipatingDevices(devices);

            GetUserButtonMappings(deviceIds, activityIds,
                                  (abstractButtonMaps, responseData) =>
                                  {
                                      try
                                      {
                                          // Errors and cancellation are raised as exceptions
                                          // inside the callback, so they surface on whatever
                                          // thread runs it rather than to the caller.
                                          if (responseData.Error != null)
                                          {
                                              throw responseData.Error;
                                          }

                                          if (responseData.Cancelled)
                                          {
                                              throw new Exception("Operation cancelled");
                                          }

                                          System.Collections.ObjectModel.ObservableCollection<AbstractId>
                                              buttonMapIds = new System.Collections.ObjectModel.ObservableCollection<AbstractId>();

                                          // Surface ids are stamped before the map ids are
                                          // collected, the same way
                                          // GetRemoteCanvasAndButtonMappings does it.
                                          FillSurfaceData(abstractButtonMaps);

                                          foreach (var abstractButtonMap in abstractButtonMaps)
                                          {
                                              buttonMapIds.Add(abstractButtonMap.ButtonMapId);
                                          }

                                          // ResetToDefaultButtonMapsCompleted throws on error or
                                          // cancellation and does nothing on success.
                                          RestoreToDefaultButtonMaps(buttonMapIds, ResetToDefaultButtonMapsCompleted);
                                      }
                                      catch (Exception)
                                      {
                                          throw;
                                      }
                                  }
                                  );
        }


        /// <summary>
        /// Overwrites both surface fields of each non-null map with the active surface id; null
        /// entries are skipped, but a null collection throws.
        /// </summary>
        public static void FillSurfaceData(System.Collections.ObjectModel.ObservableCollection<AbstractButtonMap> buttonMaps)
        {
            foreach (var abstractButtonMap in buttonMaps)
            {
                if (abstractButtonMap != null)
                {
                    abstractButtonMap.ButtonMapSurfaceId = GlobalState.ActiveSurfaceId;
                    abstractButtonMap.SurfaceId = abstractButtonMap.ButtonMapSurfaceId;
                }
            }
        }

        private void ResetToDefaultButtonMapsCompleted(ResponseData responseData)
        {
                if (responseData.Error != null)
                {
                    throw responseData.Error;
                }

                if (responseData.Cancelled)
                {
                    throw new Exception("Operation cancelled");
                }
        }

        /// <summary>
        /// Returns the ids of the account activities that use at least one of the given devices, in
        /// account order. An account with no activities yields an empty collection.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<AbstractId> GetActivitiesWithParticipatingDevices(System.Collections.ObjectModel.ObservableCollection<Device> devices)
        {
            System.Collections.ObjectModel.ObservableCollection<AbstractId> activityIds = new System.Collections.ObjectModel.ObservableCollection<AbstractId>();
            System.Collections.ObjectModel.ObservableCollection<Activity> activities = GlobalState.Account.Activities;

            if (activities != null)
            {
                foreach (Activity a in activities)
                {
                    foreach (Device d in devices)
                    {
                        // Device ids are compared as long values. The break adds an activity only
                        // once even when several given devices take part: an activity using
                        // devices 5 and 7 with both passed in is listed once.
                        if(a.ParticipatingDeviceIds.Contains((long) d.Id.Value))
                        {
                            activityIds.Add(a.Id);
                            break;
                        }
                    }
                }
            }
            return activityIds;
        }

        public void GetActivityUserModeMappingByAccountId(Action<System.Collections.ObjectModel.ObservableCollection<UserButtonMappingManager.UserActivityModeMappingInfo>,ResponseData> completed)
        {
            WebUserButtonMappingManager.GetActivityUserModeMappingByAccountIdAsync(GlobalState.Account.Id, completed, null);
        }

        public void SaveUserActivityModeMappingsAsync(System.Collections.ObjectModel.ObservableCollection<UserButtonMappingManager.UserActivityModeMappingInfo> modeMapInfos, Action<ResponseData> completed)
        {
            WebUserButtonMappingManager.SaveUserActivityModeMappingsAsync(GlobalState.Account.Id, modeMapInfos, completed, null);
        }

        public void GetRootButtonMapForCurrentSurface(SurfaceId surfaceId, Action<RootButtonMap, ResponseData> callback)
        {
            // Starts with the current remote's global skin as the fallback.
            long RemoteSkinId = GlobalState.CurrentRemote.GlobalRemoteSkinId;
            try
            {
                if (GlobalState.Account.Remotes != null && GlobalState.Account.ActiveRemote.Surfaces != null)
                {
                    // Finds the surface by id on the active remote, turns its RfSurfaceId into a
                    // string, finds the account remote whose RFID matches it, and uses that
                    // remote's skin. Any missing link along the way throws a
                    // NullReferenceException, and the catch below falls back to the global skin.
                    RemoteSkinId = GlobalState.Account.Remotes.FirstOrDefault(r => r.RFID == GlobalState.Account.ActiveRemote.Surfaces.FirstOrDefault(s => (long)s.Id.Value == (long)surfaceId.Value).RfSurfaceId.ToString()).SkinId;
                }
            }
            catch
            {
                RemoteSkinId = GlobalState.CurrentRemote.GlobalRemoteSkinId;
            }
            WebUserButtonMappingManager.GetRootButtonMapForSurfaceAsync(GlobalState.Account.Id, RemoteSkinId, surfaceId, callback, null);
        }

        public void GetRootButtonMapForSurface(Action<RootButtonMap, ResponseData> callback)
        {
            // Unlike GetRootButtonMapForCurrentSurface, this always uses the global skin and the
            // active surface.
            WebUserButtonMappingManager.GetRootButtonMapForSurfaceAsync(GlobalState.Account.Id, GlobalState.CurrentRemote.GlobalRemoteSkinId, GlobalState.ActiveSurfaceId, callback, null);
        }

        public void GetUserModeMappings(Action<System.Collections.ObjectModel.ObservableCollection<UserButtonMappingManager.UserModeMappingInfo>, ResponseData> callback)
        {
            // This call takes the account id as an Int64 converted from its Value, while the
            // others pass the AccountId itself.
            WebUserButtonMappingManager.GetUserModeMappingsAsync(Convert.ToInt64(GlobalState.Account.Id.Value), callback, null);
        }

        public void SaveUserModeMappingsAsync(System.Collections.ObjectModel.ObservableCollection<UserButtonMappingManager.UserModeMappingInfo> modeMapInfos, Action<System.Collections.ObjectModel.ObservableCollection<UserButtonMappingManager.UserModeMappingInfo>, ResponseData> callback)
        {
            WebUserButtonMappingManager.SaveUserModeMappingsAsync(GlobalState.Account.Id, modeMapInfos, callback, null);
        }

        public void DeleteTaughtCommandButtonMaps(System.Collections.ObjectModel.ObservableCollection<string> taughtCommandNames, Action<ResponseData> completed)
        {
            Device currentDevice = GlobalState.GetValue<Device>("/temp/selectedDevice");

            // Taught command maps are deleted by name for the selected device and for every
            // activity it takes part in.
            WebUserButtonMappingManager.DeleteTaughtCommandButtonMapsAsync(new System.Collections.ObjectModel.ObservableCollection<AbstractId> { currentDevice.Id }, GetActivitiesWithParticipatingDevices(new System.Collections.ObjectModel.ObservableCollection<Device> { currentDevice }), taughtCommandNames, completed, null);
        }

        public void DeleteTaughtDeviceModeCommandButtonMaps(System.Collections.ObjectModel.ObservableCollection<long> taughtCommandIds, Action<ResponseData> completed)
        {
            Device currentDevice = GlobalState.GetValue<Device>("/temp/selectedDevice");

            // The device-mode variant deletes by command id and covers only the selected device's
            // map, not its activities.
            WebUserButtonMappingManager.DeleteTaughtDeviceModeCommandButtonMapsAsync(new System.Collections.ObjectModel.ObservableCollection<DeviceId> { currentDevice.Id }, taughtCommandIds, completed, null);
        }

    }
}
