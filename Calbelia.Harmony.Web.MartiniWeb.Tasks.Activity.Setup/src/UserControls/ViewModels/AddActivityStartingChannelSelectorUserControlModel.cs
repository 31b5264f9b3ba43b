/*
 * Drives the guided-flow step where the user picks a starting channel (a DeviceStation) for an
 * activity's speaker device. StateListChanged reads the navigation state and does one of two
 * things: it resumes a refresh after a remote-connection or speaker-login detour, or it loads the
 * ActivityStore from task state and starts PopulateChannels. That path is a chain of asynchronous
 * callbacks: GetDeviceProfile, then GetUserProfile, then PopulateAvailableChannels.
 * PopulateAvailableChannels keeps only the dial positions whose station ids are in the user's
 * saved favourites and publishes them on the UI dispatcher. A refresh instead asks the hub for
 * channels through HBusCommunicator, then walks _speakers one at a time through save device
 * profile, get user profile and save user profile, with _speakerCounter and
 * SpeakerContentProfileKeys as shared cursor state. Next writes SelectedChannel back into the
 * store and raises OperationComplete.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Data;
using Newtonsoft.Json.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Models.Activity;
using System.Windows.Browser;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator;
using Calbelia.Harmony.Web.Library.Models.HBus;
using Calbelia.Harmony.Web.Library.Models.HBus.Dtos;
using Calbelia.Harmony.Web.Library.Models.RemoteUpdate;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class AddActivityStartingChannelSelectorUserControlModel : ViewModel, IGuidableViewModel, INotifyPropertyChanged, IGuidableOperation
    {
        #region Private members
        private WebClient faqClient;

        protected string m_NextButtonTipFormatTemplate = "NextButtonConditionTextForMissing{0}";

        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }

        private ActivityStore activityStore;

        /// <summary>
        /// Channel services from the hub's last successful reply. UpdateSpeakerFavorites hands this
        /// same dictionary to every speaker in the walk as that speaker's device-profile services.
        /// </summary>
        public Dictionary<string, DeviceService> ChannelList { get; set; }

        /// <summary>
        /// These keys name a service in a device profile's services dictionary, and they also name
        /// the favourites entry inside a user-profile preference. GetCurrentFavouriteChannel picks
        /// between SONOSAPPS and HEOSAPPS, and the refresh path also recognises ROKUAPPS.
        /// </summary>
        private const string SONOSAPPS = "SonosFavorites";
        private const string ROKUAPPS = "RokuApps";
        private const string HEOSAPPS = "HeosFavorites";

        private Calbelia.Harmony.Web.Data.Web.Activity currentActivity;
        /// <summary>
        /// The device whose channels are shown. It is the last non-hub device in
        /// GlobalState.Devices that has the current capability, possibly replaced by the speaker
        /// that a saved activity's control role points at. The scan only assigns, so when no device
        /// matches, the value from an earlier pass stays.
        /// </summary>
        private Device mainDevice;

        /// <summary>
        /// Set from interaction state in StateListChanged, and true when returning from the
        /// connect-remote or hub-reset view that InitializeRemoteConnection navigated to.
        /// </summary>
        private bool isNavigatedFromConnectRemoteAndHub;
        private bool fromLoginToSpeakerView;
        /// <summary>
        /// Copied from activityStore.IsSavedActivity. PopulateAvailableChannels clears it once it
        /// has restored a saved channel.
        /// </summary>
        private bool isNavigatedFromChangeActivity;
        /// <summary>
        /// Rebuilt on each PopulateAvailableChannels call. It holds the station list that the user
        /// profile stores for the current favourites key.
        /// </summary>
        UserService userService = new UserService();
        /// <summary>
        /// Read from the store on each full load. It selects which devices count as speakers and,
        /// through GetCurrentFavouriteChannel, which service key the channels come from.
        /// </summary>
        DeviceCapabilityType currentSelectedDeviceCapability = new DeviceCapabilityType();
        private DispatcherTimer HubFirmwareUpgradeTimer;
        /// <summary>
        /// A one-based cursor into _speakers. UpdateSpeakerFavorites increments it before indexing,
        /// so every callback in the walk finds the speaker being processed at
        /// _speakers[_speakerCounter - 1].
        /// </summary>
        int _speakerCounter;


        /// <summary>
        /// Records per capability whether the speaker login has finished. Only a HEOS entry is ever
        /// added, starting false. A SPEAKER_LOGIN_FAILED reply redirects to the login view only
        /// while the entry exists and is still false.
        /// </summary>
        Dictionary<DeviceCapabilityType, bool> SpeakerAuthCompleted = new Dictionary<DeviceCapabilityType, bool>();
        /// <summary>
        /// Snapshot of every device with the current capability, taken when the hub returns
        /// channels. The refresh walk saves favourites for these devices in order.
        /// </summary>
        List<Device> _speakers = new List<Device>();
        /// <summary>
        /// Content profile keys already written during the current refresh. When the walk reaches a
        /// speaker whose key is already in the list, it stops, so speakers that share one content
        /// profile are written once.
        /// </summary>
        List<long> SpeakerContentProfileKeys = new List<long>();
        #endregion

        #region Public members

        [Inject]
        public IWebContentManager WebContentManager { get; set; }
        [Inject]
        public IWebContentManager ContentManager { get; set; }

        /// <summary>
        /// The hub connection. InitializeRemoteConnection checks ActiveUnit, GetDeviceInfo and
        /// CanExecuteDeferredAction check Operating, and HBusCommunicator is built on top of it.
        /// </summary>
        [Inject]
        public IRemoteCommunicator RemoteCommunicator { get; set; }

        #endregion

        /// <summary>
        /// Resolves ManufacturerCache from TaskServiceLocator at construction, which runs before
        /// any property injection can set the injected property.
        /// </summary>
        public AddActivityStartingChannelSelectorUserControlModel()
        {
            ManufacturerCache = TaskServiceLocator.Get<WebManufacturerCache>();

        }

        protected override void Activated()
        {
            base.Activated();
        }

        protected override void Deactivated()
        {
            base.Deactivated();
        }

        /// <summary>
        /// Runs whenever the step's state list changes. The checks run in a fixed order. A return
        /// from the connect-remote detour, or from the speaker-login view, returns early before the
        /// activity store is read, so the page is resumed rather than reset.
        /// </summary>
        protected override void StateListChanged()
        {
            
            // This class sets this flag itself before navigating to hubResetView or
            // connectRemoteAndHubInfoView, so a true value here means the user came back from one
            // of those views.
            this.isNavigatedFromConnectRemoteAndHub = GetStateValue<bool>(StateType.InteractionState, "isNavigateToConnectRemoteAndHub");

            var isCancelled = GetStateValue<bool>(StateType.InteractionState, "isCancelled"); 
            if(this.isNavigatedFromConnectRemoteAndHub)
            {
                // On cancel no new request is sent. The refresh button comes back, and Next is
                // enabled only when a channel is selected and at least one channel is listed.
                if(isCancelled)
                {
                    IsRefreshButtonEnabled = true;
                    NextButtonState = ((SelectedChannel != null) && AvailableChannels != null && AvailableChannels.Count >= 1) ? GuidedFlowCommandState.Enabled : GuidedFlowCommandState.Disabled;
                }
                else
                {
                    // The user connected a remote, so retry the connection. When it succeeds, that
                    // leads to the hub channel fetch.
                    InitializeRemoteConnection();
                }
                return;
            }


            this.fromLoginToSpeakerView = GetStateValue<bool>(StateType.InteractionState, "NavigatedToSpeakerLoginView");
            // This branch is the return from the loginToSpeaker view opened in the
            // SPEAKER_LOGIN_FAILED branch of the hub callback, which passed
            // SpeakerDeviceCapability in the navigation state.
            if(this.fromLoginToSpeakerView)
            {
                bool isPairSuccessful = GetStateValue<bool>(StateType.InteractionState, "IsPairSuccessful");
                DeviceCapabilityType spkrDeviceCapability = GetStateValue<DeviceCapabilityType>(StateType.InteractionState, "SpeakerDeviceCapability");
                bool isSkip = GetStateValue<bool>(StateType.InteractionState, "IsSkip");

                // Marking HEOS login as done means a second SPEAKER_LOGIN_FAILED reply will not
                // send the user back to the login view; the check that uses this is in the hub
                // callback.
                if(spkrDeviceCapability == DeviceCapabilityType.HEOS && (isPairSuccessful || isSkip))
                {
                    SpeakerAuthCompleted[DeviceCapabilityType.HEOS] = true;
                    
                }
                // If the user neither paired nor skipped, nothing is retried and the page stays as
                // it was.
                if(isPairSuccessful || isSkip)
                {
                    InitializeRemoteConnection();
                }                
                return;
            }

            // A full load starts here: the activity, capability and any previously chosen starting
            // channel all come from the shared task-state store.
            this.activityStore = this.State.Task.GetState<ActivityStore>("temp/activityStore");
            currentSelectedDeviceCapability = activityStore.GetCurrentSpeakerDeviceCapability();
            currentActivity = activityStore.GetActivity();

            // The selection set here is cleared again below. The saved channel is re-selected
            // later by PopulateAvailableChannels, which reads
            // activityStore.SelectedStartingChannelInActivity directly.
            if(activityStore.SelectedStartingChannelInActivity == null)
            {
                this.SelectedChannel = null;
            }
            else 
            {
                this.SelectedChannel = activityStore.SelectedStartingChannelInActivity;
            }

            this.isNavigatedFromChangeActivity = activityStore.IsSavedActivity;

            // PopulateChannels only starts the asynchronous profile requests, so the channel list
            // and any restored selection arrive after this method returns.
            PopulateChannels();

            // The instruction resource is a format string whose single placeholder receives the
            // activity's name.
            InstructionText = string.Format(Resources.Tasks_Activity_Setup_AddActivityStartingChannelSelectorUserControl.InstructionText, currentActivity.Name);

            // Clearing the selection keeps Next disabled until the callback chain restores a
            // channel. When SelectedChannel is already null, the setter's comparison means no
            // change is raised.
            SelectedChannel = null;
            // The note appears only while creating a new activity that is not a custom one.
            ShowNoteText = !activityStore.IsSavedActivity && currentActivity.IsNonCustomActivity;

            NextButtonState = (SelectedChannel != null) ? GuidedFlowCommandState.Enabled : GuidedFlowCommandState.Disabled;
            NextButtonConditionText = this.ResolveNextButtonConditionText();
            // The HEOS entry is added once with false. An existing entry is left alone, so a login
            // finished earlier is still recorded when the step reloads.
            if(currentSelectedDeviceCapability == DeviceCapabilityType.HEOS && !SpeakerAuthCompleted.ContainsKey(currentSelectedDeviceCapability))
            {
                SpeakerAuthCompleted.Add(currentSelectedDeviceCapability, false);
            }
        }

        /// <summary>
        /// Picks the device, then asks the web content service for its device profile;
        /// OnGetDeviceProfileCompleted continues the chain. It reloads the store itself because it
        /// is also called as a fallback from the refresh path.
        /// </summary>
        private void PopulateChannels()
        {
            activityStore = State.Task.GetState<ActivityStore>("temp/activityStore");
            // Hub-transport devices are excluded. When several devices match, the last one in
            // GlobalState.Devices wins.
            foreach (Device d in GlobalState.Devices)
            {
                if(d.DeviceCapabilitiesWithPriority.Any(x => x.DeviceCapability == currentSelectedDeviceCapability)
                    && d.Transport != DeviceTransportType.Hub)
                {
                    this.mainDevice = d;
                }
            }
            // The list is emptied before any request, so stale channels never show while new ones
            // load.
            this.m_AvailableChannels.Clear();
            // With no matching device the list stays empty, no request is made, and the busy
            // indicator and refresh button are not changed.
            if(this.mainDevice == null)
            {
                this.m_AvailableChannels.Clear();
                return;
            }

            // Because && binds tighter than ||, this branch runs for a saved MusicControl activity
            // or for any MusicPowerControl activity.
            if(activityStore.IsSavedActivity && activityStore.ActivityType == ActivityType.MusicControl || activityStore.ActivityType == ActivityType.MusicPowerControl)
            {
                AbstractActivityRole controlSpeakerRole =  currentActivity.Roles.Where(x => x is ControlsSpeakerActivityRole || x is ControlsSonosActivityRole ).FirstOrDefault();
                // The device is swapped only when the store's speaker list for this capability
                // contains the role's device. Example: the role's DeviceId is 42 and an entry's
                // DeviceObj.DeviceId is 42, so mainDevice becomes that entry's DeviceObj.
                if(controlSpeakerRole != null && activityStore.SelectedAllSpeakersInActivity !=null &&
                    activityStore.SelectedAllSpeakersInActivity.ContainsKey(currentSelectedDeviceCapability) && activityStore.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability] != null
                    && activityStore.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability].Any(x => x.DeviceObj.DeviceId == (long)controlSpeakerRole.DeviceId.Value))
                {
                    mainDevice = activityStore.SelectedAllSpeakersInActivity[currentSelectedDeviceCapability].Where(x => x.DeviceObj.DeviceId == (long)controlSpeakerRole.DeviceId.Value).FirstOrDefault().DeviceObj;
                }
            }

            // The profile URI's original string is URL-encoded before it is passed to
            // GetDeviceProfile. mainDevice is passed as user state, but the callback reads the
            // mainDevice field instead.
            var encodedDeviceProfileUri = HttpUtility.UrlEncode(mainDevice.DeviceProfileUri.OriginalString);
            // Busy is shown for each request and hidden at the start of its callback; each step in
            // the chain follows this pairing.
            UIStateHelper.ShowBusy();
            this.WebContentManager.GetDeviceProfile(encodedDeviceProfileUri, this.OnGetDeviceProfileCompleted, mainDevice);
        }

        /// <summary>
        /// Maps the capability to the service key used in profiles. HEOS gives HEOSAPPS and every
        /// other capability gives SONOSAPPS, so ROKUAPPS is never returned here.
        /// </summary>
        private string GetCurrentFavouriteChannel()
        {
            var favouriteChannel = string.Empty;
            if(currentSelectedDeviceCapability == DeviceCapabilityType.HEOS)
            {
                favouriteChannel = HEOSAPPS;
            }
            else
            {
                favouriteChannel = SONOSAPPS;
            }
            return favouriteChannel;
        }

        /// <summary>
        /// On OK it requests the household user profile and passes the device profile through as
        /// user state so the next callback can read its services. On any other status the chain
        /// stops after hiding busy, and the refresh button is not touched.
        /// </summary>
        private void OnGetDeviceProfileCompleted(DeviceProfile existingDeviceProfile, HttpStatusCode httpStatusCode, HarmonyWebUserState e)
        {
            ClientSideLogger.Log(TargetOperation.RetrieveDeviceProfile, UserEventType.UserRequestStart,
                                                TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelector: - OnGetDeviceProfileCompleted" });
            UIStateHelper.HideBusy();
            if (httpStatusCode == HttpStatusCode.OK && mainDevice != null)
            {
                if (mainDevice != null)
                {
                    // The household user-profile URI comes from the RemoteContext stored in global
                    // state under the account path, and it is URL-encoded like the device URI.
                    var encodedUserProfileUri = HttpUtility.UrlEncode(GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext").HouseholdUserProfileUri.OriginalString);
                    ClientSideLogger.Log(TargetOperation.RetrieveUserProfile, UserEventType.UserRequestStart,
                        TargetType.Device, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelUserControlModel: - GetUserProfile" });
                        UIStateHelper.ShowBusy();
                        this.WebContentManager.GetUserProfile(encodedUserProfileUri, OnGetUserProfileCompleted, existingDeviceProfile);
                    
                }
            }
        }

        /// <summary>
        /// The device profile comes back through e.UserState. If it, the user profile or its
        /// preferences are missing, the list is left as it is and only the refresh button is
        /// re-enabled, on the UI dispatcher.
        /// </summary>
        private void OnGetUserProfileCompleted(UserProfile existingUserProfile, HttpStatusCode httpStatusCode, HarmonyWebUserState e)
        {
            ClientSideLogger.Log(TargetOperation.RetrieveUserProfile, UserEventType.UserRequestStart,
                            TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - OnGetUserProfileCompleted" });
            UIStateHelper.HideBusy();
            var existingDeviceProfile = e.UserState as DeviceProfile;
            if (existingDeviceProfile != null && existingUserProfile != null && existingUserProfile.preferences != null)
            {
                PopulateAvailableChannels(existingDeviceProfile.services, existingUserProfile);
            }
            else
            {
                SmartDispatcher.BeginInvoke(() => { this.IsRefreshButtonEnabled = true; });
            }
        }

        /// <summary>
        /// Builds the visible list as the intersection of the device's dial positions and the
        /// user's favourites. Example: the dial positions hold stations a, b and c, and the saved
        /// station ids are b and c, so b and c are listed, sorted by name.
        /// </summary>
        private void PopulateAvailableChannels(Dictionary<string, DeviceService> services, UserProfile existingUserProfile)
        {
            userService = new UserService();
            userService.stations = new List<UserStation>();
            ObservableCollection<DeviceStation> _tempChannels = new ObservableCollection<DeviceStation>();
            // Takes the dial positions of the first service whose key matches the current
            // favourites key. The result is null when services has no such key.
            var availableChannels = (from service in services where service.Key == GetCurrentFavouriteChannel() select service.Value.dialPositions).FirstOrDefault();
            // User preferences are keyed first by the device's content profile key as a string,
            // then by service key, and hold a station list.
            if (existingUserProfile.preferences.ContainsKey(mainDevice.ContentProfileKey.ToString()))
            {
                if (existingUserProfile.preferences[mainDevice.ContentProfileKey.ToString()].ContainsKey(GetCurrentFavouriteChannel()))
                {
                    this.userService.stations = existingUserProfile.preferences[mainDevice.ContentProfileKey.ToString()][GetCurrentFavouriteChannel()].stations;
                    // The saved station ids are matched against DeviceStation.station in the loop
                    // below.
                    List<string> channelIds = this.userService.stations.Select(q => q.id).ToList<string>();
                    foreach (var customFavorite in availableChannels)
                    {
                        if (channelIds.Contains(customFavorite.station))
                        {
                            _tempChannels.Add(customFavorite);
                        }
                    }
                    
                    // Replacing AvailableChannels on the dispatcher keeps bound controls on the UI
                    // thread, and it raises one AvailableChannels change instead of one per item.
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        this.AvailableChannels = _tempChannels.OrderBy(q => q.name).ToObservableCollection();
                        // A saved channel is restored only when one exists with a non-blank
                        // station and the new list is not empty.
                        if (activityStore.SelectedStartingChannelInActivity != null && this.AvailableChannels != null && this.AvailableChannels.Count > 0 && !string.IsNullOrWhiteSpace(activityStore.SelectedStartingChannelInActivity.station))
                        {
                            // The lookup compares station strings rather than object references,
                            // because the list holds DeviceStation objects freshly built from the
                            // profile.
                            DeviceStation preSelectedChannel = this.AvailableChannels.Where(q => q.station == activityStore.SelectedStartingChannelInActivity.station).FirstOrDefault();
                            if(preSelectedChannel != null)
                            {
                                // Exactly one item ends up with isSelected true. The
                                // SelectedChannel setter only sets the flag on the new item, so
                                // this loop clears the others.
                                preSelectedChannel.isSelected = true;
                                this.SelectedChannel = preSelectedChannel;
                                foreach(var channel in this.AvailableChannels)
                                {
                                    if(channel !=preSelectedChannel)
                                    {
                                        channel.isSelected = false;
                                    }
                                }
                            }
                            else
                            {
                                this.SelectedChannel = null;
                            }
                            // The change-activity flag is cleared once the saved channel has been
                            // handled, whether or not it was found.
                            isNavigatedFromChangeActivity = false;
                        }
                        else if(this.AvailableChannels != null && this.AvailableChannels.Count > 0)
                        {
                            this.SelectedChannel = null;
                            foreach(var channel in this.AvailableChannels)
                            {
                                channel.isSelected = false;
                            }
                        }
                        this.IsRefreshButtonEnabled = true;
                    });
                }
                else
                {
                    // When the profile has no entry for this service or this device, the current
                    // list is kept and only the selection is dropped.
                    if (this.AvailableChannels != null && this.AvailableChannels.Count > 0)
                    {
                        this.SelectedChannel = null;
                    }
                }
            }
            else
            {
                if (this.AvailableChannels != null && this.AvailableChannels.Count > 0)
                {
                    this.SelectedChannel = null;
                }
            }
            // This final dispatch re-enables refresh on every path through the method, including
            // those that queued no list update.
            SmartDispatcher.BeginInvoke(() =>
            {
                this.IsRefreshButtonEnabled = true;
            });
        }

        /// <summary>
        /// Checks the hub link before any channel request. Without a communicator or active unit,
        /// the user is sent to a connect view with isNavigateToConnectRemoteAndHub set, so
        /// StateListChanged resumes on return. Otherwise the request starts.
        /// </summary>
        private void InitializeRemoteConnection()
        {
            if (RemoteCommunicator == null || this.RemoteCommunicator.ActiveUnit == null || IsWrongRemotePlugged())
            {
                // Products with the NestMsgFeature capability go to hubResetView directly and
                // record the route in global state. Other products get the connect-remote info
                // view.
                bool nestSupported = GlobalState.Product.HasCapability(SupportedCapability.NestMsgFeature);
                
                if(nestSupported)
                {
                    GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
                    var navigationState = StateFactory.GetStateInstance(StateType.InteractionState, null);
                    navigationState.SetState<bool>("isNavigateToConnectRemoteAndHub", true);
                    this.Navigate("hubResetView", navigationState);
                }
                else
                {
                    UIStateHelper.ShowBusy();
                    this.NavigateToConnectRemoteAndHubInfoView();
                }
            }
            else
            {
                UIStateHelper.ShowBusy();
                this.GetDeviceInfo();
            }
        }

        /// <summary>
        /// Navigation runs on the dispatcher. Any operation still running on the communicator is
        /// cancelled first, and the busy indicator shown by the caller is hidden before leaving the
        /// step.
        /// </summary>
        private void NavigateToConnectRemoteAndHubInfoView()
        {
            SmartDispatcher.BeginInvoke(() =>
            {
                ClientSideLogger.Log(TargetOperation.NavigateInGuidedFlow, UserEventType.UserRequestStart,
                                                    TargetType.None, SubType.ResponseDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: NavigateToConnectRemoteAndHubInfoView()" });

             
                RemoteCommunicator.CancelCurrentOperation();
                                                
                UIStateHelper.HideBusy();

                var navigationState = StateFactory.GetStateInstance(StateType.InteractionState, null);
                navigationState.SetState<bool>("isNavigateToConnectRemoteAndHub", true);
                this.Navigate("connectRemoteAndHubInfoView", navigationState);
            });
        }

        /// <summary>
        /// Requests hub channels for mainDevice. If the unit is present and idle, the request runs
        /// now. Otherwise DeferredExecutionManager holds it until CanExecuteDeferredAction is true,
        /// with maxRetryAttempts set to 2.
        /// </summary>
        private void GetDeviceInfo()
        {
            // Without a device there is nothing to ask the hub about, so busy is cleared and
            // refresh re-enabled.
            if (mainDevice == null)
            {
                UIStateHelper.HideBusy();
                this.IsRefreshButtonEnabled = true;
                return;
            }

            if (RemoteCommunicator.ActiveUnit != null && !RemoteCommunicator.Operating)
            {
                try
                {
                    ClientSideLogger.Log(TargetOperation.GetHubSysInfo, UserEventType.UserRequestStart,
                                        TargetType.Hub, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: InitiateGetChannelsFromDevice" });

                    InitiateGetChannelsFromDevice();
                }
                catch (Exception ex)
                {
                    ClientSideLogger.Log(TargetOperation.GetHubSysInfo, UserEventType.UserRequestStart,
                                        TargetType.Hub, SubType.ResponseDetails,
                                        new NameValuePair { Name = "Comment", Value = "AddActivityStartingChannelSelectorUserControlModel:GetHubSysInfo threw an exception" },
                                        new NameValuePair { Name = "Exception", Value = ex.Message },
                                        new NameValuePair { Name = "InnerException", Value = (ex.InnerException != null ? ex.InnerException.Message : string.Empty) },
                                        new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.GetHubSysInfo, UserEventType.UserRequestStart,
                                    TargetType.Hub, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: GetHubSysInfo deferred execution" });
                DeferredExecutionManager.Execute(() =>
                {
                    try
                    {
                        ClientSideLogger.Log(TargetOperation.GetHubSysInfo, UserEventType.UserRequestStart,
                                            TargetType.Hub, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: GetHubSysInfo" });
                        InitiateGetChannelsFromDevice();                      
                    }
                    catch (Exception ex)
                    {
                        ClientSideLogger.Log(TargetOperation.GetHubSysInfo, UserEventType.UserRequestStart,
                                            TargetType.Hub, SubType.ResponseDetails,
                                            new NameValuePair { Name = "Comment", Value = "AddActivityStartingChannelSelectorUserControlModel:GetHubSysInfo threw an exception" },
                                            new NameValuePair { Name = "Exception", Value = ex.Message },
                                            new NameValuePair { Name = "InnerException", Value = (ex.InnerException != null ? ex.InnerException.Message : string.Empty) },
                                            new NameValuePair { Name = "StackTrace", Value = ex.StackTrace });
                        UIStateHelper.HideBusy();
                        this.IsRefreshButtonEnabled = true;
                    }
                },
                    () => CanExecuteDeferredAction(),
                    maxRetryAttempts: 2);
            }
        }

        /// <summary>
        /// Every condition must hold. An active unit that is idle and has no live subscribers lets
        /// the hub take a new request, and IsViewOpen stops a deferred request from firing after
        /// the user has left the step.
        /// </summary>
        private bool CanExecuteDeferredAction()
        {
            return RemoteCommunicator.ActiveUnit != null && !IsWrongRemotePlugged() && !RemoteCommunicator.Operating && !RemoteCommunicator.HasLiveSubscribers() && IsViewOpen;
        }

        /// <summary>
        /// Always returns false, so the wrong-remote checks in InitializeRemoteConnection and
        /// CanExecuteDeferredAction depend only on their other conditions.
        /// </summary>
        private bool IsWrongRemotePlugged()
        {
            return false;
        }

        /// <summary>
        /// Sends the channel request for the device's auto-detected id, which is logged flagged as
        /// PII.
        /// </summary>
        private void InitiateGetChannelsFromDevice()
        {
            ClientSideLogger.Log(TargetOperation.InitiateGetChannelsFromDevice, UserEventType.UserRequestStart,
                        TargetType.Device, SubType.RequestDetails,
            new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - InitiateGetChannelsFromDevice" },
            new NameValuePair { Name = "log", Value = "AutoDetectedDevice.Id : " + mainDevice.AutoDetectedDevice.Id, IsPiiData = true });

            var nestSupported = GlobalState.Product.HasCapability(SupportedCapability.NestMsgFeature);
            // On products with the NestMsgFeature capability, RF hot mode is turned off for this
            // request. The completion handler sets it back to true on every reply.
            if (nestSupported)
            {
                this.HBusCommunicator.IsRFHotMode = false;
            }
            // The handler removes itself on completion, so each request gets exactly one callback
            // and repeated refreshes do not stack handlers.
            this.HBusCommunicator.OnGetRokuChannelsCompleted += this.HBusCommunicator_OnGetSonosChannelsCompleted;
            UIStateHelper.ShowBusy();
            this.HBusCommunicator.GetRokuChannels(mainDevice.AutoDetectedDevice.Id);
        }

        /// <summary>
        /// Handles the hub's channel reply. Code 200 with data starts the per-speaker favourites
        /// walk. SPEAKER_LOGIN_FAILED may redirect to the login view. Any other code re-enables
        /// refresh.
        /// </summary>
        private void HBusCommunicator_OnGetSonosChannelsCompleted(object sender, JsonPostResponseEventArgs<RokuFavoriteChannelResult> e)
        {
            ClientSideLogger.Log(TargetOperation.InitiateGetChannelsFromDevice, UserEventType.UserRequestStart,
                                TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - HBusCommunicator_OnGetRokuChannelsCompleted" });
            this.HBusCommunicator.OnGetRokuChannelsCompleted -= this.HBusCommunicator_OnGetSonosChannelsCompleted;
            this.HBusCommunicator.IsRFHotMode = true;
            UIStateHelper.HideBusy();

            if (e.ErrorCode == 200)
            {
                if (e.Data != null && mainDevice != null)
                {
                     // Unlike the device scan in PopulateChannels, this snapshot keeps
                     // hub-transport devices that have the capability.
                     _speakers = GlobalState.Devices.Where(x => x.DeviceCapabilitiesWithPriority.Any(
                          y => y.DeviceCapability == currentSelectedDeviceCapability)).ToList();                                       
                    // The cursor and the saved-key list are reset before the walk so a previous
                    // refresh leaves no state behind.
                    _speakerCounter = 0;
                    ChannelList = e.Data.ChannelList;
                    SpeakerContentProfileKeys = new List<long>();
                    UpdateSpeakerFavorites();
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.InitiateGetChannelsFromDevice, UserEventType.UserRequestStart,
                                TargetType.Device, SubType.WebCommandResponse,
                                new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - HBusCommunicator_OnGetRokuChannelsCompleted - No Speaker Channels Found" });
                }
            }
            else if (e.ErrorCode == HBusErrorCodes.SPEAKER_LOGIN_FAILED) //Speaker Device Login Required
            {
                ClientSideLogger.Log(TargetOperation.InitiateGetChannelsFromDevice, UserEventType.UserRequestStart,
                                TargetType.Device, SubType.WebCommandResponse,
                                new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - HBusCommunicator_OnGetRokuChannelsCompleted - Speaker Login Failed" });
                this.IsRefreshButtonEnabled = true;
                DeviceCapabilityType deviceCapability = activityStore.GetCurrentSpeakerDeviceCapability();
                if (activityStore.ProductSupportsCurrentActivityType() && SpeakerAuthCompleted.ContainsKey(deviceCapability) && !SpeakerAuthCompleted[deviceCapability])
                {
                    var device = mainDevice;
                    if (device != null)
                    {
                        var navigationState = StateFactory.GetStateInstance(StateType.InteractionState, null);
                        navigationState.SetState<string>("DefaultSpeakerName", "HEOS");
                        navigationState.SetState<string>("SpeakerUUID", device.AutoDetectedDevice.Id);
                        navigationState.SetState<bool>("IsFromChannelRefresh", true);
                        // StateListChanged reads SpeakerDeviceCapability, IsPairSuccessful and
                        // IsSkip from the state when the login view returns.
                        navigationState.SetState<DeviceCapabilityType>("SpeakerDeviceCapability", deviceCapability);
                        this.Navigate("loginToSpeaker", navigationState);
                        return;
                    }
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.InitiateGetChannelsFromDevice, UserEventType.UserRequestStart,
                                TargetType.Device, SubType.WebCommandResponse,
                                new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - HBusCommunicator_OnGetRokuChannelsCompleted - Error occurred" });
                this.IsRefreshButtonEnabled = true;
            }

            // On any failed refresh, Next is re-evaluated so that a selection still present in the
            // list keeps Next enabled. The login redirect returns before this point.
            if(e.ErrorCode != 200)
            {
                this.ResolveNextButtonConditionOnRefreshFail();
            }
        }

        /// <summary>
        /// Processes one speaker per call. The cursor is incremented before indexing. Example: with
        /// 3 speakers and the cursor at 0, index 0 is used and the cursor becomes 1. When the last
        /// save completes, OnSaveUserProfileCompleted calls back while 1 &lt; 3.
        /// </summary>
        private void UpdateSpeakerFavorites()
        {
            if (_speakerCounter < _speakers.Count)
            {
                _speakerCounter++;
                Device currentSpeaker = _speakers[_speakerCounter - 1];
                var encodedDeviceProfileUri = HttpUtility.UrlEncode(currentSpeaker.DeviceProfileUri.OriginalString);
                var selectedcontentProfileKey = currentSpeaker.ContentProfileKey;
                // Picks the speaker's first capability listed in SupportedCommonSpeakerFavorite.
                // If none is listed, FirstOrDefault yields the enum's default value, and the check
                // below decides whether that counts.
                DeviceCapabilityType cap = (from q in currentSpeaker.DeviceCapabilitiesWithPriority
                                            where ((GlobalState.SupportedCommonSpeakerFavorite).Contains(q.DeviceCapability))
                                            select q.DeviceCapability).FirstOrDefault();

                // When the capability is not supported, no request is made, so no callback
                // continues the walk from here.
                if ((GlobalState.SupportedCommonSpeakerFavorite.Contains(cap)))
                {
                    // The walk ends when a speaker's content profile key was already written.
                    // Example: two speakers share key 7; the first save adds 7, and the second
                    // speaker stops the walk here.
                    if (SpeakerContentProfileKeys.Contains(selectedcontentProfileKey))
                    {
                        UIStateHelper.HideBusy();
                        _speakerCounter = 0;
                        _speakers = new List<Device>();
                        ClientSideLogger.Log(TargetOperation.InitiateGetChannelsFromDevice, UserEventType.UserRequestStart,
                                TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - UpdateSpeakerFavorites speakers channel update completed" });

                        return;
                    }
                    // The hub's channel list rides along as user state and becomes the services of
                    // the speaker's device profile.
                    Dictionary<string, DeviceService> services = this.ChannelList;
                    ClientSideLogger.Log(TargetOperation.RetrieveDeviceProfile, UserEventType.UserRequestStart,
                                                        TargetType.Device, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - UpdateSpeakerFavorites" });
                    UIStateHelper.ShowBusy();
                    this.WebContentManager.GetDeviceProfile(encodedDeviceProfileUri, this.OnRefreshGetDeviceProfileCompleted, services);
                }
            }
            else
            {
                UIStateHelper.HideBusy();
                _speakerCounter = 0;
                _speakers = new List<Device>();
                ClientSideLogger.Log(TargetOperation.InitiateGetChannelsFromDevice, UserEventType.UserRequestStart,
                                TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - UpdateSpeakerFavorites speakers channel update completed" });
            }
        }

        /// <summary>
        /// Writes the hub channels into the current speaker's device profile. On OK the existing
        /// profile gets the new services. On NotFound or NoContent a new profile is built with the
        /// speaker's URI. Any other status re-enables refresh and ends the walk.
        /// </summary>
        private void OnRefreshGetDeviceProfileCompleted(DeviceProfile existingDeviceProfile, HttpStatusCode httpStatusCode, HarmonyWebUserState e)
        {
            ClientSideLogger.Log(TargetOperation.RetrieveDeviceProfile, UserEventType.UserRequestStart,
                                   TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - OnRefreshGetDeviceProfileCompleted" });

            string device_profile_uri = string.Empty;
            UIStateHelper.HideBusy();
            var currentSpeaker = _speakers[_speakerCounter - 1];
            if (currentSpeaker != null)
            {
                device_profile_uri = currentSpeaker.DeviceProfileUri.OriginalString;
                var services = e.UserState as Dictionary<string, DeviceService>;
                if (httpStatusCode.Equals(HttpStatusCode.OK))
                {
                    ClientSideLogger.Log(TargetOperation.SaveDeviceProfile, UserEventType.UserRequestStart,
                                          TargetType.Device, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - SaveDeviceProfile" },
                                                                        new NameValuePair { Name = " GetDeviceProfile response code :", Value = httpStatusCode.ToString() });
                    UIStateHelper.ShowBusy();
                    // The whole services dictionary is replaced, so services absent from the hub
                    // reply are dropped from the saved profile.
                    existingDeviceProfile.services = services;
                    this.WebContentManager.SaveDeviceProfile(existingDeviceProfile, this.OnSaveDeviceProfileCompleted);
                }
                else if (httpStatusCode.Equals(HttpStatusCode.NotFound) || httpStatusCode.Equals(HttpStatusCode.NoContent))
                {
                    ClientSideLogger.Log(TargetOperation.SaveDeviceProfile, UserEventType.UserRequestStart,
                            TargetType.Device, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - SaveDeviceProfile" },
                                                                new NameValuePair { Name = " GetDeviceProfile response code :", Value = httpStatusCode.ToString() });
                    DeviceProfile deviceProfileData = new DeviceProfile()
                    {
                        services = services,
                        device_profile_uri = device_profile_uri
                    };
                    UIStateHelper.ShowBusy();
                    this.WebContentManager.SaveDeviceProfile(deviceProfileData, this.OnSaveDeviceProfileCompleted);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.NavigateInGuidedFlow, UserEventType.UserRequestStart,
                                 TargetType.Device, SubType.ResponseDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - OnRefreshGetDeviceProfileCompleted - Error occurred" },
                                                                               new NameValuePair { Name = "log", Value = "GetDeviceProfile response code : " + httpStatusCode.ToString() });
                    this.IsRefreshButtonEnabled = true;
                }
            }
            else
            {
                // Reached only when the indexed speaker entry is null; the step navigates back
                // instead of saving.
                ClientSideLogger.Log(TargetOperation.InitiateGetChannelsFromDevice, UserEventType.UserRequestStart,
                                       TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - OnRefreshGetDeviceProfileCompleted - No Speaker found in the account,  so skipping SaveDeviceProfile call for the device" });
                this.Navigate("back");
            }
        }

        /// <summary>
        /// The save result and exception are not inspected: the household user profile is fetched
        /// either way, with the saved device profile object passed on as user state.
        /// </summary>
        private void OnSaveDeviceProfileCompleted(object deviceProfile, Exception ex)
        {
            ClientSideLogger.Log(TargetOperation.SaveDeviceProfile, UserEventType.UserRequestStart,
                                TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - OnSaveDeviceProfileCompleted" });
            UIStateHelper.HideBusy();
            var encodedUserProfileUri = HttpUtility.UrlEncode(GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext").HouseholdUserProfileUri.OriginalString);
            ClientSideLogger.Log(TargetOperation.RetrieveUserProfile, UserEventType.UserRequestStart,
                        TargetType.Device, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - GetUserProfile" });
            UIStateHelper.ShowBusy();
            this.WebContentManager.GetUserProfile(encodedUserProfileUri, OnGetUserProfileRefreshedCompleted, deviceProfile);
        }

        /// <summary>
        /// Builds a favourites entry from the saved device profile and merges it into the household
        /// user profile. Each service contributes at most its first 70 dial positions, all into one
        /// station list. Example: two services with 100 and 10 positions give 70 + 10 = 80
        /// stations.
        /// </summary>
        private void OnGetUserProfileRefreshedCompleted(UserProfile existingUserProfile, HttpStatusCode httpStatusCode, HarmonyWebUserState e)
        {
            ClientSideLogger.Log(TargetOperation.RetrieveUserProfile, UserEventType.UserRequestStart,
                            TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - OnGetUserProfileRefreshedCompleted" });
            UIStateHelper.HideBusy();				
            var existingDeviceProfile = e.UserState as DeviceProfile;
            // The device profile is read from user state without a null check, so this callback
            // expects OnSaveDeviceProfileCompleted to have passed a DeviceProfile.
            var availableChannels = from service in existingDeviceProfile.services select service.Value.dialPositions;

            UserService createUserStations = new UserService();
            createUserStations.stations = new List<UserStation>();
            foreach (IEnumerable<DeviceStation> availableChannel in availableChannels)
            {
                foreach (DeviceStation deviceStation in availableChannel.Take(70))
                {
                    createUserStations.stations.Add(new UserStation()
                    {
                        id = deviceStation.station
                    });
                }
            }
            Dictionary<string, UserService> favouriteChannel = new Dictionary<string, UserService>();
            Dictionary<string, Dictionary<string, UserService>> preferences = new Dictionary<string, Dictionary<string, UserService>>();

            // The favourites key follows a fixed precedence: ROKUAPPS, then SONOSAPPS, then
            // HEOSAPPS. If none is present, the entry is an empty dictionary.
            if (existingDeviceProfile.services.Keys.Contains(ROKUAPPS))
            {
                favouriteChannel.Add(ROKUAPPS, createUserStations);
            }
            else if (existingDeviceProfile.services.Keys.Contains(SONOSAPPS))
            {
                favouriteChannel.Add(SONOSAPPS, createUserStations);
            }
            else if (existingDeviceProfile.services.Keys.Contains(HEOSAPPS))
            {
                favouriteChannel.Add(HEOSAPPS, createUserStations);
            }

            // The speaker is keyed by its Id by default. With a supported common capability, the
            // key becomes its content profile key, and the ids of every device with that
            // capability get the same entry, so one save covers them all.
            Device currentSpeaker = _speakers[_speakerCounter - 1];
            if (currentSpeaker != null)
            {
                List<string> idArray = new List<string>();
                string idStr = currentSpeaker.Id.Value.ToString();
                var selectedcontentProfileKey = currentSpeaker.ContentProfileKey;
                DeviceCapabilityType cap = (from q in currentSpeaker.DeviceCapabilitiesWithPriority
                                            where ((GlobalState.SupportedCommonSpeakerFavorite).Contains(q.DeviceCapability))
                                            select q.DeviceCapability).FirstOrDefault();
                if (GlobalState.SupportedCommonSpeakerFavorite.Contains(cap))
                {
                    idStr = currentSpeaker.ContentProfileKey.ToString();
                    // Recording the key here is what lets UpdateSpeakerFavorites stop when it
                    // meets another speaker with the same content profile.
                    SpeakerContentProfileKeys.Add(selectedcontentProfileKey);
                    idArray.AddRange(GlobalState.Devices.Where(d => GlobalState.HasDeviceCapability(d, cap)).Select(d => d.Id.Value.ToString()));
                }
                // Each key in preferences refers to the same favouriteChannel dictionary object.
                preferences.Add(idStr, favouriteChannel);
                foreach (string id in idArray)
                {
                    if (!preferences.ContainsKey(id))
                    {
                        preferences.Add(id, favouriteChannel);
                    }
                }
                var remoteContext = GlobalState.GetValue<RemoteContext>("/martiniWeb/account/remoteContext");
                UserProfile userProfileData = new UserProfile()
                {
                    user_profile_uri = remoteContext.HouseholdUserProfileUri.OriginalString,
                    preferences = preferences
                };

                // On OK the new entries are merged into the fetched profile. Keys written here are
                // overwritten, and all other preferences are kept.
                if (httpStatusCode.Equals(HttpStatusCode.OK))
                {
                    ClientSideLogger.Log(TargetOperation.SaveUserProfile, UserEventType.UserRequestStart,
                                          TargetType.Device, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - SaveUserProfile" },
                                          new NameValuePair { Name = " GetUserProfile response code :", Value = httpStatusCode.ToString() });
                    if (existingUserProfile.preferences == null)
                    {
                        existingUserProfile.preferences = new Dictionary<string, Dictionary<string, UserService>>();
                    }
                    if (!existingUserProfile.preferences.ContainsKey(idStr))
                    {
                        existingUserProfile.preferences.Add(idStr, favouriteChannel);
                    }
                    else
                    {
                        existingUserProfile.preferences[idStr] = favouriteChannel;
                    }
                    foreach (string id in idArray)
                    {
                        if (!existingUserProfile.preferences.ContainsKey(id))
                        {
                            existingUserProfile.preferences.Add(id, favouriteChannel);
                        }
                        else
                        {
                            existingUserProfile.preferences[id] = favouriteChannel;
                        }
                    }
                    // The list is rebuilt from the merged profile in memory before the save
                    // completes, once the walk has reached its end or any content key has been
                    // recorded.
                    if (_speakerCounter >= _speakers.Count || SpeakerContentProfileKeys.Count > 0)
                    {
                        PopulateAvailableChannels(existingDeviceProfile.services, existingUserProfile);
                    }
                    UIStateHelper.ShowBusy();
                    this.WebContentManager.SaveUserProfile(existingUserProfile, this.OnSaveUserProfileCompleted);
                }
                else if (httpStatusCode.Equals(HttpStatusCode.NotFound) || httpStatusCode.Equals(HttpStatusCode.NoContent))
                {
                    ClientSideLogger.Log(TargetOperation.SaveUserProfile, UserEventType.UserRequestStart,
                                            TargetType.Device, SubType.RequestDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - SaveUserProfile" },
                                          new NameValuePair { Name = " GetUserProfile response code :", Value = httpStatusCode.ToString() });
                    this.WebContentManager.SaveUserProfile(userProfileData, this.OnSaveUserProfileCompleted);
                }
                else
                {
                    ClientSideLogger.Log(TargetOperation.NavigateInGuidedFlow, UserEventType.UserRequestStart,
                         TargetType.Device, SubType.ResponseDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - SaveDeviceProfile" },
                                                                       new NameValuePair { Name = " GetDeviceProfile response code :", Value = httpStatusCode.ToString() });
                    // Any other status falls back to PopulateChannels, which reloads both profiles
                    // from the server and rebuilds the list.
                    PopulateChannels(); //Fallback to default
                }
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.InitiateGetChannelsFromDevice, UserEventType.UserRequestStart,
                          TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - OnGetUserProfileCompleted - No Roku found in the account,  so skipping SaveUserProfile call for the device" });
            }
        }

        /// <summary>
        /// Continues the walk while speakers remain, without inspecting the save exception. After
        /// the last speaker nothing more is requested.
        /// </summary>
        private void OnSaveUserProfileCompleted(object userProfile, Exception ex)
        {
            UIStateHelper.HideBusy();
            ClientSideLogger.Log(TargetOperation.SaveUserProfile, UserEventType.UserRequestStart,
                                TargetType.Device, SubType.WebCommandResponse, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - OnSaveUserProfileCompleted" });
            if (_speakerCounter < _speakers.Count)
            {
                UpdateSpeakerFavorites();
            }
        }

        private GuidedFlowCommandState nextButtonState = GuidedFlowCommandState.Disabled;

        /// <summary>
        /// Every set recomputes the condition text from the new value and raises a change, even
        /// when the value is unchanged.
        /// </summary>
        public GuidedFlowCommandState NextButtonState
        {
            get => this.nextButtonState;
            set
            {
                this.nextButtonState = value;
                this.NextButtonConditionText = this.ResolveNextButtonConditionText();
                this.RaisePropertyChanged("NextButtonState");
            }
        }

        /// <summary>
        /// Back and Cancel are always available, and the setters ignore assignments.
        /// </summary>
        public GuidedFlowCommandState PreviousButtonState
        {
            get { return GuidedFlowCommandState.Enabled; }
            set { }
        }

        public GuidedFlowCommandState CancelButtonState
        {
            get { return GuidedFlowCommandState.Enabled; }
            set { }
        }

        /// <summary>
        /// Raised with the string "Next", "Previous" or "Cancel" so the hosting flow knows which
        /// button ended the step.
        /// </summary>
        public event EventHandler<Library.Common.EventArgs<string>> OperationComplete;

        /// <summary>
        /// Storing the selection lets a later visit to this step re-select it in
        /// PopulateAvailableChannels.
        /// </summary>
        public void Next()
        {
            this.activityStore.SelectedStartingChannelInActivity = this.SelectedChannel;
            this.RaiseOperationComplete(new Library.Common.EventArgs<string>("Next"));
        }

        /// <summary>
        /// Going back drops the stored choice, so returning to the step starts with no channel
        /// selected.
        /// </summary>
        public void Previous()
        {
            this.activityStore.SelectedStartingChannelInActivity = null;
            this.RaiseOperationComplete(new Library.Common.EventArgs<string>("Previous"));
        }

        public void Cancel()
        {
            this.RaiseOperationComplete(new Library.Common.EventArgs<string>("Cancel"));
        }

        private void RaiseOperationComplete(Library.Common.EventArgs<string> e)
        {
            // Copying the delegate to a local before the null check means an unsubscribe between
            // the check and the call cannot leave a null delegate.
            EventHandler<Library.Common.EventArgs<string>> handler = this.OperationComplete;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #region additional members
        /// <summary>
        /// PopulateChannels clears this collection in place, while PopulateAvailableChannels
        /// replaces it through the property setter.
        /// </summary>
        private ObservableCollection<DeviceStation> m_AvailableChannels = new ObservableCollection<DeviceStation>();

        private HBusCommunicator m_HBusCommunicator;
        public HBusCommunicator HBusCommunicator
        {
            get
            {
                // Created on first access around RemoteCommunicator, so that dependency must
                // already be set when the channel request first runs.
                return m_HBusCommunicator ?? (m_HBusCommunicator = new HBusCommunicator(RemoteCommunicator));
            }
        }
        public ObservableCollection<DeviceStation> AvailableChannels
        {
            get
            {
                return this.m_AvailableChannels;
            }
            // The setter is private because only this class rebuilds the list, always on the
            // dispatcher.
            private set
            {
                this.m_AvailableChannels = value;
                this.RaisePropertyChanged("AvailableChannels");
            }
        }

        private ObservableCollection<DeviceStation> GetAvailableChannels()
        {
            return new ObservableCollection<DeviceStation>();
        }

        
        public DeviceStation SelectedChannel
        {
            get
            {
                return this.m_SelectedChannel;
            }
            // Compares by reference. A new non-null value gets isSelected set, but the previous
            // item's flag is not cleared here. OnSelectedChannelChanged runs before the change is
            // raised, so Next is updated first.
            set
            {
                if (this.m_SelectedChannel != value)
                {
                    this.m_SelectedChannel = value;
                    this.OnSelectedChannelChanged();

                    if (this.m_SelectedChannel != null)
                    {
                        this.m_SelectedChannel.isSelected = true;
                    }

                    this.RaisePropertyChanged("SelectedChannel");
                }
            }
        }

        private DeviceStation m_SelectedChannel;
        private const int maxRetryAttempt = 6;
        private const int maxFWUpgradeTimeOut = 60;
        private int m_RetryFWStatusPollingCounter;

        private int m_PreviousDownloadState;

        private bool m_IsHubDisconnectedAlertPopupOpen;
        public bool IsHubDisconnectedAlertPopupOpen
        {
            get
            {
                return this.m_IsHubDisconnectedAlertPopupOpen;
            }
            set
            {
                this.m_IsHubDisconnectedAlertPopupOpen = value;
                this.RaisePropertyChanged("IsHubDisconnectedAlertPopupOpen");
            }
        }

        private bool m_BeginHubFirmwareUpdate;
        public bool BeginHubFirmwareUpdate
        {
            get
            {
                return this.m_BeginHubFirmwareUpdate;
            }
            set
            {
                this.m_BeginHubFirmwareUpdate = value;
                this.RaisePropertyChanged("BeginHubFirmwareUpdate");
            }
        }


        private bool m_IsWrongHubConnectedAlertPopupOpen;
        public bool IsWrongHubConnectedAlertPopupOpen
        {
            get
            {
                return this.m_IsWrongHubConnectedAlertPopupOpen;
            }
            set
            {
                this.m_IsWrongHubConnectedAlertPopupOpen = value;
                this.RaisePropertyChanged("IsWrongHubConnectedAlertPopupOpen");
            }
        }

        private bool m_EndHubFirmwareUpdate;
        public bool EndHubFirmwareUpdate
        {
            get
            {
                return this.m_EndHubFirmwareUpdate;
            }
            set
            {
                this.m_EndHubFirmwareUpdate = value;
                this.RaisePropertyChanged("EndHubFirmwareUpdate");
            }
        }

        private string m_MoreInfoText;
        public string MoreInfoText
        {
            get
            {
                return this.m_MoreInfoText;
            }
            set
            {
                if (this.m_MoreInfoText != value)
                {
                    this.m_MoreInfoText = value;
                    this.RaisePropertyChanged("MoreInfoText");
                }
            }
        }

        #region Strings

        private string m_InstructionText;

        public string InstructionText
        {
            get
            {
                return this.m_InstructionText;
            }
            set
            {
                if (this.m_InstructionText != value)
                {
                    this.m_InstructionText = value;
                    this.RaisePropertyChanged("InstructionText");
                }
            }
        }

        private string m_NoteText;

        public string NoteText
        {
            get
            {
                return this.m_NoteText;
            }
            set
            {
                if (this.m_NoteText != value)
                {
                    this.m_NoteText = value;
                    this.RaisePropertyChanged("NoteText");
                }
            }
        }

        private bool m_ShowNoteText;

        public bool ShowNoteText
        {
            get
            {
                return this.m_ShowNoteText;
            }
            set
            {
                this.m_ShowNoteText = value;
                this.RaisePropertyChanged("ShowNoteText");
            }
        }

        private bool m_IsRefreshButtonEnabled;
        public bool IsRefreshButtonEnabled
        {
            get
            {
                return this.m_IsRefreshButtonEnabled;
            }
            set
            {
                this.m_IsRefreshButtonEnabled = value;
                this.RaisePropertyChanged("IsRefreshButtonEnabled");
            }
        }

        private string m_HADevicesInfoText;
        public string HADevicesInfoText
        {
            get
            {
                return this.m_HADevicesInfoText;
            }
            set
            {
                this.m_HADevicesInfoText = value;
                this.RaisePropertyChanged("HADevicesInfoText");
            }
        }

        private bool m_ShowHomeControlInstructionText = false;
        public bool ShowHomeControlInstructionText
        {
            get
            {
                return m_ShowHomeControlInstructionText;
            }
            set
            {
                m_ShowHomeControlInstructionText = value;
                RaisePropertyChanged("ShowHomeControlInstructionText");
            }
        }

        private bool m_ShowNextButtonConditionText = false;
        public bool ShowNextButtonConditionText
        {
            get
            {
                return m_ShowNextButtonConditionText;
            }
            set
            {
                m_ShowNextButtonConditionText = value;
                RaisePropertyChanged("ShowNextButtonConditionText");
            }
        }

        private string m_NextButtonConditionText;
        public string NextButtonConditionText
        {
            get
            {
                return m_NextButtonConditionText;
            }
            // A change to the text also switches ShowNextButtonConditionText, which is true only
            // when the text is not blank.
            set
            {
                if (m_NextButtonConditionText != value)
                {
                    m_NextButtonConditionText = value;
                    RaisePropertyChanged("NextButtonConditionText");
                    ShowNextButtonConditionText = !string.IsNullOrWhiteSpace(m_NextButtonConditionText);
                }
            }
        }
        #endregion

        #region RecommendedDevices
        /// <summary>
        /// Starting with an empty handler means the event can be raised without a null check.
        /// </summary>
        public event EventHandler<Library.Common.EventArgs<ObservableCollection<Device>>> RecommendedDevicesChanged = new EventHandler<Library.Common.EventArgs<ObservableCollection<Device>>>((e, s) => { });
        #endregion

        private string m_FaqActivityTitle;

        public string FaqActivityTitle
        {
            get
            {
                return m_FaqActivityTitle;
            }
            set
            {
                m_FaqActivityTitle = value;
                this.RaisePropertyChanged("FaqActivityTitle");
            }
        }

        /// <summary>
        /// Returns the first service key enumerated from the user's preferences for the device's
        /// Id, or an empty string when there is no profile, no preferences or no entry. Example: an
        /// entry whose keys are ROKUAPPS and others returns whichever key the dictionary yields
        /// first.
        /// </summary>
        string GetProviderId(UserProfile userProfile, Device SelectedDevice)
        {
            string providerId = string.Empty;
            if ((userProfile != null) && ((userProfile != null && userProfile.preferences != null && userProfile.preferences.Values.Count() > 0) && userProfile.preferences.ContainsKey(SelectedDevice.Id.Value.ToString())))
            {
                var favChannel = userProfile.preferences[SelectedDevice.Id.Value.ToString()];
                if (favChannel.Count > 0)
                {
                    providerId = favChannel.FirstOrDefault().Key;
                }
            }

            return providerId;
        }

        /// <summary>
        /// Setting NextButtonState already recomputes the condition text; the second assignment
        /// produces the same value, so the text setter raises nothing.
        /// </summary>
        private void OnSelectedChannelChanged()
        {
            // The only requirement is a non-null selection.
            this.NextButtonState = DoesSelectedchannelsMeetActivityRequirments() ? GuidedFlowCommandState.Enabled : GuidedFlowCommandState.Disabled;
            this.NextButtonConditionText = this.ResolveNextButtonConditionText();
        }

        public bool DoesSelectedchannelsMeetActivityRequirments()
        {
            if (this.SelectedChannel == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns no text while Next is enabled. When Next is disabled but a channel is selected,
        /// it returns the missing-speaker resource. When nothing is selected, it returns empty
        /// text, so no hint shows. The NextButtonState setter stores the new state before calling
        /// this.
        /// </summary>
        protected string ResolveNextButtonConditionText()
        {
            if(this.NextButtonState == GuidedFlowCommandState.Enabled)
            {
                return string.Empty;
            }
            if(this.SelectedChannel != null)
            {
                return Resources.Tasks_Activity_Setup_AddActivityStartingChannelSelectorUserControl.NextButtonConditionTextForMissingAnySpeaker;
            }
            return string.Empty;
        }

        private void ResolveNextButtonConditionOnRefreshFail()
        {
            // The selection is re-checked only when its station still appears in the list,
            // compared by station string.
            if((this.AvailableChannels != null) && (this.AvailableChannels.Count > 0) && (this.SelectedChannel != null) 
                && (AvailableChannels.Any(x=>x.station == SelectedChannel.station)))
            {
                OnSelectedChannelChanged();
            }
        }
        /// <summary>
        /// Refresh disables Next, re-runs the connection check that leads to the hub channel
        /// request, and submits a setup event.
        /// </summary>
        public void HandleRefreshClicked()
        {
            ClientSideLogger.Log(TargetOperation.StartActivity, UserEventType.UserRequestStart,
                        TargetType.Hub, SubType.ResponseDetails, new NameValuePair { Name = "comment", Value = "AddActivityStartingChannelSelectorUserControlModel: - HandleRescanClicked" });
            this.ResetDevicesListAndFlags();
            this.InitializeRemoteConnection();
            this.LogFavoritesRefresh();
        }

        

        private void LogFavoritesRefresh()
        {
            // Only the HEOSAPPS favourites key sends the favorite refresh event to the REST
            // platform.
            if (GetCurrentFavouriteChannel() == HEOSAPPS)
            {
                this.RestPlatformCommunicator.SubmitSetupEvent("favorite refresh", "heos api");
            }
        }

        private void ResetDevicesListAndFlags()
        {
            // Next stays disabled until the refreshed list is published and a channel is selected
            // again.
            this.NextButtonState = GuidedFlowCommandState.Disabled;
        }
        #endregion
    }
}
