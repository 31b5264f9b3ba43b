/*
 * Drives a dashboard panel for favorite channels. On each StateListChanged it reads the user
 * profile from GlobalState and the account's activities, then sets bindable text and boolean flags
 * that decide which favorite actions are offered. Favorite data is found by taking the
 * tuning-default sequenced activity, then the device holding its ChangeChannel role, then that
 * device's entry in the profile preferences; the entry's first key is the provider id and its
 * value holds the stations. A provider name that is not cached is fetched through the injected
 * content manager and written back to GlobalState. Closing the sync conflict view reloads the
 * profile and reruns the update, and the Handle methods set GlobalState flags before publishing
 * navigation requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Providers;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;

    public class HarmonyTouchSelectedFavoriteChannelUserControlModel : ViewModel
    {
        /// <summary>
        /// Filled by Ninject property injection; GetProviderChannels calls it, so it must be set
        /// before StateListChanged reaches that path.
        /// </summary>
        [Inject]
        public IWebContentManager ContentManager
        {
            get;
            set;
        }

        /// <summary>
        /// Snapshot of the profile, replaced at the start of every StateListChanged; the preference
        /// and provider helpers below all read this field rather than GlobalState.
        /// </summary>
        private UserProfile m_UserProfile;
        /// <summary>
        /// Kept between GetUserProfile and its completion event so the handler can unsubscribe and
        /// read the loaded profile from the same instance.
        /// </summary>
        private FavoriteProfileController profileController;

        private string m_FavoriteChannelsDetails;
        /// <summary>
        /// Each assignment raises PropertyChanged, even when the value is unchanged;
        /// UpdateFavoriteChannelDetails is the only writer and skips writing on an empty provider
        /// name.
        /// </summary>
        public string FavoriteChannelsDetails
        {
            get { return m_FavoriteChannelsDetails; }
            set
            {
                m_FavoriteChannelsDetails = value;
                RaisePropertyChanged("FavoriteChannelsDetails");
            }
        }

        private string m_AddMoreFavoritesDetailsCount;
        public string AddMoreFavoritesDetailsCount
        {
            get { return m_AddMoreFavoritesDetailsCount; }
            set
            {
                m_AddMoreFavoritesDetailsCount = value;
                RaisePropertyChanged("AddMoreFavoritesDetailsCount");
            }
        }

        private string m_ActivityDeletionMessage;
        public string ActivityDeletionMessage
        {
            get { return m_ActivityDeletionMessage; }
            set
            {
                m_ActivityDeletionMessage = value;
                RaisePropertyChanged("ActivityDeletionMessage");
            }
        }

        /// <summary>
        /// True in almost every branch of StateListChanged; it is set false only when the selected
        /// provider id is wrapped in braces.
        /// </summary>
        private bool m_NoProviderSelected;
        public bool NoProviderSelected
        {
            get { return m_NoProviderSelected; }
            set
            {
                m_NoProviderSelected = value;
                RaisePropertyChanged("NoProviderSelected");
            }
        }

        /// <summary>
        /// True when there is no profile or preferences, or when no sequenced activity is in the
        /// oneway state.
        /// </summary>
        private bool m_NoActivitySelected;
        public bool NoActivitySelected
        {
            get { return m_NoActivitySelected; }
            set
            {
                m_NoActivitySelected = value;
                RaisePropertyChanged("NoActivitySelected");
            }
        }

        /// <summary>
        /// These three flags are all true only when a sequenced oneway activity is the tuning
        /// default; if such activities exist but none is the default, only change zip stays true.
        /// </summary>
        private bool m_IsChangeZipFavoriteSupported;
        public bool IsChangeZipFavoriteSupported
        {
            get { return m_IsChangeZipFavoriteSupported; }
            set
            {
                m_IsChangeZipFavoriteSupported = value;
                RaisePropertyChanged("IsChangeZipFavoriteSupported");
            }
        }

        private bool m_IsAddMoreFavoriteSupported;
        public bool IsAddMoreFavoriteSupported
        {
            get { return m_IsAddMoreFavoriteSupported; }
            set
            {
                m_IsAddMoreFavoriteSupported = value;
                RaisePropertyChanged("IsAddMoreFavoriteSupported");
            }
        }

        private bool m_IsOrganizeFavoriteSupported;
        public bool IsOrganizeFavoriteSupported
        {
            get { return m_IsOrganizeFavoriteSupported; }
            set
            {
                m_IsOrganizeFavoriteSupported = value;
                RaisePropertyChanged("IsOrganizeFavoriteSupported");
            }
        }

		/// <summary>
		/// StateListChanged assigns the same value in both of its capability branches.
		/// </summary>
		public String m_LeftMargin;
		public String LeftMargin 
		{
			get { return m_LeftMargin; }
			set
			{
				m_LeftMargin = value;
				RaisePropertyChanged ("LeftMargin");
			}
		}

        /// <summary>
        /// The subscription lets a closing conflict-check view trigger a profile reload for this
        /// panel.
        /// </summary>
        public HarmonyTouchSelectedFavoriteChannelUserControlModel()
        {
            Messenger.Subscribe<SyncConflictCheckViewCloseRequest>(HandleSyncConflictCheckViewClose);
        }

        /// <summary>
        /// Busy is hidden first so a non-Harmony Touch remote ends without a spinner; otherwise
        /// busy is shown again until profileController_OnUserProfileGetCompleted hides it.
        /// </summary>
        public void HandleSyncConflictCheckViewClose(SyncConflictCheckViewCloseRequest message)
        {
            UIStateHelper.HideBusy();
            if (GlobalState.IsActiveRemoteHarmonyTouch())
            {
                UIStateHelper.ShowBusy();
                profileController = (FavoriteProfileController)ServiceLocator.GetInstance().Get(typeof(FavoriteProfileController));
                profileController.OnUserProfileGetCompleted += profileController_OnUserProfileGetCompleted;
                profileController.GetUserProfile();
            }
        }

        /// <summary>
        /// Unsubscribing first keeps the shared controller from calling this handler again on later
        /// requests. The profile goes into GlobalState before StateListChanged, because
        /// StateListChanged reads it back from there.
        /// </summary>
        void profileController_OnUserProfileGetCompleted(object sender, ProfileEventArgs e)
        {
            profileController.OnUserProfileGetCompleted -= profileController_OnUserProfileGetCompleted;
            GlobalState.SetValue<UserProfile>("/martiniWeb/UserProfile", profileController.m_UserProfile);
            StateListChanged();
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Chooses one of four outcomes: no profile or preferences, no sequenced oneway activity,
        /// sequenced oneway activities without a tuning default, or a tuning default, which then
        /// splits on the provider.
        /// </summary>
        protected override void StateListChanged()
        {
            if (GlobalState.Product.HasCapability(SupportedCapability.FUSION) && !GlobalState.Product.HasCapability(SupportedCapability.HARMONY_TOUCH))
            {
                LeftMargin = "0,0,0,20";
            }
            else
            {
                LeftMargin = "0,0,0,20";
            }

            // Must come before the count on the next lines, since GetUserProfileStationCount reads
            // m_UserProfile through the preference helpers.
            m_UserProfile = GlobalState.GetValue<UserProfile>("/martiniWeb/UserProfile");
            // Read before any branch can overwrite the global provider name, so the branches see
            // the cached value.
            string m_providerName = GlobalState.ActiveRemoteStateInfo.ProviderName;
            // With 3 stations saved for the tuning device and a product maximum of 50, the
            // resource is formatted with 3 and 50; a missing preference entry gives 0.
            AddMoreFavoritesDetailsCount = string.Format(Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.AddMoreFavoritesDetails, GetUserProfileStationCount(), GlobalState.Product.MaxFavoriteChannels);
            if (m_UserProfile!= null && m_UserProfile.preferences != null)
            {                
                if (GlobalState.Account.Activities.Any(a => a.Type == ActivityType.sequenced && a.State == ActivityState.oneway))
                {
                    if (GlobalState.Account.Activities.Any(a => a.Type == ActivityType.sequenced && a.State == ActivityState.oneway && a.IsTuningDefault))
                    {
                        NoActivitySelected = false;
                        IsChangeZipFavoriteSupported = true;
                        IsAddMoreFavoriteSupported = true;
                        IsOrganizeFavoriteSupported = true;
                        // A brace-wrapped provider id shows the NoProvider resource text and
                        // stores it as the provider name, which HandleOrganizeFavorites later
                        // compares against.
                        if (IsNoProvideSelected())
                        {
                            NoProviderSelected = false;
                            UpdateFavoriteChannelDetails(Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.NoProvider);
                            GlobalState.ActiveRemoteStateInfo.ProviderName = Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.NoProvider;
                        }
                        else
                        {
                            NoProviderSelected = true;
                            // A cached name is shown at once; an empty one starts an asynchronous
                            // fetch whose callback fills in the details.
                            if (!string.IsNullOrEmpty(m_providerName))
                            {
                                UpdateFavoriteChannelDetails(m_providerName);
                            }
                            else
                            {
                                // The spinner is hidden by GetProviderChannels when no provider id
                                // exists, or by ProviderChannelGetCompleted otherwise.
                                UIStateHelper.ShowBusy();
                                GetProviderChannels();
                            }
                        }
                    }
                    else
                    {
                        // Only changing the zip or postal code is offered, because no oneway
                        // activity is the tuning default.
                        UpdateFavoriteChannelDetails(m_providerName);
                        NoActivitySelected = false;
                        NoProviderSelected = true;
                        IsChangeZipFavoriteSupported = true;
                        IsAddMoreFavoriteSupported = false;
                        IsOrganizeFavoriteSupported = false;
                    }
                }
                else
                {
                    UpdateFavoriteChannelDetails(m_providerName);
                    UpdateActivityDeletionMessage();
                    NoActivitySelected = true;
                    NoProviderSelected = true;
                    IsChangeZipFavoriteSupported = false;
                    IsAddMoreFavoriteSupported = false;
                    IsOrganizeFavoriteSupported = false;
                }
            }
            else
            {
                // The null check is needed because UpdateFavoriteChannelDetails dereferences
                // m_UserProfile whenever the name is non-empty.
                if (m_UserProfile != null) UpdateFavoriteChannelDetails(m_providerName);
                UpdateActivityDeletionMessage();
                NoActivitySelected = true;
                NoProviderSelected = true;
                IsChangeZipFavoriteSupported = false;
                IsAddMoreFavoriteSupported = false;
                IsOrganizeFavoriteSupported = false;
            }
        }

        /// <summary>
        /// Names an activity only when every activity is a deleted sequenced one; for example, one
        /// deleted sequenced activity gives the device deletion text with its name, and a mix gives
        /// the generic text.
        /// </summary>
        private void UpdateActivityDeletionMessage()
        {
            // This guard matters because All is true on an empty list, and FirstOrDefault would
            // then return null and its Name would throw.
            if (GlobalState.Account.Activities.Count() > 0)
            {
                if (GlobalState.Account.Activities.All(a => a.State == ActivityState.deleted && a.Type == ActivityType.sequenced))
                {
                    ActivityDeletionMessage = string.Format(Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.DeviceDeletionMessage, GlobalState.Account.Activities.Where(a => a.State == ActivityState.deleted && a.Type == ActivityType.sequenced).FirstOrDefault().Name);
                }
                else
                {
                    ActivityDeletionMessage = Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.ActivityDeletionMessage;
                }
            }
            else
            {
                ActivityDeletionMessage = Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.ActivityDeletionMessage;
            }
        }

        /// <summary>
        /// Unlike GetSelectedChannelTuningDeviceId, this takes the first sequenced activity without
        /// checking IsTuningDefault.
        /// </summary>
        private Device SelectedDevice
        {
            get
            {
                Activity channelTuningActivity = GlobalState.Account.Activities.Where(a => a.Type == ActivityType.sequenced).FirstOrDefault();
                return ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.ChangeChannel, channelTuningActivity);
            }
        }

        /// <summary>
        /// Shows busy before navigating; nothing in this class hides it on this path.
        /// </summary>
        public void HandleChangeZipPostalCode()
        {
            UIStateHelper.ShowBusy();
            Messenger.Publish(new WFMNavigationRequest("searchFavoriteChannel"));
        }

        public void HandleAddMoreFavorites()
        {
            UIStateHelper.ShowBusy();
            // The flag is computed before navigation so the favorites view can read
            // ContentNoFavoriteSelected from the shared state.
            SetNoFavoriteChannelSelectedFlag();
            GlobalState.SetValue<string>("/martiniWeb/FavoriteChannelAddMoreFavorite", "AddMoreFavorite");
            Messenger.Publish(new WFMNavigationRequest("favoriteChannels"));
        }

        public void HandleOrganizeFavorites()
        {
            UIStateHelper.ShowBusy();
            SetNoFavoriteChannelSelectedFlag();
            string m_providerName = GlobalState.ActiveRemoteStateInfo.ProviderName;
            // Goes to the favorites list when a supported content country is stored and a real
            // provider is set. Otherwise, including the NoProvider text case, it marks a returning
            // user and opens the organize view.
            if (GlobalState.GetValue<ContentCountry>("/martiniWeb/ContentFavoriteSupportedCountry") != null && m_providerName != Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.NoProvider)
            {
                GlobalState.SetValue<string>("/martiniWeb/FavoriteChannelAddMoreFavorite", "AddMoreFavorite");
                Messenger.Publish(new WFMNavigationRequest("favoriteChannels"));
            }
            else
            {
                GlobalState.SetValue<string>("/martiniWeb/OrganizeChannelReturningUser", "OrganizeChannels");
                Messenger.Publish(new WFMNavigationRequest("organizeFavoriteChannels"));
            }            
        }

        public void HandleChannelSurfClick()
        {
            UIStateHelper.ShowBusy();
            Messenger.Publish(new WFMNavigationRequest("channelSurf"));
        }

        /// <summary>
        /// An empty provider id means there is nothing to fetch, so the spinner shown by
        /// StateListChanged is hidden here.
        /// </summary>
        private void GetProviderChannels()
        {
            string m_providerId = GetSelectedProviderId();
            if (!string.IsNullOrEmpty(m_providerId))
            {
                ContentManager.GetProviderChannels(m_providerId, ProviderChannelGetCompleted);
            }
            else
            {
                UIStateHelper.HideBusy();
            }
        }

        /// <summary>
        /// A non-OK status or null provider leaves the details unchanged but still hides busy. On
        /// success the name is cached globally so the next StateListChanged skips this fetch.
        /// </summary>
        private void ProviderChannelGetCompleted(Provider provider, System.Net.HttpStatusCode statusCode)
        {
            if (statusCode == System.Net.HttpStatusCode.OK && provider != null)
            {
                UpdateFavoriteChannelDetails(provider.name);
                GlobalState.ActiveRemoteStateInfo.ProviderName = provider.name;
            }
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Counts the stations of the first entry the dictionary enumerates; a missing dictionary,
        /// entry, value or station list all give 0.
        /// </summary>
        private int GetUserProfileStationCount()
        {
            int stationCount = 0;
            Dictionary<string, UserService> userServiceForSelectedChannelTuningDevice = GetUserServiceWithProviderForSelectedChannelTuningDevice();
            if (userServiceForSelectedChannelTuningDevice != null && userServiceForSelectedChannelTuningDevice.Count > 0)
            {
                UserService userService = userServiceForSelectedChannelTuningDevice.FirstOrDefault().Value;
                if (userService != null && userService.stations != null)
                {
                    stationCount = userService.stations.Count;
                }
            }
            return stationCount;
        }

        /// <summary>
        /// The provider id is the key of the first preference entry for the tuning device, and it
        /// is empty when there is none.
        /// </summary>
        private string GetSelectedProviderId()
        {
            String m_providerId = string.Empty;
            Dictionary<string, UserService> userServiceForSelectedChannelTuningDevice = GetUserServiceWithProviderForSelectedChannelTuningDevice();
            if (userServiceForSelectedChannelTuningDevice != null && userServiceForSelectedChannelTuningDevice.Count > 0)
            {
                m_providerId = userServiceForSelectedChannelTuningDevice.FirstOrDefault().Key;
            }
            return m_providerId;
        }

        /// <summary>
        /// Returns null unless the profile has preferences and they contain the device's id as
        /// text, so device id 42 looks up the key "42".
        /// </summary>
        private Dictionary<string, UserService> GetUserServiceWithProviderForSelectedChannelTuningDevice()
        {
            Dictionary<string, UserService> userSelectedPreferencesForDevice = null;
            Device tvDevice = GetSelectedChannelTuningDeviceId();
            if (m_UserProfile != null && m_UserProfile.preferences != null && m_UserProfile.preferences.Count > 0 && tvDevice != null && m_UserProfile.preferences.ContainsKey(tvDevice.Id.Value.ToString()))
            {
                userSelectedPreferencesForDevice = m_UserProfile.preferences[tvDevice.Id.Value.ToString()];
            }
            return userSelectedPreferencesForDevice;
        }

        private Device GetSelectedChannelTuningDeviceId()
        {
            Device device = null;
            // Uses the first sequenced activity marked tuning default, whatever its state. The
            // device is the one holding the ChangeChannel role in it, and null when no such
            // activity exists.
            if (GlobalState.Account.Activities.Any(activity => activity.IsTuningDefault && activity.Type == ActivityType.sequenced))
            {
                Activity channelTuningActivity = GlobalState.Account.Activities.Where(activity => activity.IsTuningDefault && activity.Type == ActivityType.sequenced).FirstOrDefault();
                device = ActivityRolesHelper.GetDeviceAssignedToRole(ActivityRole.ChangeChannel, channelTuningActivity);
            }
            return device;
        }

        /// <summary>
        /// Stores true only when a provider id exists but it has no stations.
        /// </summary>
        private void SetNoFavoriteChannelSelectedFlag()
        {
            GlobalState.ActiveRemoteStateInfo.ContentNoFavoriteSelected = IsFavoriteConfiguredWithNoChannels();
        }

        /// <summary>
        /// Only an id starting with "{" and ending with "}" counts; for example "{x}" is true,
        /// while "123" or an empty id is false.
        /// </summary>
        private bool IsNoProvideSelected()
        {
            bool isNoProviderSelected = false;
            string m_providerId = GetSelectedProviderId();
            if (!string.IsNullOrEmpty(m_providerId) && m_providerId.StartsWith("{") && m_providerId.EndsWith("}"))
            {
                isNoProviderSelected = true;
            }
            return isNoProviderSelected;
        }

        /// <summary>
        /// A null or empty stations list under a non-empty provider key counts as configured with
        /// no channels; no preference entry at all returns false.
        /// </summary>
        public bool IsFavoriteConfiguredWithNoChannels()
        {
            bool isNoFavoriteConfigured = false;
            Dictionary<string, UserService> userServiceForSelectedChannelTuningDevice = GetUserServiceWithProviderForSelectedChannelTuningDevice();
            if (userServiceForSelectedChannelTuningDevice != null && userServiceForSelectedChannelTuningDevice.Count > 0)
            {
                var provider = userServiceForSelectedChannelTuningDevice.FirstOrDefault();
                if (!string.IsNullOrEmpty(provider.Key))
                {
                    if (provider.Value == null || provider.Value.stations == null || provider.Value.stations.Count == 0)
                    {
                        isNoFavoriteConfigured = true;
                    }
                }
            }
            return isNoFavoriteConfigured;
        }

        /// <summary>
        /// True whenever any provider id is stored for the tuning device, whether or not it has
        /// stations.
        /// </summary>
        private bool IsFavoriteConfigured()
        {
            bool isFavoriteConfigured = false;
            if (!string.IsNullOrEmpty(GetSelectedProviderId()))
            {
                isFavoriteConfigured = true;
            }
            return isFavoriteConfigured;
        }

        /// <summary>
        /// Does nothing for an empty name. Otherwise m_UserProfile must be non-null, because
        /// location is dereferenced without a profile check.
        /// </summary>
        private void UpdateFavoriteChannelDetails(string providerName)
        {
            // Used only for the activity name in the format strings; if no activity matches, an
            // empty string takes its place.
            Activity oneWayActivity = GlobalState.Account.Activities.FirstOrDefault(a => a.State == ActivityState.oneway && a.Type == ActivityType.sequenced && a.IsTuningDefault);
            if (!string.IsNullOrEmpty(providerName))
            {
                string m_providerNameGlobalState = GlobalState.ActiveRemoteStateInfo.ProviderName;
                if (m_UserProfile.location != null && m_UserProfile.location.postalCode != null)
                {
                    // Harmony Touch products use the format without the activity name; other
                    // products include it.
                    if (!GlobalState.Product.HasCapability(SupportedCapability.HARMONY_TOUCH))
                    {
                        FavoriteChannelsDetails = string.Format(Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.FavoriteChannelsDetails, oneWayActivity != null ? oneWayActivity.Name : string.Empty, providerName, CountryProvider.GetCountryName(m_UserProfile.location.country), m_UserProfile.location.postalCode);
                    }
                    else
                    {
                        FavoriteChannelsDetails = string.Format(Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.FavoriteChannelsDetailsWithoutActivity, providerName, CountryProvider.GetCountryName(m_UserProfile.location.country), m_UserProfile.location.postalCode);
                    }
                }
                else
                {
                    // Without a postal code the country is still shown when a location exists, and
                    // is left empty when the location is null.
                    FavoriteChannelsDetails = string.Format(Resources.Tasks_Dashboard_Main_HarmonyTouchSelectedFavoriteChannelUserControl.FavoriteChannelsDetailsWithoutPostalCode, oneWayActivity != null ? oneWayActivity.Name : string.Empty, providerName, m_UserProfile.location != null ? CountryProvider.GetCountryName(m_UserProfile.location.country) : string.Empty);
                }
            }
        }
    }
}
