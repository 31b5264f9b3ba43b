/*
 * Drives the page where the user picks an activity type to set up. Activating shows a busy
 * indicator, reads the account's existing activities and asks the available-activities cache to
 * reload. If the recommended types include the Nexus Player type and the product has the Android
 * Netflix capability, it first fetches features for input-selection devices and keeps those with
 * an online Netflix input in global state. It then builds empty activities for the recommended
 * types and prefixes names the account already uses. Next initializes an ActivityStore for the
 * chosen type and passes it on through task state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Data;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Res = Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks_Activity_Setup_ActivityTypeSelectorView;
using Calbelia.Harmony.Web.Library.Models.Resources;
using WebActivity = Calbelia.Harmony.Web.Data.Web.Activity;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class ActivityTypeSelectorViewModel : ViewModel
    {
        #region Private Memebers

        private const string WatchNexus = "watch nexus";
        private const string WatchTv = "watch tv";

        private ObservableCollection<WebActivity> m_AvailableActivities;
        private ObservableCollection<WebActivity> m_ExistingActivities;
        private WebActivity m_SelectedActivity;
        private bool m_IsNextButtonEnabled;
        private bool m_AlreadyHasActivities;
        private RelayCommand m_NextCommand;
        #endregion

        #region Properties

        /// <summary>
        /// Filled by Ninject property injection; it must be set before
        /// ReloadAvailableActivityTypesCompleted asks it for device features.
        /// </summary>
        [Inject]
        public IWebUserFeatureManager UserFeatureManager
        {
            get;
            set;
        }

        public ActivityTypeSelectorViewModel()
		{
            this.AvailableActivityCache = TaskServiceLocator.Get<AvailableActivitiesCache>();
            // The Next command runs HandleNextButtonClick; whether it may run is exposed
            // separately through IsNextButtonEnabled.
            this.NextCommand = new RelayCommand(HandleNextButtonClick);
        }

        public AvailableActivitiesCache AvailableActivityCache { get; set; }

        protected override void Activating()
        {
            // The busy indicator shown here is hidden by HandleActivityIconLoaded once an
            // ActivityIconsLoadedMessage arrives.
            UIStateHelper.ShowBusy();
            base.Activating();
            // Unsubscribing first keeps a single handler when the page is activated more than
            // once.
            Messenger.Unsubscribe<ActivityIconsLoadedMessage>(HandleActivityIconLoaded);
            Messenger.Subscribe<ActivityIconsLoadedMessage>(HandleActivityIconLoaded);

            ExistingActivities = GlobalState.Account.Activities;
            // True only for a non-null collection with at least one item, e.g. false for both null
            // and an empty collection.
            AlreadyHasActivities = ExistingActivities != null && ExistingActivities.Count > 0;

            GetAvailableActivities();
        }


        protected override void Deactivated()
        {
            base.Deactivated();
            // Dropping the subscription here means icon messages no longer touch the busy
            // indicator while the page is inactive.
            Messenger.Unsubscribe<ActivityIconsLoadedMessage>(HandleActivityIconLoaded);
        }

        public void HandleActivityIconLoaded( ActivityIconsLoadedMessage obj)
        {
            UIStateHelper.HideBusy();
        }

        private void GetAvailableActivities()
        {
            AvailableActivityCache.ReloadAvailableActivityTypes(ReloadAvailableActivityTypesCompleted);
        }

        private void ReloadAvailableActivityTypesCompleted()
        {
            // The feature lookup happens only when both hold; otherwise the recommendation
            // proceeds at once with no Netflix device data stored.
            if (AvailableActivitiesCache.GetAvailableRecommendedActivityTypes().Any(x => x.Type == ActivityType.WatchNexusPlayer) && 
                GlobalState.Product.HasCapability(SupportedCapability.AndroidNetflixAppControls, false))
            {

                // Picks devices that list InputSelection among their capabilities, whatever its
                // priority.
                var devices = from d in GlobalState.Devices where d.DeviceCapabilitiesWithPriority.Any(dc => dc.DeviceCapability == DeviceCapabilityType.InputSelection) select d;

                var deviceIdList = new ObservableCollection<long>();

                foreach (var device in devices)
                {
                    deviceIdList.Add(device.DeviceId);
                }

                // With no input-selection devices there is nothing to query, so no request is made
                // and no busy indicator is shown.
                if (deviceIdList.Count > 0)
                {
                    UIStateHelper.ShowBusy();
                     UserFeatureManager.GetUserFeaturesAsync(deviceIdList, GetFeaturesComplete, null);
                }
                else
                {
                    ProceedWithRecommendation();
                }
            }
            else
            {
                ProceedWithRecommendation();
            }
        }

        /// <summary>
        /// Completion callback for the feature request; it always ends by building the recommended
        /// list, whether the result is null, filtered or an exception was swallowed.
        /// </summary>
        protected void GetFeaturesComplete(Dictionary<DeviceId, ObservableCollection<DeviceFeature>> result, ResponseData responseData)
        {
            // Pairs with the ShowBusy call made just before the feature request.
            UIStateHelper.HideBusy();
            try
            {
                if (result != null)
                {
                    // Keeps a device when its first InputFeature has an online input whose name
                    // contains netflix in any case, e.g. an online input named Netflix App is
                    // kept, while an offline one is not.
                    var netflixDeviceIds = result.Where(df => df.Value.FirstOrDefault(f => f is InputFeature) != null && ((InputFeature)df.Value.FirstOrDefault(f => f is InputFeature)).AllInputs.Any(i => i.IsOnline && i.InputName.ToLower().Contains("Netflix".ToLower())));
                    // Both queries are lazy, so they are re-evaluated against the dictionary after
                    // every removal.
                    var toRemove = result.Where(df => !netflixDeviceIds.Contains(df));

                    // The step decrements and then increments, so the index stays at zero; each
                    // pass removes the first remaining non-matching entry until Count() reaches
                    // zero.
                    for (int i = 0; i < toRemove.Count(); i--, i++)
                    {
                        result.Remove(toRemove.ElementAt(i).Key);
                    }

                    // Only the filtered result is stored; on a null result or an exception,
                    // GlobalState.AccountAppDevicesWithFeatures is left as it was.
                    GlobalState.AccountAppDevicesWithFeatures = result;
                }
            }
            catch
            {
                // we'll continue as normal if this approach fails
            }

            ProceedWithRecommendation();
        }

        private void ProceedWithRecommendation()
        {
            // The empty activities read the image store's info, which a store loads.
            ServiceLocator.GetInstance().Get<ActivityStore>().GetImageStoreInfo(response =>
            {
                // Runs in the image-store callback, replacing the whole collection with fresh
                // empty activities for the recommended types.
                AvailableActivities = ActivityUtilities.CreateEmptyActivities(AvailableActivitiesCache.GetAvailableRecommendedActivityTypes());
                // Must follow the assignment above, since it edits names in the new
                // AvailableActivities collection.
                UpdateActivityActivityNameInAvailableCollection();
            });
        }

        protected void UpdateActivityActivityNameInAvailableCollection()
        {
            // Without existing activities, every available name is left unprefixed.
            if (ExistingActivities == null)
            {
                return;
            }

            foreach (var availableActivity in AvailableActivities)
            {
                foreach (var existingActivity in ExistingActivities)
                {
                    // For each available activity, only existing activities of the same type are
                    // considered, and each break ensures the prefix is added at most once.
                    if (existingActivity.Type.Equals(availableActivity.Type))
                    {
                        // Other types get the prefix as soon as any existing activity of the same
                        // type is found.
                        if (existingActivity.Type != ActivityType.ListenToSonosRadio && 
                            existingActivity.Type != ActivityType.WatchMovie)
                        {
                            availableActivity.Name = Res.AdditionalText + availableActivity.Name;
                            break;
                        }

                        // For Sonos radio and movie activities, the prefix is added when the
                        // existing activity's default name matches this entry's Name or
                        // SuggestedDisplay; DefaultName keeps the name before prefixing.
                        if (GetDefaultActivityName(existingActivity).Equals(availableActivity.Name) ||
                            GetDefaultActivityName(existingActivity).Equals(availableActivity.SuggestedDisplay))
                        {
                            availableActivity.DefaultName = availableActivity.Name;
                            availableActivity.Name = Res.AdditionalText + availableActivity.Name;
                            break;
                        }

                        // Otherwise the prefix is still added when neither activity is tweaked; if
                        // no existing match satisfies a rule, the name stays unchanged.
                        if (!ActivityUtilities.IsTweakedAcivity(availableActivity) && !ActivityUtilities.IsTweakedAcivity(existingActivity))
                        {
                            availableActivity.Name = Res.AdditionalText + availableActivity.Name;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works out the name an existing activity would carry by default, for comparison in
        /// UpdateActivityActivityNameInAvailableCollection.
        /// </summary>
        private string GetDefaultActivityName(WebActivity activity)
        {
            if (activity == null)
            {
                return string.Empty;
            }
          
            if (activity.Type == ActivityType.ListenToSonosRadio)
            {
                try
                {
                    // A Sonos activity without a ControlsSonosActivityRole keeps its own name.
                    var controlsSonosRole = activity.Roles.Where(r => r is ControlsSonosActivityRole).FirstOrDefault();
                    if (controlsSonosRole == null)
                        return activity.Name;

                    Device device = GlobalState.Account.Devices.FirstOrDefault(d => d.Id != null && d.Id.Value == controlsSonosRole.DeviceId.Value);
                    if (device != null)
                    {
                        // Prefers the auto-detected device name when it is present and non-empty,
                        // e.g. a device named Kitchen gives ListenToSonos formatted with Kitchen.
                        var deviceName = device.AutoDetectedDevice != null && !String.IsNullOrEmpty(device.AutoDetectedDevice.Name) ? device.AutoDetectedDevice.Name : device.Name;
                        return string.Format(ActivityNames.ListenToSonos, deviceName);
                    }
                }
                catch
                {
                }
            }
            else if (activity.Type == ActivityType.WatchMovie)
            {
                try
                {
                    if (activity.Roles != null)
                    {
                        var playMovieRole = activity.Roles.FirstOrDefault(r => r is PlayMovieActivityRole);
                        // Finds the device that plays the movie by matching the role's device id
                        // against GlobalState.Devices.
                        var watchNexusDevice = GlobalState.Devices.FirstOrDefault(d => playMovieRole.DeviceId != null && d.DeviceId == Convert.ToInt64(playMovieRole.DeviceId.Value));

                        if (GlobalState.IsNexusPlayer(watchNexusDevice))
                        {
                            return activity.SuggestedDisplay;
                        }

                        if (GlobalState.IsShieldTV(watchNexusDevice))
                        {
                            return activity.SuggestedDisplay;
                        }
                    }

                    // Movie activities on any other player, or without roles, return an empty
                    // string.
                    return string.Empty;
                }
                catch
                {
                }
            }
            // Reached for all other types, for a Sonos role whose device is not found, and when
            // either branch throws.
            return activity.Name;
        }

        #endregion

        #region Data Methods and Properties

        public ObservableCollection<WebActivity> AvailableActivities
        {
            get
            {
                return m_AvailableActivities;
            }
            set
            {
                // The property setters raise PropertyChanged only when the value actually changes.
                if(m_AvailableActivities != value)
                {
                    m_AvailableActivities = value;
                    RaisePropertyChanged("AvailableActivities");
                }
            }
        }

        public ObservableCollection<WebActivity> ExistingActivities
        {
            get
            {
                return m_ExistingActivities;
            }
            set
            {
                if(m_ExistingActivities != value)
                {
                    m_ExistingActivities = value;
                    RaisePropertyChanged("ExistingActivities");
                }
            }
        }

        public WebActivity SelectedActivity
        {
            get
            {
                return m_SelectedActivity;
            }
            set
            {
                if(m_SelectedActivity != value)
                {
                    m_SelectedActivity = value;
                    // Selecting an item enables Next; clearing the selection disables it.
                    IsNextButtonEnabled = (m_SelectedActivity != null);
                    RaisePropertyChanged("SelectedActivity");
                }
            }
        }

        public bool IsNextButtonEnabled
        {
            get
            {
                return m_IsNextButtonEnabled;
            }
            set
            {
                if(m_IsNextButtonEnabled != value)
                {
                    m_IsNextButtonEnabled = value;
                    RaisePropertyChanged("IsNextButtonEnabled");
                }
            }
        }

        public bool AlreadyHasActivities
        {
            get
            {
                return m_AlreadyHasActivities;
            }
            set
            {
                if(m_AlreadyHasActivities != value)
                {
                    m_AlreadyHasActivities = value;
                    RaisePropertyChanged("AlreadyHasActivities");
                }
            }
        }


        public RelayCommand NextCommand
        {
            get
            {
                return m_NextCommand;
            }
            set
            {
                if (m_NextCommand != value)
                {
                    m_NextCommand = value;
                    RaisePropertyChanged("NextCommand");
                }
            }
        }

        #endregion

        #region Public Methods

        public void HandleNextButtonClick()
        {
            // Reads SelectedActivity directly, so it relies on a selection existing, which is the
            // condition behind IsNextButtonEnabled.
            ActivityType type = SelectedActivity.Type;
            ActivityStore store = ServiceLocator.GetInstance().Get<ActivityStore>();
            // Records the chosen activity and marks the flow as new for later pages to read from
            // global state.
            GlobalState.SetValue("/temp/selectedActivity", SelectedActivity);
            GlobalState.SetValue("temp/ActivitySetupFlow", ActivitySetupFlow.New);
            UIStateHelper.ShowBusy();
            // The store builds its activity for the type asynchronously; the remaining steps run
            // in this callback.
            store.Initialize(type, () =>
            {

                // For tweaked activities, copies the names and image chosen on this page over the
                // ones the store created for the type.
                if (ActivityUtilities.IsTweakedAcivity(SelectedActivity))
                {
                    store.GetActivity().SuggestedDisplay = SelectedActivity.SuggestedDisplay;
                    store.GetActivity().ImageKey = SelectedActivity.ImageKey;
                    store.GetActivity().DefaultName = SelectedActivity.DefaultName;
                    store.GetActivity().Name = SelectedActivity.Name;
                }

                // IntroToInputsViewModel and SelectInputViewModel read the store back from this
                // task-state key when they activate.
                State.Task.SetState("temp/activityStore", store);
                GlobalState.SetValue("/martiniWeb/activityDefaultCasingHandled", false);
                UIStateHelper.HideBusy();
                // Busy is hidden and navigation happens only after the store is ready.
                Navigate("next");
            });
        }
        #endregion
    }
}
