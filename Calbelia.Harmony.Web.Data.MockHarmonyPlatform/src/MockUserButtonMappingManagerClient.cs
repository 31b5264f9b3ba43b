/*
 * Stands in for the remote button-mapping service so the app can run against its data contract
 * classes without the live platform. Completion events are raised at once on the caller's thread,
 * before the Async call returns, with a null error, cancelled false and the caller's userState
 * passed through. Button maps, sequences and per-account mode mappings are read and written
 * through the injected MockDataModel, so that field must be set before any method that touches it
 * runs. Default maps, the remote canvas, device mode maps and the root mode map are built fresh
 * from fixed data on every call. Some methods raise their event only when a handler is attached,
 * while others raise it unconditionally.
 */
#pragma warning disable 1591

namespace Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service
{
    using System;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.ServiceModel;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.Service;
    
    
    /// <summary>
    /// This was not generated!  This is a mock implementation so that I can use the DataContract classes in app.
    /// One client, as the live platform's: the web manager attaches its GetButtonMaps handlers once.
    /// </summary>
    [Ninject.Core.Singleton]
    public class MockUserButtonMappingManagerClient : IUserButtonMappingManagerClient
    {
        /// <summary>
        /// Filled by Ninject field injection after construction; holds the button maps.
        /// </summary>
        [Ninject.Core.Inject]
        public MockDataModel MockDataModel;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveButtonMapsCompleted;

        /// <remarks/>
        public event System.EventHandler<GetButtonMapsCompletedEventArgs> GetButtonMapsCompleted;

        /// <remarks/>
        public event System.EventHandler<GetDefaultButtonMapsCompletedEventArgs> GetDefaultButtonMapsCompleted;

        /// <remarks/>
        public event System.EventHandler<GetRemoteCanvasCompletedEventArgs> GetRemoteCanvasCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RestoreToDefaultButtonMapsCompleted;

        /// <remarks/>
        public event System.EventHandler<GetImageStoreInfoCompletedEventArgs> GetImageStoreInfoCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteButtonMapsCompleted;

        /// <remarks/>
        public event System.EventHandler<CreateButtonMapsCompletedEventArgs> CreateButtonMapsCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetToDefaultDeviceModeButtonMapsCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateDeviceModeButtonMapsCompleted;

        /// <remarks/>
        public event System.EventHandler<GetRootDeviceModeButtonMapCompletedEventArgs> GetRootDeviceModeButtonMapCompleted;

        /// <remarks/>
        public event System.EventHandler<SaveSequenceCompletedEventArgs> SaveSequenceCompleted;

        /// <remarks/>
        public event System.EventHandler<DeleteSequenceCompletedEventArgs> DeleteSequenceCompleted;

        /// <remarks/>
        public event System.EventHandler<GetUserModeMappingsCompletedEventArgs> GetUserModeMappingsCompleted;

        /// <remarks/>
        public event System.EventHandler<SaveUserModeMappingsCompletedEventArgs> SaveUserModeMappingsCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetUserModeMappingsCompleted;

        /// <remarks/>
        public void SaveButtonMapsAsync(ObservableCollection<AbstractButtonMap> buttonMaps)
        {
            // Passing null as userState means handlers see a null UserState on the completion args
            // for this overload.
            this.SaveButtonMapsAsync(buttonMaps, null);
        }

        /// <remarks/>
        public void SaveButtonMapsAsync(ObservableCollection<AbstractButtonMap> buttonMaps, object userState)
        {
            // Completion is raised at once on the calling thread with no error, after the maps are
            // kept in the model. Without a handler attached this throws NullReferenceException.
            MockDataModel.SaveButtonMaps(buttonMaps);
            SaveButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(null, false, userState));
        }

        /// <remarks/>
        public void GetButtonMapsAsync(ObservableCollection<AbstractId> deviceIds, ObservableCollection<AbstractId> activityIds, long remoteSkinId, AccountId accountId, long surfaceId)
        {
            // Delegates with a null userState; the lookup and the event raise happen in the
            // six-argument overload.
            this.GetButtonMapsAsync(deviceIds, activityIds, remoteSkinId, accountId, surfaceId, null);
        }

        /// <remarks/>
        public void GetButtonMapsAsync( ObservableCollection<AbstractId> deviceIds, ObservableCollection<AbstractId> activityIds, long remoteSkinId, AccountId accountId, long surfaceId, object userState)
        {
            // The maps held for those devices and activities, each made with the default buttons
            // when first asked for.
            ObservableCollection<AbstractButtonMap> buttonMaps = MockDataModel.ButtonMapsOf(deviceIds, activityIds);
            // The maps collection is the only entry of the results array, so a handler finds it at
            // index zero of the event args' results.
            GetButtonMapsCompleted(this, new GetButtonMapsCompletedEventArgs(new object[] { buttonMaps }, null, false, userState));
        }

        /// <remarks/>
        public void GetDefaultButtonMapsAsync(ObservableCollection<DeviceId> deviceIds, ObservableCollection<ActivityId> activityIds, long remoteSkinId, AccountId accountId)
        {
            // Delegates with a null userState to the overload that builds the fixed default map.
            this.GetDefaultButtonMapsAsync(deviceIds, activityIds, remoteSkinId, accountId, null);
        }

        /// <remarks/>
        public void GetDefaultButtonMapsAsync( ObservableCollection<DeviceId> deviceIds, ObservableCollection<ActivityId> activityIds, long remoteSkinId, AccountId accountId, object userState)
        {
            // Builds one DeviceButtonMap with map id 1 from the first device id alone. An empty
            // deviceIds makes the indexer throw ArgumentOutOfRangeException before any event is
            // raised. Each of the five hard buttons gets a ButtonCommandAction whose CommandName
            // equals its ButtonKey, all bound to that same first device. For example, given
            // devices [7, 9], the result holds one map for device 7 with Play, Stop, Pause, Guide
            // and Exit.
            ObservableCollection<AbstractButtonMap> buttonMaps = new ObservableCollection<AbstractButtonMap>
            { 
             new DeviceButtonMap 
             { ButtonMapId = new ButtonMapId{Value=1L},
               DeviceId = deviceIds[0],
                Buttons = new ObservableCollection<AbstractRemoteButton>{
                   new HardRemoteButton 
                   { ButtonKey="Play",ButtonAction = new ButtonCommandAction { CommandName="Play", DeviceId = deviceIds[0] } },
                   new HardRemoteButton 
                   { ButtonKey="Stop",ButtonAction = new ButtonCommandAction { CommandName="Stop", DeviceId = deviceIds[0] } },
                   new HardRemoteButton 
                   { ButtonKey="Pause",ButtonAction = new ButtonCommandAction { CommandName="Pause", DeviceId = deviceIds[0] } },
                   new HardRemoteButton 
                   {ButtonKey="Guide", ButtonAction = new ButtonCommandAction { CommandName="Guide", DeviceId = deviceIds[0] } },
                   new HardRemoteButton 
                   { ButtonKey="Exit",ButtonAction = new ButtonCommandAction { CommandName="Exit", DeviceId = deviceIds[0] } }
                }
                
             }
            
            };
           
            GetDefaultButtonMapsCompleted(this, new GetDefaultButtonMapsCompletedEventArgs(new object[] { buttonMaps }, null, false, userState));
        }

        /// <remarks/>
        public void GetRemoteCanvasAsync(long skinId)
        {
            // Delegates with a null userState; the canvas is the same for every skin id passed.
            this.GetRemoteCanvasAsync(skinId, null);
        }

        /// <remarks/>
        public void GetRemoteCanvasAsync(long skinId, object userState)
        {
            // A new list of new buttons is made on each call, so changes a handler makes to the
            // returned canvas do not show up in the next call's result.
            ObservableCollection<AbstractRemoteButton> remoteCanvas = new ObservableCollection<AbstractRemoteButton>();
            // The canvas has 41 buttons, added in this fixed order. Each one carries only its
            // ButtonKey and has no action or assignment.
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Menu" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Info" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Guide" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Exit" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Replay" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Skip" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Rewind" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "FastForward" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Stop" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Record" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "NumberPlus" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "NumberEnter" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number9" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number8" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number7" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number6" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number5" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number4" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number3" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number2" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number1" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Number0" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Play" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Pause" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Yellow" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Green" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Red" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "Blue" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "VolumeMute" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "VolumeUp" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "VolumeDown" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "PreviousChannel" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "UpArrow" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "DownArrow" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "OK" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "DirectionUp" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "DirectionDown" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "DirectionLeft" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "DirectionRight" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "ChannelUp" });
            remoteCanvas.Add(new HardRemoteButton { ButtonKey = "ChannelDown" });

            GetRemoteCanvasCompleted(this, new GetRemoteCanvasCompletedEventArgs(new object[] { remoteCanvas }, null, false, userState));
        }
    
        /// <remarks/>
        public void RestoreToDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<AbstractId> buttonMapIds)
        {
            // Delegates with a null userState to the overload that restores the maps in the model.
            this.RestoreToDefaultButtonMapsAsync(buttonMapIds, null);
        }
    
        /// <remarks/>
        public void RestoreToDefaultButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<AbstractId> buttonMapIds, object userState)
        {
            // The maps with those ids go back to their defaults. The event must have a
            // subscriber or this throws.
            MockDataModel.RestoreButtonMaps(buttonMapIds);
            RestoreToDefaultButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(null, false, userState));
        }
    
        /// <remarks/>
        public void GetImageStoreInfoAsync()
        {
            // Delegates with a null userState; with no handler attached the overload does nothing.
            this.GetImageStoreInfoAsync(null);
        }
    
        /// <remarks/>
        public void GetImageStoreInfoAsync(object userState)
        {
            // The mock platform has no image store, so the info carries nothing.
            if (GetImageStoreInfoCompleted != null)
            {
                // Unlike SaveButtonMapsAsync, this overload checks for a subscriber first, so
                // calling it with no handler attached is harmless.
                GetImageStoreInfoCompleted(this, new GetImageStoreInfoCompletedEventArgs(new object[] { new ImageStoreInfo() }, null, false, userState));
            }
        }
    
        /// <remarks/>
        public void RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync(System.Collections.ObjectModel.ObservableCollection<AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<AbstractId> activityIds, long remoteSkinId, AccountId accountId)
        {
            // Delegates with a null userState; the five-argument overload only raises completion.
            this.RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync(deviceIds, activityIds, remoteSkinId, accountId, null);
        }
    
        /// <remarks/>
        public void RestoreToDefaultButtonMapsByActivityAndDeviceIdsAsync(System.Collections.ObjectModel.ObservableCollection<AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<AbstractId> activityIds, long remoteSkinId, AccountId accountId, object userState)
        {
            // Raises completion without touching MockDataModel, so maps held for these devices and
            // activities keep whatever was saved into them.
            RestoreToDefaultButtonMapsByActivityAndDeviceIdsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(null, false, userState));
        }
    
        /// <remarks/>
        public void DeleteButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<AbstractId> activityIds, object userState)
        {
            // Deletion is done in the model for every pairing of the given device and activity ids
            // that the model holds; the method returns once the model call does.
            MockDataModel.DeleteButtonMaps(deviceIds, activityIds);
        }
    
        /// <remarks/>
        public void CreateButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<AbstractId> deviceIds, System.Collections.ObjectModel.ObservableCollection<AbstractId> activityIds, long remoteSkinId, AccountId accountId, long surfaceId, object userState)
        {
            // Goes through the same model lookup as GetButtonMapsAsync, so for the same ids a
            // caller gets the same maps whether it asks to create or to get them.
            ObservableCollection<AbstractButtonMap> buttonMaps = MockDataModel.ButtonMapsOf(deviceIds, activityIds);
            // The lookup on the line above has already run by this point, even when no handler is
            // listening.
            if (CreateButtonMapsCompleted != null)
            {
                CreateButtonMapsCompleted(this, new CreateButtonMapsCompletedEventArgs(new object[] { buttonMaps }, null, false, userState));
            }
        }
    
        /// <remarks/>
        public void SaveSequenceAsync(AccountId accountId, ButtonMapId buttonMapId, Sequence sequence, object userState)
        {
            // The sequence the model hands back is what the handler receives, not the argument
            // passed in.
            Sequence saved = MockDataModel.SaveSequence(buttonMapId, sequence);
            if (SaveSequenceCompleted != null)
            {
                SaveSequenceCompleted(this, new SaveSequenceCompletedEventArgs(new object[] { saved }, null, false, userState));
            }
        }
    
        /// <remarks/>
        public void DeleteSequenceAsync(AccountId accountId, ButtonMapId buttonMapId, long sequenceId, object userState)
        {
            // A false result from the model is reported as UpdateStatus.Failed inside a normal
            // completion. The event's error stays null, so handlers must check the status value to
            // see that nothing was deleted.
            UpdateStatus status = MockDataModel.DeleteSequence(buttonMapId, sequenceId) ? UpdateStatus.Successful : UpdateStatus.Failed;
            if (DeleteSequenceCompleted != null)
            {
                // The status is raised only when a handler is attached; the deletion in the model
                // has already happened either way.
                DeleteSequenceCompleted(this, new DeleteSequenceCompletedEventArgs(new object[] { status }, null, false, userState));
            }
        }
    
        /// <remarks/>
        public void GetDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<DeviceId> deviceIds, object userState)
        {
            // Builds a fresh map per device, keyed by device id, from the fixed data in
            // CreateButtonMap; nothing is read from MockDataModel.
            var buttonMaps = this.GetButtonMaps(deviceIds);
            // This event is declared with an empty delegate as its initial value, so it is never
            // null and can be raised without a subscriber check.
            GetDeviceModeButtonMapsCompleted(this, new GetDeviceModeButtonMapsCompletedEventArgs(new object[] { buttonMaps }, null, false, userState));
        }
    
        /// <remarks/>
        public void UpdateDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<ButtonMap> deviceButtonMap)
        {
            // Delegates with a null userState; the overload only signals completion.
            this.UpdateDeviceModeButtonMapsAsync(deviceButtonMap, null);
        }
    
        /// <remarks/>
        public void UpdateDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<ButtonMap> deviceButtonMap, object userState)
        {
            // The maps passed in are not stored, so a later GetDeviceModeButtonMapsAsync still
            // returns the fixed maps from CreateButtonMap.
            if (this.UpdateDeviceModeButtonMapsCompleted != null)
            {
                this.UpdateDeviceModeButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(null, false, userState));
            }
        }

        /// <remarks/>
        public void ResetToDefaultDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<ButtonMapId> buttonMapIds)
        {
            // Delegates with a null userState to the overload that raises the reset completion.
            this.ResetToDefaultDeviceModeButtonMapsAsync(buttonMapIds, null);
        }
    
        /// <remarks/>
        public void ResetToDefaultDeviceModeButtonMapsAsync(System.Collections.ObjectModel.ObservableCollection<ButtonMapId> buttonMapIds, object userState)
        {
            if (this.ResetToDefaultDeviceModeButtonMapsCompleted != null)
            {
                this.ResetToDefaultDeviceModeButtonMapsCompleted(buttonMapIds, new System.ComponentModel.AsyncCompletedEventArgs(null, false, userState));
            }
        }
    
        /// <remarks/>
        public void GetRootDeviceModeButtonMapAsync(RemoteId remoteId)
        {
              // Delegates with a null userState; the root map is only built when a handler is
              // attached.
              this.GetRootDeviceModeButtonMapAsync(remoteId, null);
        }
    
        /// <remarks/>
        public void GetRootDeviceModeButtonMapAsync(RemoteId remoteId, object userState)
        {
            // The root map is built inside this check, so no objects are made when no one is
            // listening.
            if (this.GetRootDeviceModeButtonMapCompleted != null)
            {
                // Holds three mode buttons, each assigned to a ButtonMap of its mode type that
                // points at a primary device id. Those ids are 120, 15 and 110. CreateButtonMap
                // has cases for 120 (ModeTV) and 110 (ModeDVD), while 15 falls to its default
                // branch.
                ObservableCollection<AbstractButton> hardButtons = new ObservableCollection<AbstractButton>();
                hardButtons.Add(new HardButton { ButtonKey = "MyTvMode", ButtonAssignment = new ButtonMapButtonAssignment() { ButtonMap = new ButtonMap { ButtonMapType = ButtonMapType.ModeTV, PrimaryDeviceReferenceId = new DeviceId() { Value = 120L } } } });
                hardButtons.Add(new HardButton { ButtonKey = "MyCableMode", ButtonAssignment = new ButtonMapButtonAssignment() { ButtonMap = new ButtonMap { ButtonMapType = ButtonMapType.ModeCable, PrimaryDeviceReferenceId = new DeviceId() { Value = 15L } } } });
                hardButtons.Add(new HardButton { ButtonKey = "MyDvdMode", ButtonAssignment = new ButtonMapButtonAssignment() { ButtonMap = new ButtonMap { ButtonMapType = ButtonMapType.ModeDVD, PrimaryDeviceReferenceId = new DeviceId() { Value = 110L } } } });

                // The root is a single ButtonMap with no id or type set; only its Buttons list is
                // filled.
                ButtonMap[] buttonMaps = { new ButtonMap() { Buttons = hardButtons } };
                // The ButtonMap array goes straight in as the results array through array
                // covariance, so the first result is the root ButtonMap itself rather than a
                // collection holding it.
                GetRootDeviceModeButtonMapCompleted(this, new GetRootDeviceModeButtonMapCompletedEventArgs(buttonMaps, null, false, userState));
            }
        }
    
        /// <remarks/>
        public event System.EventHandler<UpdateUserModeMappingCompletedEventArgs> UpdateUserModeMappingCompleted;

        /// <remarks/>
        public void UpdateUserModeMappingAsync(AccountId accountId, System.Collections.Generic.Dictionary<ButtonMapType, DeviceId> buttonMaptypes, bool deleteModeMapping)
        {
        }

        /// <remarks/>
        public void UpdateUserModeMappingAsync(AccountId accountId, System.Collections.Generic.Dictionary<ButtonMapType, DeviceId> buttonMaptypes, bool deleteModeMapping, object userState)
        {
        }

        /// <remarks/>
        private Dictionary<DeviceId, ButtonMap> GetButtonMaps(ObservableCollection<DeviceId> deviceIds)
        {
            // Dictionary.Add throws ArgumentException if two ids in deviceIds compare equal, so
            // callers must pass distinct devices.
            var map = new Dictionary<DeviceId, ButtonMap>();
            foreach (DeviceId deviceId in deviceIds)
            {
                // The map id takes the device id's value as a long, so CreateButtonMap's switch
                // chooses the layout by device id. For example, device 114 gets map id 114 and a
                // cable layout.
                map.Add(deviceId, CreateButtonMap(new ButtonMapId() { Value = (long)deviceId.Value }));
            }

            // An empty deviceIds gives an empty dictionary, and the completion is still raised
            // with it.
            return map;
        }

        /// <remarks/>
        static private ButtonMap CreateButtonMap(ButtonMapId buttonMapId)
        {
            // Every map gets the same eleven hard buttons. Only the map type and the five
            // favourite assignments depend on the id.
            ObservableCollection<AbstractButton> buttons = new ObservableCollection<AbstractButton>();
            ButtonMap buttonMap = new ButtonMap { ButtonMapId = buttonMapId };
            HardButton tvMode = new HardButton { ButtonKey = "MyTvMode" };
            HardButton dvdMode = new HardButton { ButtonKey = "MyDvdMode" };
            HardButton cableMode = new HardButton { ButtonKey = "MyCableMode" };
            HardButton fav1 = new HardButton { ButtonKey = "Fav1" };
            HardButton fav2 = new HardButton { ButtonKey = "Fav2" };
            HardButton fav3 = new HardButton { ButtonKey = "Fav3" };
            HardButton fav4 = new HardButton { ButtonKey = "Fav4" };
            HardButton fav5 = new HardButton { ButtonKey = "Fav5" };
            HardButton guide = new HardButton { ButtonKey = "Guide" };
            HardButton volumeDown = new HardButton { ButtonKey = "VolumnDown" };
            // TvVideo is left with a null assignment here, and no case in the switch below sets
            // it.
            HardButton tvVideo = new HardButton { ButtonKey = "TvVideo", ButtonAssignment = null };

            // The id picks the layout. 120 gives ModeTV with favourites 1 to 4 on channels. 113,
            // 114 and 115 give ModeCable with all five favourites on channels. 110 gives ModeDVD
            // with no favourites. Any other id gives NoSetting, with only Fav5 holding an empty
            // command assignment. For example, id 999 yields NoSetting.
            switch ((long)buttonMapId.Value)
            {
                case 120:
                    buttonMap.ButtonMapType = ButtonMapType.ModeTV;
                    // In every branch the three mode buttons end up with no assignment.
                    tvMode.ButtonAssignment = null;
                    cableMode.ButtonAssignment = null;
                    dvdMode.ButtonAssignment = null;
                    // Each channel assignment's DeviceId gets the map id's value, which
                    // GetButtonMaps took from the requested device, so the channels point back at
                    // that device.
                    fav1.ButtonAssignment = new ChannelButtonAssignment { Channel = "123.4", DeviceId = new DeviceId { Value = buttonMapId.Value } };
                    fav2.ButtonAssignment = new ChannelButtonAssignment { Channel = "3.4", DeviceId = new DeviceId { Value = buttonMapId.Value } };
                    fav3.ButtonAssignment = new ChannelButtonAssignment { Channel = "1.4", DeviceId = new DeviceId { Value = buttonMapId.Value } };
                    fav4.ButtonAssignment = new ChannelButtonAssignment { Channel = "7.4", DeviceId = new DeviceId { Value = buttonMapId.Value } };
                    fav5.ButtonAssignment = null;
                    break;
                case 114:
                case 115:
                case 113:
                    buttonMap.ButtonMapType = ButtonMapType.ModeCable;
                    tvMode.ButtonAssignment = null;
                    cableMode.ButtonAssignment = null;
                    dvdMode.ButtonAssignment = null;
                    // The three cable ids share the same five channel favourites.
                    fav1.ButtonAssignment = new ChannelButtonAssignment { Channel = "13.4", DeviceId = new DeviceId { Value = buttonMapId.Value } };
                    fav2.ButtonAssignment = new ChannelButtonAssignment { Channel = "36.4", DeviceId = new DeviceId { Value = buttonMapId.Value } };
                    fav3.ButtonAssignment = new ChannelButtonAssignment { Channel = "12.4", DeviceId = new DeviceId { Value = buttonMapId.Value } };
                    fav4.ButtonAssignment = new ChannelButtonAssignment { Channel = "17.4", DeviceId = new DeviceId { Value = buttonMapId.Value } };
                    fav5.ButtonAssignment = new ChannelButtonAssignment { Channel = "71.1", DeviceId = new DeviceId { Value = buttonMapId.Value } };
                    break;
                case 110:
                    buttonMap.ButtonMapType = ButtonMapType.ModeDVD;
                    tvMode.ButtonAssignment = null;
                    cableMode.ButtonAssignment = null;
                    dvdMode.ButtonAssignment = null;
                    fav1.ButtonAssignment = null;
                    fav2.ButtonAssignment = null;
                    fav3.ButtonAssignment = null;
                    fav4.ButtonAssignment = null;
                    fav5.ButtonAssignment = null;
                    break;
                default:
                    buttonMap.ButtonMapType = ButtonMapType.NoSetting;
                    tvMode.ButtonAssignment = null;
                    cableMode.ButtonAssignment = null;
                    dvdMode.ButtonAssignment = null;
                    fav1.ButtonAssignment = null;
                    fav2.ButtonAssignment = null;
                    fav3.ButtonAssignment = null;
                    fav4.ButtonAssignment = null;
                    // The CommandButtonAssignment is created empty; no command is set on it.
                    fav5.ButtonAssignment = new CommandButtonAssignment();
                    break;

            }

            // The add order differs from the creation order above: cable mode is added before DVD
            // mode. This order is the order handlers see in Buttons.
            buttons.Add(tvMode);
            buttons.Add(cableMode);
            buttons.Add(dvdMode);
            buttons.Add(fav1);
            buttons.Add(fav2);
            buttons.Add(fav3);
            buttons.Add(fav4);
            buttons.Add(fav5);
            buttons.Add(guide);
            buttons.Add(volumeDown);
            buttons.Add(tvVideo);
            // The buttons list is attached only after the switch, so each branch's assignments are
            // already in place when a caller receives the map.
            buttonMap.Buttons = buttons;

            return buttonMap;
        }

        #region IUserButtonMappingManagerClient Members

        /// <remarks/>
        public event System.EventHandler<GetActivityUserModeMappingByAccountIdCompletedEventArgs> GetActivityUserModeMappingByAccountIdCompleted;

        /// <remarks/>
        public void GetActivityUserModeMappingByAccountIdAsync(AccountId accountId, object userState)
        {
            ObservableCollection<UserActivityModeMappingInfo> saved;
            // The store is keyed by the account id's value converted to long. An account with
            // nothing saved gets an empty list, not a missing result.
            if (!MockDataModel.UserActivityModeMappings.TryGetValue(Convert.ToInt64(accountId.Value), out saved))
            {
                saved = new ObservableCollection<UserActivityModeMappingInfo>();
            }
            if (GetActivityUserModeMappingByAccountIdCompleted != null)
            {
                // A handler gets a new collection holding the stored items. Adding to or removing
                // from it does not change what the model keeps, though the items themselves are
                // shared.
                GetActivityUserModeMappingByAccountIdCompleted(this, new GetActivityUserModeMappingByAccountIdCompletedEventArgs(new object[] { new ObservableCollection<UserActivityModeMappingInfo>(saved) }, null, false, userState));
            }
        }

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveUserActivityModeMappingsCompleted;

        /// <remarks/>
        public void SaveUserActivityModeMappingsAsync(AccountId accountId, ObservableCollection<UserActivityModeMappingInfo> modeMapInfos, object userState)
        {
            // Replaces the account's whole list. A null modeMapInfos stores an empty list, and the
            // stored collection is a separate copy of the argument.
            MockDataModel.UserActivityModeMappings[Convert.ToInt64(accountId.Value)] = new ObservableCollection<UserActivityModeMappingInfo>(modeMapInfos ?? new ObservableCollection<UserActivityModeMappingInfo>());
            // The model's ConfigurationChanged flag is set on every save, whether or not the
            // contents differ from before.
            MockDataModel.ConfigurationChanged = true;
            if (SaveUserActivityModeMappingsCompleted != null)
            {
                SaveUserActivityModeMappingsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(null, false, userState));
            }
        }

        /// <remarks/>
        public event System.EventHandler<GetRootButtonMapForSurfaceCompletedEventArgs> GetRootButtonMapForSurfaceCompleted;

        /// <remarks/>
        public void GetRootButtonMapForSurfaceAsync(AccountId accountId, long remoteSkinId, SurfaceId surfaceId, object userState)
        {
            // RootButtonMapOf is consulted only when a handler is attached.
            if (GetRootButtonMapForSurfaceCompleted != null)
            {
                // The root map is chosen by surface id alone through the model.
                GetRootButtonMapForSurfaceCompleted(this, new GetRootButtonMapForSurfaceCompletedEventArgs(new object[] { MockDataModel.RootButtonMapOf(surfaceId) }, null, false, userState));
            }
        }

        /// <remarks/>
        public event System.EventHandler<GetNamedActivityTypesCompletedEventArgs> GetNamedActivityTypesCompleted;

        /// <remarks/>
        public void GetNamedActivityTypesAsync(long remoteSkinId, object userState)
        { }

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteTaughtCommandButtonMapsCompleted;

        /// <remarks/>
        public void DeleteTaughtCommandButtonMapsAsync(ObservableCollection<AbstractId> deviceIds, ObservableCollection<AbstractId> activityIds, ObservableCollection<string> taughtCommandNames, object userState)
        {
            // The model removes taught command buttons from the maps for the given devices and
            // activities before completion is raised.
            MockDataModel.DeleteTaughtCommandButtons(deviceIds, activityIds, taughtCommandNames);
            if (DeleteTaughtCommandButtonMapsCompleted != null)
            {
                DeleteTaughtCommandButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(null, false, userState));
            }
        }

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteTaughtDeviceModeCommandButtonMapsCompleted;

        /// <remarks/>
        public void DeleteTaughtDeviceModeCommandButtonMapsAsync(ObservableCollection<DeviceId> deviceIds, ObservableCollection<long> taughtCommandIds, object userState)
        {
            // Device mode maps are not kept by the mock, so there is nothing to take off.
            if (DeleteTaughtDeviceModeCommandButtonMapsCompleted != null)
            {
                // Completion still comes back error-free, so callers see the same success as a
                // real removal.
                DeleteTaughtDeviceModeCommandButtonMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(null, false, userState));
            }
        }

        /// <remarks/>
        public event System.EventHandler<OnActivityChangedCompletedEventArgs> OnActivityChangedCompleted;

        /// <remarks/>
        public void OnActivityChangedAsync(ActivityChangeRequest request, object userState)
        {
        }

        /// <remarks/>
        public event System.EventHandler<RegenerateButtonMapsCompletedEventArgs> RegenerateButtonMapsCompleted;

        /// <remarks/>
        public void RegenerateButtonMapsAsync(RegenerateButtonMapsRequest request, object userState)
        {
            // The request names no maps, so the held maps stay as they are.
            if (RegenerateButtonMapsCompleted != null)
            {
                // The response is a new, empty RegenerateButtonMapsResponse on every call.
                RegenerateButtonMapsCompleted(this, new RegenerateButtonMapsCompletedEventArgs(new object[] { new RegenerateButtonMapsResponse() }, null, false, userState));
            }
        }

        /// <remarks/>
        public void RegenerateButtonMapsAsync(RegenerateButtonMapsRequest request)
        {
            // default(object) is null, so this matches the other single-state overloads.
            this.RegenerateButtonMapsAsync(request, default(object));
        }
        #endregion

        #region IUserButtonMappingManagerClient Members

        /// <remarks/>
        public void GetUserModeMappingsAsync(long accountId, object userState)
        {
            // Takes the account id as a plain long. The key matches what SaveUserModeMappingsAsync
            // stores under Convert.ToInt64 of the AccountId value.
            ObservableCollection<UserModeMappingInfo> saved;
            if (!MockDataModel.UserModeMappings.TryGetValue(accountId, out saved))
            {
                saved = new ObservableCollection<UserModeMappingInfo>();
            }
            if (GetUserModeMappingsCompleted != null)
            {
                // As with activity mode mappings, the handler gets a fresh collection, so edits to
                // it do not reach the stored list.
                GetUserModeMappingsCompleted(this, new GetUserModeMappingsCompletedEventArgs(new object[] { new ObservableCollection<UserModeMappingInfo>(saved) }, null, false, userState));
            }
        }

        /// <remarks/>
        public void SaveUserModeMappingsAsync(AccountId accountId, ObservableCollection<UserModeMappingInfo> modeMapInfos, object userState)
        {
            // A null modeMapInfos saves an empty list. The copy keeps later changes to the
            // caller's collection out of the store.
            var saved = new ObservableCollection<UserModeMappingInfo>(modeMapInfos ?? new ObservableCollection<UserModeMappingInfo>());
            // Overwrites any earlier list for the account.
            MockDataModel.UserModeMappings[Convert.ToInt64(accountId.Value)] = saved;
            MockDataModel.ConfigurationChanged = true;
            if (SaveUserModeMappingsCompleted != null)
            {
                // Another copy is handed to the handler, so neither the caller's list nor the
                // handler's list is the instance held in the model.
                SaveUserModeMappingsCompleted(this, new SaveUserModeMappingsCompletedEventArgs(new object[] { new ObservableCollection<UserModeMappingInfo>(saved) }, null, false, userState));
            }
        }

        /// <remarks/>
        public void ResetUserModeMappingsAsync(long accountId, object userState)
        {
        }

        #endregion

        #region IUserButtonMappingManagerClient Members

        /// <remarks/>
        public event System.EventHandler<GetDeviceModeButtonMapsCompletedEventArgs> GetDeviceModeButtonMapsCompleted = delegate { };

        #endregion
    }
}
