/*
 * Drives the dashboard favorites panel by choosing which favorite-channel user control to show and
 * by keeping the lists and flags its view binds to. On each global state change, StateListChanged
 * recomputes layout margins and flags. For BladeModel or WWKRCSelectChannel products it then shows
 * the busy indicator and makes sure the favorite-supported country dictionary is cached in
 * GlobalState, fetching it first if needed. Next it loads the user profile, refreshing the remote
 * context first when there is none, and LoadFavoriteChannelPage swaps in the selected or
 * no-selected control and hides the busy indicator. Separately, a
 * FavoriteChannelListUpdatedMessage triggers a button-map fetch that rebuilds FavoriteChannelList
 * and the button mapping list, stores them in GlobalState and picks the control for that remote
 * family. UpdateProperties and LoadDevices build the channel-changing device selector, whose
 * selection feeds the navigation handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Browser;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Converters;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Utils;

using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;

    /// <summary>
    /// The FavoritesControl view model.
    /// </summary>
    public class FavoritesControlViewModel : ViewModel
    {
        /// <summary>
        /// Every assigned soft-remote button from the last successful button-map fetch, plus any
        /// inserted commands button. It is created once in the constructor and cleared rather than
        /// replaced, so GlobalState.ButtonMappingList always holds this same collection instance.
        /// </summary>
        private ObservableCollection<SoftRemoteButton> m_buttonMappings;
        /// <summary>
        /// Profile whose preferences LoadFavoriteChannelPage checks. It is set only when a fetch
        /// returns OK with non-null preferences, or reloaded from GlobalState in
        /// LoadHarmonyTouchFavorite, so a failed fetch keeps the previous value, possibly null.
        /// </summary>
        private UserProfile m_UserProfile;
        /// <summary>
        /// Set true by HandleTempletonFavClick when the selected device is not in the mode map, and
        /// cleared by HandleAssignNowClick and HandleCancelClick.
        /// </summary>
        private bool m_IsAllDevicesWithMode;
        private bool m_isFavoriteSetup;
        private bool m_IsTempletonFav;
        private bool m_isDeviceSelectorVisible;
        private bool m_IsHarmonyTouchRemote;
        /// <summary>
        /// Public backing fields for the margin properties, holding four comma-separated numbers.
        /// Writing a field directly bypasses the property and raises no change notification.
        /// </summary>
        public string m_ImageMargin;
        public string m_RemoteImageMargin;
        public string m_TransitioningContentControlMargin;

        public bool IsAllDevicesWithMode
        {
            get { return m_IsAllDevicesWithMode; }
            set { m_IsAllDevicesWithMode = value; RaisePropertyChanged("IsAllDevicesWithMode"); }
        }

        public bool IsFavoriteSetup
        {
            get { return this.m_isFavoriteSetup; }
            set { this.m_isFavoriteSetup = value; RaisePropertyChanged("IsFavoriteSetup"); }
        }

        public bool IsTempletonFav
        {
            get { return this.m_IsTempletonFav; }
            set { this.m_IsTempletonFav = value; RaisePropertyChanged("IsTempletonFav"); }
        }

        public string ImageMargin
        {
            get { return this.m_ImageMargin; }
            set
            {
                this.m_ImageMargin = value;
                this.RaisePropertyChanged("ImageMargin");
            }
        }

        public string RemoteImageMargin
        {
            get { return this.m_RemoteImageMargin; }
            set
            {
                this.m_RemoteImageMargin = value;
                this.RaisePropertyChanged("RemoteImageMargin");
            }
        }
        public string TransitioningContentControlMargin
        {
            get { return this.m_TransitioningContentControlMargin; }
            set
            {
                this.m_TransitioningContentControlMargin = value;
                this.RaisePropertyChanged("TransitioningContentControlMargin");
            }
        }

        public bool IsDeviceSelectorVisible
        {
            get { return this.m_isDeviceSelectorVisible; }
            set
            {
                this.m_isDeviceSelectorVisible = value;
                this.RaisePropertyChanged("IsDeviceSelectorVisible");
            }
        }

        public bool IsHarmonyTouchRemote
        {
            get { return this.m_IsHarmonyTouchRemote; }
            set { this.m_IsHarmonyTouchRemote = value; RaisePropertyChanged("IsHarmonyTouchRemote"); }
        }
        private ObservableCollection<SoftRemoteButton> m_FavoriteChannelList;
        /// <summary>
        /// The getter creates the collection on first read, so callers never get null. Even after
        /// the setter assigns null, the next read returns a new empty collection.
        /// </summary>
        public ObservableCollection<SoftRemoteButton> FavoriteChannelList
        {
            get
            {
                if (m_FavoriteChannelList == null)
                {
                    m_FavoriteChannelList = new ObservableCollection<SoftRemoteButton>();
                    return m_FavoriteChannelList;
                }
                else
                {
                    return m_FavoriteChannelList;
                }
            }
            set { m_FavoriteChannelList = value; RaisePropertyChanged("FavoriteChannelList"); }
        }

        public bool ShowTroubleshootingLink
        {
            // True only when GlobalState reports that only touch-type remotes are available and
            // the active remote is in Hub mode. This class never raises a change notification for
            // it, so the value is read only when the binding evaluates it.
            get { return GlobalState.OnlyTouchTypeRemoteAvailable && GlobalState.ActiveRemote.Mode == (int)RemoteInfoConstants.ActiveRemoteMode.Hub; }
        }

        /// <summary>
        /// Gets or sets the content manager that provides access to framework content services.
        /// </summary>
        [Ninject.Core.Inject]
        public IWebContentManager ContentManager { get; set; }

        /// <summary>
        /// Gets or sets the login controller provider.
        /// </summary>
        [Ninject.Core.Inject]
        public LoginController LoginController { get; set; }


        /// <summary>
        /// Gets user profile.
        /// </summary>
        private void GetUserProfile()
        {
            // Uses the RemoteContext cached in GlobalState to request the household profile, with
            // UserProfileGetCompleted as the callback. Without a context it subscribes to
            // RemoteContextRefreshed and asks LoginController for a new context, and the handler
            // calls this method again. If the refreshed context is still missing, the cycle
            // repeats.
            RemoteContext remoteContext = GlobalState.GetValue<RemoteContext>(GlobalVariables.RemoteContext);
            if (remoteContext != null)
            {
                ClientSideLogger.Log(TargetOperation.NotificationTraceMsg, UserEventType.NotificationInfo,
                    TargetType.DashboardTaskFavoriteChannelId, SubType.Client,
                    new NameValuePair { Name = Constants.UserEventDataLabel.Comment, Value = "FavoritesControlViewModel: GetUserProfile" });
                // The request is queued through SmartDispatcher.BeginInvoke instead of running
                // inline, so this method returns before the profile call starts.
                SmartDispatcher.BeginInvoke(() =>
                {
                    var mainHouseholeUserProfileUri = HttpUtility.UrlEncode(remoteContext.HouseholdUserProfileUri.OriginalString);
                    ContentManager.GetUserProfile(mainHouseholeUserProfileUri, UserProfileGetCompleted);
                });
            }
            else
            {
                ClientSideLogger.Log(
                    TargetOperation.SetUpFavoriteTaskRetryGetRemoteContext, UserEventType.NotificationInfo,
                    TargetType.DashboardTaskFavoriteChannelId, SubType.Client,
                    new NameValuePair { Name = Constants.UserEventDataLabel.Comment, Value = "FavoritesControlViewModel: GetUserProfile - Refetching RemoteContext again." });

                SmartDispatcher.BeginInvoke(() =>
                    {
                        // Subscribing before GetRemoteContext is called ensures a refresh raised
                        // during that call still reaches the handler.
                        LoginController.RemoteContextRefreshed += LoginController_RemoteContextRefreshed;
                        LoginController.GetRemoteContext();
                    });
            }
        }

        void LoginController_RemoteContextRefreshed(object sender, System.EventArgs e)
        {
            // Unsubscribing first means each refresh triggers exactly one retry, and handlers do
            // not pile up when the context has to be fetched several times.
            LoginController.RemoteContextRefreshed -= LoginController_RemoteContextRefreshed;
            GetUserProfile();
        }

        /// <summary>
        /// Get  UserProfile  Completed Callback.
        /// </summary>
        /// <param name="userProfile">User preferences collections.</param>
        /// <param name="httpStatusCode">HTTP response.</param>
        private void UserProfileGetCompleted(UserProfile userProfile, HttpStatusCode httpStatusCode)
        {
            // The log records the status, whether the profile was null and its preference keys, so
            // a failed or empty profile can be told apart in traces.
            ClientSideLogger.Log(
                TargetOperation.NotificationTraceMsg, UserEventType.NotificationInfo,
                TargetType.UserProfile, SubType.Client,
                new NameValuePair { Name = Constants.UserEventDataLabel.Comment, Value = "FavoritesControlViewModel: - UserProfileGetCompleted" },
                new NameValuePair { Name = Constants.UserEventDataLabel.HttpStatusCode, Value = httpStatusCode.ToString() },
                new NameValuePair { Name = Constants.UserEventDataLabel.IsUserProfileNull, Value = (userProfile == null) ? Constants.Common.Yes : Constants.Common.No },
                new NameValuePair { Name = Constants.UserEventDataLabel.UserProfilePreferenceKeys, Value = GetUserProfilePreferenceKeys(userProfile) }
                );

            // A response is accepted only when it is OK and carries preferences. Otherwise both
            // the field and the global value keep what they had. The steps after this still run in
            // every case, so the country is restored and the page is loaded, which also hides the
            // busy indicator.
            if (httpStatusCode == HttpStatusCode.OK && userProfile != null && userProfile.preferences != null)
            {
                m_UserProfile = userProfile;
                GlobalState.SetValue<UserProfile>(GlobalVariables.UserProfile, userProfile);
            }

            RestoreContentCountryGlobalState();

            LoadFavoriteChannelPage();
        }

        /// <summary>
        /// Returns preference keys seperated by comma delimited format.
        /// </summary>
        /// <param name="userProfile"> Uset preferences.</param>
        /// <returns>String that contains preference keys seperated by comma.</returns>
        private string GetUserProfilePreferenceKeys(UserProfile userProfile)
        {
            // Returns an empty string when the profile, its preferences or their keys are null.
            // For example, keys "123" and "456" give "123,456".
            string keys = string.Empty;
            if (userProfile != null && userProfile.preferences != null && userProfile.preferences.Keys != null)
            {
                keys = string.Join(",", userProfile.preferences.Keys);
            }

            return keys;
        }

        /// <summary>
        /// Handles click event on HarmonyTouch favorite Templeton fav select channels button.
        /// </summary>
        public void HandleTempletonFavClick()
        {
            // A selection whose ItemObject is not a Device, or no selection at all, goes straight
            // to the TempletonFav state. Only a Device that GlobalState reports as outside the
            // mode map stops navigation and raises IsAllDevicesWithMode instead.
            Device selectedDevice = null;
            if (SelectedDeviceChangeItem != null)
            {
                if (SelectedDeviceChangeItem.ItemObject is Device)
                {
                    selectedDevice = SelectedDeviceChangeItem.ItemObject as Device;
                }
            }
            if (selectedDevice != null && !GlobalState.IsDeviceInvolvedInModeMap(selectedDevice))
            {
                this.IsAllDevicesWithMode = true;
                return;
            }

            this.Navigate("TempletonFav");
        }

        /// <summary>
        /// Handles restoring selected country globalstate to MartiniWeb globalstate.
        /// </summary>
        private void RestoreContentCountryGlobalState()
        {
            // Reads the profile from GlobalState rather than m_UserProfile, so after a rejected
            // fetch it uses whatever profile was cached before. The locale is stored only when the
            // profile supplies a country. The fallback to the account's CountryType leaves
            // ContentCountryLocale unchanged.
            string selectedCountry = string.Empty;
            UserProfile userProfile = GlobalState.GetValue<UserProfile>(GlobalVariables.UserProfile);
            if (userProfile != null && userProfile.location != null && !string.IsNullOrEmpty(userProfile.location.country))
            {
                selectedCountry = userProfile.location.country;
                GlobalState.SetValue<string>(GlobalVariables.ContentCountryLocale, userProfile.location.locale);
            }
            else
            {
                selectedCountry = GlobalState.Account.Properties.CountryType.ToString();
            }

            ContentCountry supportedCountry = GetContentCountry(selectedCountry);
            // The stored value is null when the country is not in the supported dictionary.
            GlobalState.SetValue<ContentCountry>(GlobalVariables.ContentFavoriteSupportedCountry, supportedCountry);
        }

        /// <summary>
        /// This method stores the global collection of countries.
        /// These collection contains only favorite supported country.
        /// </summary>
        /// <param name="countries"> collection of country.</param>
        /// <param name="statusCode"> Http request status code.</param>
        private void GetAllFavoriteSupportedCountryCompleted(Dictionary<string, ContentCountry> countries, HttpStatusCode statusCode)
        {
            // On failure the dictionary is not stored, so IsContentPlatformActive stays false and
            // the next StateListChanged calls GetAllCountry again.
            if (statusCode == HttpStatusCode.OK)
            {
                GlobalState.SetValue<Dictionary<string, ContentCountry>>(GlobalVariables.ContentFavoriteSupportedAllCountries, countries);
            }
            else
            {
                // Content Service returned an error.
                ClientSideLogger.Log(TargetOperation.GetAllCountryCompleteError, UserEventType.NotificationInfo, TargetType.CountryContent, SubType.Client,
                    new NameValuePair { Name = Constants.UserEventDataLabel.Comment, Value = "FavoritesControlViewModel: GetAllFavoriteSupportedCountry - Error connecting CS." },
                    new NameValuePair { Name = Constants.UserEventDataLabel.ErrorCode, Value = statusCode.ToString() });
            }

            // Runs whatever the status. On failure it takes the no-content-platform branch and
            // shows the no-selected control.
            LoadHarmonyTouchFavorite();
        }

        /// <summary>
        /// Is content platform active.
        /// </summary>
        /// <returns>bool.</returns>
        private bool IsContentPlatformActive()
        {
            // The content platform counts as active exactly when a supported-country dictionary
            // has been stored, even an empty one.
            return (GlobalState.GetValue<Dictionary<string, ContentCountry>>(GlobalVariables.ContentFavoriteSupportedAllCountries) != null) ? true : false;
        }

        /// <summary>
        /// Gets country.
        /// </summary>
        /// <param name="countryType">Country Type.</param>
        /// <returns>Country.</returns>
        private ContentCountry GetContentCountry(string countryType)
        {
            // Maps "UK" in any letter case to "GB" before the lookup, and returns null when the
            // key is absent. For example, "Uk" becomes "GB" and yields countries["GB"] if present.
            // Other values, including "gb", are matched exactly, because both ContainsKey and
            // Key.Equals use the dictionary's ordinal comparison.
            ContentCountry selectedContry = null;
            Dictionary<string, ContentCountry> countries = GlobalState.GetValue<Dictionary<string, ContentCountry>>(GlobalVariables.ContentFavoriteSupportedAllCountries);
            const string GB = "GB";
            const string UK = "UK";
            if (countryType.ToLower().Equals(UK.ToLower()))
            {
                countryType = GB;
            }

            if (countries.ContainsKey(countryType))
            {
                selectedContry = countries.FirstOrDefault(o => o.Key.Equals(countryType)).Value;
            }

            return selectedContry;
        }

        /// <summary>
        /// Loads favorite channel page.
        /// </summary>
        private void LoadFavoriteChannelPage()
        {
            // Shows the selected control only when the profile has preferences containing the
            // channel-changing device's DeviceId as a string key and a tuning-default PowerOff
            // activity exists. Every other case, including a missing profile or device, shows the
            // no-selected control. For example, DeviceId 42 with a preference key "42" selects the
            // first control.
            Device selectedDeviceN35X = GetSelectedChannelTuningDeviceId();
            if (m_UserProfile != null && m_UserProfile.preferences != null && selectedDeviceN35X != null)
            {
                if (m_UserProfile.preferences.ContainsKey(selectedDeviceN35X.DeviceId.ToString()))
                {
                    if (GlobalState.Account.Activities.Any(activity => activity.IsTuningDefault && activity.Type == ActivityType.PowerOff))
                    {
                        LoadHarmonyTouchSelectedFavoriteChannelUserControl();
                    }
                    else
                    {
                        LoadHarmonyTouchNoSelectedFavoriteChannelUserControl();
                    }
                }
                else
                {
                    LoadHarmonyTouchNoSelectedFavoriteChannelUserControl();
                }
            }
            else
            {
                LoadHarmonyTouchNoSelectedFavoriteChannelUserControl();
            }

            // Hides the busy indicator shown in StateListChanged, whichever control was chosen.
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Gets device.
        /// </summary>
        /// <returns>Device.</returns>
        private Device GetSelectedChannelTuningDeviceId()
        {
            // Returns the device assigned to the ChangeChannel role of the first PowerOff activity
            // marked IsTuningDefault, or null when no such activity exists.
            Device device = null;
            if (GlobalState.Account.Activities.Any(activity => activity.IsTuningDefault && activity.Type == ActivityType.PowerOff))
            {
                Activity activityInContext = GlobalState.Account.Activities.FirstOrDefault(activity => activity.IsTuningDefault && activity.Type == ActivityType.PowerOff);
                device = ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.ChangeChannel, activityInContext);
            }

            return device;
        }

        /// <summary>
        /// Loads selected favorite channel on Hatteras[N350] remotes.
        /// </summary>
        private void LoadHarmonyTouchSelectedFavoriteChannelUserControl()
        {
            // A new TaskServiceLocator is created per call. The property setter raises a change
            // only when the control it returns is a different instance.
            SelectedFavoriteChannelUserControl = new TaskServiceLocator().HarmonyTouchSelectedFavoriteChannelUserControl;
        }

        /// <summary>
        /// Loads no selected favorite channel on Hatteras[N350] remotes.
        /// </summary>
        private void LoadHarmonyTouchNoSelectedFavoriteChannelUserControl()
        {
            SelectedFavoriteChannelUserControl = new TaskServiceLocator().HarmonyTouchNoSelectedFavoriteChannelUserControl;
        }

        /// <summary>
        /// Loads Harmony Touch Favourite Channel.[Hatteras-N350]
        /// </summary>
        private void LoadHarmonyTouchFavorite()
        {
            // Without the country dictionary, hides the busy indicator and shows the no-selected
            // control at once, with no profile request. Otherwise it refetches the profile when
            // none is cached or when the SyncConflicProfileUpdatetHandled flag is set, and uses
            // the cached one in every other case.
            if (!this.IsContentPlatformActive())
            {
                UIStateHelper.HideBusy();
                this.LoadHarmonyTouchNoSelectedFavoriteChannelUserControl();
                return;
            }

            this.m_UserProfile = GlobalState.GetValue<UserProfile>(GlobalVariables.UserProfile);

            if (this.m_UserProfile == null || GlobalState.GetValue<bool>(GlobalVariables.SyncConflicProfileUpdatetHandled))
            {
                // Clearing the flag before the fetch means only one refetch happens per flag set.
                // Later calls reuse the cached profile until something sets the flag again.
                GlobalState.SetValue<bool>(GlobalVariables.SyncConflicProfileUpdatetHandled, false);
                this.GetUserProfile();
            }
            else
            {
                this.LoadFavoriteChannelPage();
            }                     
        }

        /// <summary>
        /// This method executes when a global state is changed.
        /// In MartiniWeb architecture all User Controls gets notified
        /// when any global state for the active remote is changed.
        /// </summary>
        protected override void StateListChanged()
        {
            // Margins and IsTempletonFav are recomputed on every global state change, before
            // base.StateListChanged runs. Products with neither BladeModel nor WWKRCSelectChannel
            // stop after the base call: they get no busy indicator and no favorites load.
            if (GlobalState.Product.HasCapability(SupportedCapability.WWKRCSelectChannel))
            {
                TransitioningContentControlMargin = "-90,0,0,0";
            }
            else
            {
                TransitioningContentControlMargin = "-10,0,0,0";
            }

            if (GlobalState.IsActiveRemoteHarmony350())
            {
                RemoteImageMargin = "0,-20,0,0";
            }
            else
            {
                RemoteImageMargin = "0,10,0,0";
            }

            if (GlobalState.IsActiveRemoteHarmony350())
            {
                IsTempletonFav = true;
            }
            else
            {
                IsTempletonFav = false;
            }

            base.StateListChanged();
            if (GlobalState.Product.HasCapability(SupportedCapability.BladeModel) || GlobalState.Product.HasCapability(SupportedCapability.WWKRCSelectChannel))
            {

                UIStateHelper.ShowBusy();
                // The country dictionary is fetched only once it is missing from GlobalState. Its
                // callback continues with LoadHarmonyTouchFavorite, the same step the cached path
                // runs directly.
                if (GlobalState.GetValue<Dictionary<string, ContentCountry>>(GlobalVariables.ContentFavoriteSupportedAllCountries) == null)
                {
                    this.ContentManager.GetAllCountry(this.GetAllFavoriteSupportedCountryCompleted);
                }
                else
                {
                    LoadHarmonyTouchFavorite();
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the FavoritesControlViewModel class.
        /// </summary>
        public FavoritesControlViewModel()
        {
            this.m_buttonMappings = new ObservableCollection<SoftRemoteButton>();
            // The subscription made here is removed by the handler after its first message.
            Messenger.Subscribe<FavoriteChannelListUpdatedMessage>(this.FavoriteChannelListUpdated);

            // BladeModel and Ultimate configuration are checked first. A product that also has
            // WWKRCSelectChannel therefore takes this branch and leaves IsDeviceSelectorVisible
            // untouched.
            if (GlobalState.Product.HasCapability(SupportedCapability.BladeModel) || GlobalState.IsHarmonyUltimateConfiguration)
            {
                IsHarmonyTouchRemote = false;
            }
            else if (GlobalState.Product.HasCapability(SupportedCapability.WWKRCSelectChannel))
            {
                IsHarmonyTouchRemote = false;
                IsDeviceSelectorVisible = false;
            }
            else
            {
                IsHarmonyTouchRemote = true;
            }

            // Uses the same rule as StateListChanged, so the margin is already right before the
            // first state change arrives.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                RemoteImageMargin = "0,-20,0,0";
            }
            else
            {
                RemoteImageMargin = "0,10,0,0";
            }
        }

        ///<summary>
        /// Favorite channel list updated.
        /// </summary>
        public void FavoriteChannelListUpdated(FavoriteChannelListUpdatedMessage message)
        {
            // The update runs before the unsubscribe, so only the first message after construction
            // reloads the list. Later updates need a direct call to UpdateMolsonFavoriteList.
            UpdateMolsonFavoriteList();
            Messenger.Unsubscribe<FavoriteChannelListUpdatedMessage>(this.FavoriteChannelListUpdated);
        }

        /// <summary>
        /// Updating Favorite Channel list
        /// </summary>
        public void UpdateMolsonFavoriteList()
        {
            // Does nothing when the session holds no SelectedDevice, and in that case no busy
            // indicator is shown. Otherwise it requests the button maps for that single device
            // under the current skin, account and surface. GetButtonMapsCompleted hides the busy
            // indicator when the request finishes.
            Device channelChangingDeviceFromSession = GlobalState.GetValue<Device>(GlobalVariables.SelectedDevice);
            
            if (channelChangingDeviceFromSession != null)
            {
                var deviceIds = new ObservableCollection<AbstractId> { channelChangingDeviceFromSession.Id };
                UIStateHelper.ShowBusy();

                WebUserButtonMappingManager.GetButtonMapsAsync(
                  deviceIds,
                  new ObservableCollection<AbstractId>(),
                  GlobalState.CurrentRemote.GlobalRemoteSkinId,
                  GlobalState.Account.Id,
                  GlobalState.ActiveSurfaceId,
                   this.GetButtonMapsCompleted, null);
            }
        }

        /// <summary>
        /// Get button map call completed.
        /// </summary>
        /// <param name="buttonMaps">Button Maps.</param>
        /// <param name="responseData">Web Service Response.</param>
        public void GetButtonMapsCompleted(ObservableCollection<AbstractButtonMap> buttonMaps, ResponseData responseData)
        {
            // On an error both lists stay as they were and only the busy indicator is hidden. On
            // success both lists are rebuilt from scratch. Within each map, buttons are taken in
            // MenuItem.IndexInMenu order.
            if (responseData.Error == null)
            {
                if (this.FavoriteChannelList.Count > 0)
                {
                    this.FavoriteChannelList.Clear();
                }

                this.m_buttonMappings.Clear();

                // FillSurfaceData and the temporary global key receive the raw maps before any
                // button is filtered or inserted.
                SlideOutKeyboardConfirmationViewModel.FillSurfaceData(buttonMaps);

                GlobalState.SetValue("temp/button/originalmappinglist", buttonMaps);
                foreach (AbstractButtonMap buttonMap in buttonMaps)
                {
                    foreach (SoftRemoteButton button in buttonMap.Buttons.OfType<SoftRemoteButton>().OrderBy(but => but.MenuItem.IndexInMenu))
                    {
                        // Only buttons whose state is not Unassigned go into the mapping list, but
                        // every button in the FavoriteChannels menu is added to
                        // FavoriteChannelList, assigned or not.
                        if (button.ButtonState != ButtonState.Unassigned)
                        {
                            this.m_buttonMappings.Add(button);
                        }

                        if (button.MenuItem.MenuName.Equals("FavoriteChannels"))
                        {
                            // A button with an image key is flagged as a web URL and starts at
                            // Progress 0. One without an image key gets Progress 100 immediately.
                            if (!string.IsNullOrEmpty(button.ButtonImageKey))
                            {
                                button.IsWebUrl = true;
                                button.Progress = 0;
                            }
                            else
                            {
                                button.IsWebUrl = false;
                                button.Progress = 100;
                            }

                            FavoriteChannelList.Add(button);
                        }
                    }
                }

                if (FavoriteChannelList.Count > 0)
                {
                    IsFavoriteSetup = true;

                    // A commands button is prepended only when the first favorite has text that
                    // differs from the CommandsTextOnRemote resource and the remote is neither a
                    // Harmony 800 nor a Harmony One. If the first favorite already carries the
                    // commands text, nothing is added.
                    if (FavoriteChannelList[0].TextOnRemote != null && !GlobalState.IsActiveRemoteHarmony800() && !GlobalState.IsActiveRemoteHarmonyOne() && !FavoriteChannelList[0].TextOnRemote.Equals(Tasks_Dashboard_Main_FavoritesControl.CommandsTextOnRemote))
                    {
                        Device channelChangingDeviceFromSession = GlobalState.GetValue<Device>(GlobalVariables.SelectedDevice);
                        if (channelChangingDeviceFromSession != null)
                        {
                            // The inserted button targets the session device with an empty
                            // CommandName and a FavoriteChannels menu item at index 0. It goes
                            // first in both lists, so FavoriteChannelList[0] becomes this button.
                            SoftRemoteButton commandsScreenButton = new SoftRemoteButton();
                            commandsScreenButton.Progress = 100;
                            commandsScreenButton.ButtonAction = new ButtonCommandAction { CommandName = string.Empty, DeviceId = channelChangingDeviceFromSession.Id };
                            commandsScreenButton.TextOnRemote = Tasks_Dashboard_Main_FavoritesControl.CommandsTextOnRemote;
                            commandsScreenButton.MenuItem = new Calbelia.Harmony.Web.Data.Web.MenuItem { MenuName = "FavoriteChannels", IndexInMenu = 0 };
                            FavoriteChannelList.Insert(0, commandsScreenButton);
                            m_buttonMappings.Insert(0, commandsScreenButton);
                            RaisePropertyChanged("FavoriteChannelList");
                        }
                    }
                }
                else
                {
                    IsFavoriteSetup = false;
                }

                // The mapping list is stored even when there are no favorites.
                GlobalState.SetValue(GlobalVariables.ButtonMappingList, this.m_buttonMappings);
                // Harmony 300 always gets the standard selected control. Molson, Harmony 800 and
                // Harmony One get the set-up control when favorites exist, and the not-set-up
                // control otherwise. Any other remote keeps its current control.
                if (GlobalState.IsActiveRemoteHarmony300())
                {
                    SelectedFavoriteChannelUserControl = new TaskServiceLocator().SelectedFavoriteChannelUserControl;
                }
                else if (GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmony800() || GlobalState.IsActiveRemoteHarmonyOne())
                {
                    if (IsFavoriteSetup)
                    {
                        // The set-up control is replaced only when it is not already showing.
                        // Because the list message is published each time, an existing control
                        // also receives the rebuilt list under the "FavoritesCollection" key.
                        if (!(SelectedFavoriteChannelUserControl is MolsonSetupNoDbFavoriteChannelUserControl))
                        {
                            SelectedFavoriteChannelUserControl =  new TaskServiceLocator().MolsonSetupNoDbFavoriteChannelUserControl;
                        }

                        if (SelectedFavoriteChannelUserControl is MolsonSetupNoDbFavoriteChannelUserControl)                        
                        {
                            var messageProperties = new Dictionary<string, object> { { "FavoritesCollection", FavoriteChannelList } };
                            Messenger.Publish(new FavoriteChannelListMessage(messageProperties));
                        }
                    }
                    else
                    {
                        // User has set favorite lineup into a device but user has not clicked on "Save Favorite" button.
                        SelectedFavoriteChannelUserControl = new TaskServiceLocator().MolsonNotSetupNoDbFavoriteChannelUserControl;
                    }
                }

            }

            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// DI accessor for Button Maps
        /// </summary>
        [Ninject.Core.Inject]
        public IWebUserButtonMappingManager WebUserButtonMappingManager
        {
            get;
            set;
        }

        /// <summary>
        /// Filled by UpdateProperties from the account's devices. LoadDevices reads it, so it must
        /// be set first.
        /// </summary>
        public ObservableCollection<Device> AccountDevices
        {
            get { return this.m_accountDevices; }
            set { this.m_accountDevices = value; this.RaisePropertyChanged("AccountDevices"); }
        }

        /// <summary>
        /// LoadDevices replaces this collection as a whole rather than editing it.
        /// </summary>
        public ObservableCollection<ButtonCustomizationSelectionItem> DeviceChangeTargetList
        {
            get { return this.m_deviceChangeTargetList; }
            set { this.m_deviceChangeTargetList = value; this.RaisePropertyChanged("DeviceChangeTargetList"); }
        }

        /// <summary>
        /// HandleTempletonFavClick and NavigateToFavoriteChannel read this. It can hold a
        /// non-Device ItemObject, which both handle.
        /// </summary>
        public ButtonCustomizationSelectionItem SelectedDeviceChangeItem
        {
            get { return this.m_selectedDeviceChangeItem; }
            set { this.m_selectedDeviceChangeItem = value; this.RaisePropertyChanged("SelectedDeviceChangeItem"); }
        }

        private UserControl m_selectedFavoriteChannelUserControl;
        public UserControl SelectedFavoriteChannelUserControl
        {
            get
            {
                return m_selectedFavoriteChannelUserControl;
            }
            set
            {
                // Assigning the same control instance again raises no change, so a reload that
                // returns the same instance does not cause a rebind.
                if (m_selectedFavoriteChannelUserControl != value)
                {
                    m_selectedFavoriteChannelUserControl = value;
                    RaisePropertyChanged("SelectedFavoriteChannelUserControl");
                }
            }
        }

        public string RemoteImagePath
        {
            get
            {
                // Reading this getter also sets ImageMargin, so the margin updates only when the
                // binding reads the path. Identifiers "97.98" and "97" use the RemoteImagePath3
                // format with the model name. Both widen the right margin to 120 when a PowerOff
                // activity is Started or the account has no activities, and use 40 otherwise.
                if (GlobalState.Product.ProductIdentifier == "97.98")
                {
                    if (GlobalState.Account.Activities.Any(a => a.Type == ActivityType.PowerOff && a.State == ActivityState.Started) || GlobalState.Account.Activities.Count == 0)
                    {
                        ImageMargin = "0,-10,120,0";
                    }
                    else
                    {
                        ImageMargin = "0,-10,40,0";
                    }

                    string remoteName = GlobalState.Product.HarmonyModelName;
                    return String.Format(Tasks_Dashboard_Main_HomeControl.RemoteImagePath3, GlobalState.GetValue<string>(GlobalVariables.AssetPath), remoteName);
                }
                else if (GlobalState.Product.ProductIdentifier == "97")
                {
                    if (GlobalState.Account.Activities.Any(a => a.Type == ActivityType.PowerOff && a.State == ActivityState.Started) || GlobalState.Account.Activities.Count == 0)
                    {
                        ImageMargin = "-10,-30,120,0";
                    }
                    else
                    {
                        ImageMargin = "-10,-30,40,0";
                    }

                    string remoteName = GlobalState.Product.HarmonyModelName;
                    return String.Format(Tasks_Dashboard_Main_HomeControl.RemoteImagePath3, GlobalState.GetValue<string>(GlobalVariables.AssetPath), remoteName);
                }
                else
                {
                    // Every other product uses the RemoteImagePath format, with the model name
                    // followed by the ProImageString suffix for the active remote, and a zero
                    // margin.
                    ImageMargin = "0,0,0,0";
                    return String.Format(Tasks_Dashboard_Main_HomeControl.RemoteImagePath, GlobalState.GetValue<string>(GlobalVariables.AssetPath),
                                         GlobalState.Product.HarmonyModelName + GlobalState.ProImageString(GlobalState.Account.ActiveRemote));
                }
            }
        }
        public bool IsAmrRemoteType()
        {
            // Returns true only when Product is non-null and its identifier is "78".
            if (GlobalState.Product != null)
            {
                if (GlobalState.Product.ProductIdentifier == "78")
                {
                    return true;
                }
            }

            return false;
        }

        #region - MyHarmonyPlatform -
        /// <summary>
        /// Update Properties.
        /// </summary>
        public void UpdateProperties()
        {
            // Must run before LoadDevices, which builds the selector from AccountDevices.
            this.AccountDevices = GlobalState.Account.Devices;

            LoadDevices();
        }
        #endregion

        protected void LoadDevices()
        {
            // Keeps channel-changing, non-streaming devices from the capability-filtered and
            // sorted list. The selection falls back to DeviceChangeTargetList[0], so the order
            // returned by SortAndFilterDevices decides the default.
            ButtonCustomizationSelectionItem item = null;

            ObservableCollection<Device> deviceList = this.SortAndFilterDevices(this.AccountDevices);

            ObservableCollection<ButtonCustomizationSelectionItem> availableTargetDevices = new ObservableCollection<ButtonCustomizationSelectionItem>();

            foreach (Device device in deviceList)
            {
                if (device.IsChannelChanging && !GlobalState.IsStreamingDevice(device))
                {
                    if (GlobalState.IsActiveRemoteHarmony300() || GlobalState.IsActiveRemoteHarmony200())
                    {
                        // Harmony 300 and 200 captions append the converted mode text in
                        // parentheses, for example "Name (mode text)". Other remotes show the bare
                        // device name.
                        item = new ButtonCustomizationSelectionItem { Caption = String.Format("{0} ({1})", device.Name, new ModeToMappedButtonTextConverter().Convert(device.ModeName, typeof(string), null, CultureInfo.CurrentCulture)), IsEnabled = true, IsSelected = false, ItemObject = device };
                    }
                    else
                    {
                        item = new ButtonCustomizationSelectionItem { Caption = device.Name, IsEnabled = true, IsSelected = false, ItemObject = device };
                    }

                    availableTargetDevices.Add(item);
                }
            }

            DeviceChangeTargetList = availableTargetDevices;

            if (DeviceChangeTargetList.Count > 0)
            {
                Device selectedDevice = GlobalState.GetValue<Device>(GlobalVariables.DashboardSelectedDevice);
                if (selectedDevice != null)
                {
                    ButtonCustomizationSelectionItem deviceItem = (from deviceCustomizationItem in DeviceChangeTargetList
                                                                   where deviceCustomizationItem.ItemObject is Device &&
                                                                         (deviceCustomizationItem.ItemObject as Device).DeviceId == selectedDevice.DeviceId
                                                                   select deviceCustomizationItem).FirstOrDefault();

                    // If the dashboard's chosen device was filtered out, the first entry is
                    // selected instead.
                    this.SelectedDeviceChangeItem = deviceItem ?? DeviceChangeTargetList[0];
                }
                else
                {
                    // On a Harmony 350 with no dashboard choice, the first NotStarted PowerOff
                    // activity supplies the default. If that activity has no ChannelChanging
                    // role, the first entry is selected.
                    if (GlobalState.Account.Activities != null && GlobalState.IsActiveRemoteHarmony350())
                    {
                        Activity startedActivity = (from activity
                                                                              in GlobalState.Account.Activities
                                                                              where activity.State == ActivityState.NotStarted && activity.Type == ActivityType.PowerOff
                                                                              select activity).FirstOrDefault();

                        if (startedActivity != null)
                        {
                            Activity ActivityInContext = (from activity
                                                       in GlobalState.Account.Activities
                                                                      where activity.State == ActivityState.NotStarted && activity.Type == ActivityType.PowerOff
                                                       select activity).FirstOrDefault();

                            ChannelChangingActivityRole channelChangingRole = (from role
                                                     in ActivityInContext.Roles.OfType<ChannelChangingActivityRole>()
                                                                    select role).FirstOrDefault();

                            ButtonCustomizationSelectionItem chanChangingSelectionItem = null;
                            if (channelChangingRole != null)
                            {
                                // The role's DeviceId value is cast to long to compare with
                                // Device.DeviceId.
                                DeviceId channelChangeDeviceDeviceID = channelChangingRole.DeviceId;
                                chanChangingSelectionItem = (from deviceItem
                                                                                          in DeviceChangeTargetList
                                                                                          where deviceItem.ItemObject is Device &&
                                                                                          (deviceItem.ItemObject as Device).DeviceId == (long)channelChangeDeviceDeviceID.Value
                                                                                          select deviceItem).FirstOrDefault();
                            }

                            this.SelectedDeviceChangeItem = chanChangingSelectionItem ?? DeviceChangeTargetList[0];
                        }
                        else
                        {
                            SelectedDeviceChangeItem = DeviceChangeTargetList[0];
                        }
                    }
                    else
                    {
                        SelectedDeviceChangeItem = DeviceChangeTargetList[0];
                    }
                }
            }

            // An empty list leaves both the selection and IsDeviceSelectorVisible as they were.
            // One entry hides the selector and several show it.
            if (DeviceChangeTargetList.Count == 1)
            {
                this.IsDeviceSelectorVisible = false;
            }
            else if (DeviceChangeTargetList.Count > 1)
            {
                this.IsDeviceSelectorVisible = true;
            }
        }

        private ObservableCollection<Device> SortAndFilterDevices(ObservableCollection<Device> devices)
        {
            // Keeps devices with the ChangingChannel capability, and its ordering carries through
            // to the selector.
            return DeviceUtilities.FilterAndSortDevicesByCapability(devices, DeviceCapabilityType.ChangingChannel);
        }

        public void NavigateToFavoriteChannel()
        {
            // Does nothing without a selection. An ItemObject that is not a Device is passed as
            // null under ChannelChangingDevice.
            if (SelectedDeviceChangeItem != null)
            {
                if (SelectedDeviceChangeItem.ItemObject != null)
                {
                    var detectChannelListStateData = new StateBase();
                    detectChannelListStateData.SetState(
                        GlobalVariables.ChannelChangingDevice, SelectedDeviceChangeItem.ItemObject as Device);

                    this.Navigate("nexttofavorite", detectChannelListStateData);
                }
            }
        }

        private ObservableCollection<ButtonCustomizationSelectionItem> m_deviceChangeTargetList;

        private ButtonCustomizationSelectionItem m_selectedDeviceChangeItem;

        private ObservableCollection<Device> m_accountDevices;

        public void HandleAssignNowClick()
        {
            // Clears the flag set by HandleTempletonFavClick before navigating to the device-mode
            // map state.
            IsAllDevicesWithMode = false;
            this.Navigate(Constants.NavigationStateName.DevicemodemapState);
        }

        public void HandleCancelClick()
        {
            // Only clears the flag, with no navigation.
            IsAllDevicesWithMode = false;
        }
    }
}
