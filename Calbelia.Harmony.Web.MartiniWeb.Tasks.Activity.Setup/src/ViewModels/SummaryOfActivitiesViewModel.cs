/*
 * Backs the activity summary screen. It picks a background image when the account has no
 * activities, and it sets the next button's label, enabled state and the no-activity flag from the
 * remote type, product capabilities and activity states. The constructor subscribes
 * UpdateNextButtonText to UpdateActivityRequest messages, and StateListChanged applies a size
 * preset, the image, the activity counts and the button state, in that order. Activating reloads
 * the available activity types and can redirect into creating a WatchTV activity: an ActivityStore
 * is initialized, saved in task state and then navigated to. State is read from and written to
 * GlobalState, and each bindable setter raises PropertyChanged so the view refreshes.
 */
using System;
using System.Windows.Media;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;
using Calbelia.Harmony.Web.Library.Common;
using Ninject.Core;
using System.Linq;
using System.IO.IsolatedStorage;
using System.Collections.Generic;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    /// <summary>
    /// View model for the activity summary view; it also exposes VerifyActivityMapNavigation, which
    /// picks the next screen from an asynchronous mapping check.
    /// </summary>
    public class SummaryOfActivitiesViewModel : ViewModel
    {
        #region Fields

        /// <summary>
        /// Holds one of the resource labels NextButton, SyncButton or Skip, chosen by
        /// UpdateNextButtonText and SetNextButtonText.
        /// </summary>
        private string m_nextButtonText;
        private string m_HelpText;
        /// <summary>
        /// Set from GlobalState.IsActiveRemoteHarmony350 in StateListChanged and read by both
        /// button-text methods to choose their Harmony350 branch.
        /// </summary>
        private bool m_Harmony350;
		/// <summary>
		/// Starts at 1 so the view is visible; CreateActivityStoreAndNavigate sets it to 0 while a
		/// store initializes and back to 1 in its callback.
		/// </summary>
		private double m_viewOpacity = 1;
        private bool m_IsActivityBackgroundImage;
        private bool m_IsNextEnabled;
        private bool m_NoActivityInfo;
        /// <summary>
        /// Activating casts this to SummaryOfActivitiesUserControlModel with "as", so it must hold
        /// that type before activation or the UpdateViewModel call gets a null reference.
        /// </summary>
        private IGuidableViewModel m_SummaryOfActivitiesUserControlViewModel;
        private ImageSource m_ActivityBackgroundImage;
        /// <summary>
        /// Count of all account activities, filled by ActivityDetails and compared with
        /// NoOfNonSetupActivities in SetNextButtonText.
        /// </summary>
        private int m_TotalNoOfActivities;
        #endregion
        #region Dependency source
        /// <summary>
        /// Injected; Activating calls ReloadAvailableActivityTypes on it, so it must be set before
        /// the view activates.
        /// </summary>
        [Inject]
        public AvailableActivitiesCache ActivitiesCache { get; set; }
        [Inject]
        public IWebContentManager ContentManager { get; set; }
        #endregion

        #region Properties

        public string NextButtonText
        {
            get
            {
                return m_nextButtonText;
            }
            set
            {
                // The equality check skips the change notification when the same label is assigned
                // again.
                if (m_nextButtonText != value)
                {
                    m_nextButtonText = value;
                    RaisePropertyChanged("NextButtonText");
                }
            }
        }
        public string HelpText
        {
            get
            {
                return m_HelpText;
            }
            set
            {
                if (m_HelpText != value)
                {
                    m_HelpText = value;
                    RaisePropertyChanged("HelpText");
                }
            }
        }
        public bool IsHarmony350
        {
            get
            {
                return m_Harmony350;
            }
            set
            {
                if (m_Harmony350 != value)
                {
                    m_Harmony350 = value;
                    RaisePropertyChanged("IsHarmony350");
                }
            }
        }
        public double ViewOpacity
        {
            get
            {
                return m_viewOpacity;
            }
            set
            {
                if (m_viewOpacity != value)
                {
                    m_viewOpacity = value;
                    RaisePropertyChanged("ViewOpacity");
                }
            }
        }
        /// <summary>
        /// Computed on each read and never raises a change notification, so bindings only see a new
        /// value when something else refreshes them; a null activity list counts as having no
        /// WatchTV activity.
        /// </summary>
        public bool HasWatchTVActivity
        {
            get
            {
                if (GlobalState.Account.Activities == null) return false;
                return GlobalState.Account.Activities.Where(a => a.Type == ActivityType.WatchTV).Count() > 0;
            }
        }

        public bool IsActivityBackgroundImage
        {
            get { return m_IsActivityBackgroundImage; }
            set
            {
                if (m_IsActivityBackgroundImage != value)
                {
                    m_IsActivityBackgroundImage = value;
                    RaisePropertyChanged("IsActivityBackgroundImage");
                }
            }
        }

        /// <summary>
        /// Unlike the text setters, this raises PropertyChanged on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        public bool IsNextEnabled
        {
            get { return m_IsNextEnabled; }
            set
            {
                m_IsNextEnabled = value;
                RaisePropertyChanged("IsNextEnabled");
            }
        }

        /// <summary>
        /// When true, the view shows the no-activities information; set together with IsNextEnabled
        /// by both button-text methods.
        /// </summary>
        public bool NoActivityInfo
        {
            get { return m_NoActivityInfo; }
            set
            {
                m_NoActivityInfo = value;
                RaisePropertyChanged("NoActivityInfo");
            }
        }

        /// <summary>
        /// The setter stores the new model without raising PropertyChanged, so a binding to this
        /// property does not refresh when it is replaced.
        /// </summary>
        public IGuidableViewModel SummaryOfActivitiesUserControlViewModel
        {
            get { return m_SummaryOfActivitiesUserControlViewModel; }
            set
            {
                if (m_SummaryOfActivitiesUserControlViewModel != value)
                {
                    m_SummaryOfActivitiesUserControlViewModel = value;
                }
            }
        }

        /// <summary>
        /// Assigned only by ValidateBackgroundImage, and only when the account has no activities;
        /// otherwise just IsActivityBackgroundImage is cleared.
        /// </summary>
        public ImageSource ActivityBackgroundImage
        {
            get { return m_ActivityBackgroundImage; }
            set
            {
                m_ActivityBackgroundImage = value;
                RaisePropertyChanged("ActivityBackgroundImage");
            }
        }

        public int TotalNoOfActivities
        {
            get { return m_TotalNoOfActivities; }
            set
            {
                m_TotalNoOfActivities = value;
                RaisePropertyChanged("TotalNoOfActivities");
            }
        }

        private string m_BackgroudImageHeight;
        /// <summary>
        /// Size strings are bound by the view and set by StateListChanged to one of two presets,
        /// 757 by 356 or 858 by 403.
        /// </summary>
        public string BackgroudImageHeight
        {
            get { return m_BackgroudImageHeight; }
            set 
            {
                m_BackgroudImageHeight = value;
                RaisePropertyChanged("BackgroudImageHeight");
            }
        }

        private string m_BackgroudImageWidth;
        public string BackgroudImageWidth
        {
            get { return m_BackgroudImageWidth; }
            set 
            {
                m_BackgroudImageWidth = value;
                RaisePropertyChanged("BackgroudImageWidth");
            }
        }

        private string m_BackgroudImageMargin;
        public string BackgroudImageMargin
        {
            get { return m_BackgroudImageMargin; }
            set
            {
                m_BackgroudImageMargin = value;
                RaisePropertyChanged("BackgroudImageMargin");
            }
        }

        private int m_NoOfNonSetupActivities;
        /// <summary>
        /// Counts activities in the Ready state; when it equals TotalNoOfActivities, no activity is
        /// in any other state.
        /// </summary>
        public int NoOfNonSetupActivities
        {
            get { return m_NoOfNonSetupActivities; }
            set 
            {
                m_NoOfNonSetupActivities = value;
                RaisePropertyChanged("NoOfNonSetupActivities");
            }
        }

        private string m_AddActivity;
        public string AddActivity
        {
            get { return m_AddActivity; }
            set
            {
                if (m_AddActivity != value)
                {
                    m_AddActivity = value;
                    RaisePropertyChanged("AddActivity");
                }
            }
        }
        #endregion

        /// <summary>
        /// Any UpdateActivityRequest published on the messenger recomputes the image and button
        /// state through UpdateNextButtonText.
        /// </summary>
        public SummaryOfActivitiesViewModel()
        {

            Messenger.Subscribe<UpdateActivityRequest>(UpdateNextButtonText);
      }

        #region Protected Methods
        /// <summary>
        /// Runs the base activation first, then tags the task and clears the per-device input
        /// selection so selections from a previous pass are not reused.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            TaskName = TaskNames.Activity;
            // Clear the input selected dictionary
            GlobalState.SetValue<Dictionary<Device, bool>>("temp/AcitivtyInputSelected", null);
        }

        /// <summary>
        /// The busy indicator is shown before the asynchronous reload; all decisions below run in
        /// the reload callback, after the available activity types are known.
        /// </summary>
        protected override void Activating()
        {
            UIStateHelper.ShowBusy();
            ActivitiesCache.ReloadAvailableActivityTypes(() =>
            {               
                // Flag in global state asking for a WatchTV activity to be added on valid devices.
                bool anyWatchTV = State[StateType.GlobalState].GetState<bool>("AddWatchTvOnValidDevices");

                GlobalState.GetValue<bool>("CancelledActivity");

                string nextUri = string.Empty;

                // The two conditions differ only on APIEnabled, so at most one of them runs; for
                // example an APIEnabled product with the flag set and no WatchTV activity resolves
                // "AddActivityIcon".
                if (GlobalState.Product.HasCapability(SupportedCapability.APIEnabled) && anyWatchTV && !HasWatchTVActivity)
                {
                    nextUri = NavigationController.ResolveNavigation(this, "AddActivityIcon");
                    // The store is created only when the controller resolves the request to the
                    // same target; any other resolved target is ignored here.
                    if (nextUri == "AddActivityIcon") CreateActivityStoreAndNavigate("AddActivityIcon");
                }

            // Same check for products without APIEnabled, which go through the "AddWatchTv" target
            // instead.
            if ((!GlobalState.Product.HasCapability(SupportedCapability.APIEnabled)) && anyWatchTV && !HasWatchTVActivity)
            {
                nextUri = NavigationController.ResolveNavigation(this, "AddWatchTv");
                if (nextUri == "AddWatchTv") CreateActivityStoreAndNavigate("AddWatchTv");
            }

                // Now update the VM once the new activity/activities are added
                (SummaryOfActivitiesUserControlViewModel as SummaryOfActivitiesUserControlModel).UpdateViewModel();
            });
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Branches are tried in order and the first match wins. For example, a SmartControl remote
        /// with no activities gets the NextButton label, disabled, with NoActivityInfo set. The
        /// account's activity list must be non-null here, unlike in HasWatchTVActivity, which
        /// checks for null.
        /// </summary>
        public void UpdateNextButtonText(UpdateActivityRequest obj)
        {
            // The image is refreshed first so it follows the activity count after an update.
            ValidateBackgroundImage();

            if (GlobalState.Account.Activities.Any(a => a.Type == ActivityType.FromDevice && a.State == ActivityState.Setup))
            {
                // Molson Changes
                if (GlobalState.IsActiveRemoteHarmonySmartControl() && GlobalState.Account.Activities.Count == 0)
                {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.SyncButton;
                    IsNextEnabled = false;
                    NoActivityInfo = true;

                }
                else
                {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton;
                    IsNextEnabled = true;
                    NoActivityInfo = false;                    
                }
           }
            else if (GlobalState.IsActiveRemoteHarmonySmartControl() && GlobalState.Account.Activities.Count == 0)
            {
                NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton;
                IsNextEnabled = false;
                NoActivityInfo = true;

            }
            else if (GlobalState.IsActiveRemoteHarmonySmartControl() && GlobalState.Account.Activities.Any(a => a.Type == ActivityType.Turnoff && a.State == ActivityState.Setup))
            {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton;
                    IsNextEnabled = true;
                    NoActivityInfo = false;
         
            }
            else if (GlobalState.IsActiveRemoteHarmonySmartControl() && GlobalState.Account.Activities.Any(a => a.State == ActivityState.Setup))
            {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton;
                    IsNextEnabled = true;
                    NoActivityInfo = false;
            } 
            else if (IsHarmony350)
            {
                  IsNextEnabled = true;
                  if (GlobalState.Account.Activities.Count == 0)
                  {
                      NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.Skip;
                  }
                  else
                  {
                      NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.SyncButton;
                  }
            }
            else if (GlobalState.IsActiveRemoteMolson() && GlobalState.Product.HasCapability(SupportedCapability.Mode_Activity))
            {                        
                        NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton;
            }            
            else
            {
                NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.SyncButton;
            }
        }

        /// <summary>
        /// Clears both display flags and re-arms default casing before starting WatchTV store
        /// creation under the given navigation target.
        /// </summary>
        private void CreateActivityStoreAndNavigate(string navigationConstant)
        {
            // Clear the state before creating the activity store
            Messenger.Publish(new DisplayRequestMessages() { NoActivitiyAvailable = false, MoreActivitiesAvailable = false });
            // The flag is only reset when it is currently set, so the default casing runs again
            // for the new WatchTV activity.
            if (GlobalState.GetValue<bool>("/martiniWeb/activityDefaultCasingHandled"))
            {
                // reset the default casing so that it is handled again for the new WatchTV activity
                GlobalState.SetValue<bool>("/martiniWeb/activityDefaultCasingHandled", false);
            }
            CreateActivityStoreAndNavigate(Calbelia.Harmony.Web.Data.Web.ActivityType.WatchTV, navigationConstant);
        }

        /// <summary>
        /// Picks the layout preset for the active remote: a Harmony350 remote gets 757 by 356 and
        /// no help text, any other remote gets 858 by 403 and the help label, both with a 40 top
        /// margin.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            IsHarmony350 = GlobalState.IsActiveRemoteHarmony350();
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                BackgroudImageHeight = "356";
                BackgroudImageWidth = "757";
                BackgroudImageMargin = "0,40,0,0";
                HelpText = string.Empty;
            }
            else
            {
                BackgroudImageHeight = "403";
                BackgroudImageWidth = "858";
                BackgroudImageMargin = "0,40,0,0";
                HelpText = Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources.Tasks_Activity_Setup_SummaryOfActivitiesView.HelpLabel;
            }
            Account account = GetStateValue<Account>(StateType.TaskState, "/martiniWeb/account");
            string productIdentifier = string.Empty;
            if (GlobalState.Product != null && !string.IsNullOrEmpty(GlobalState.Product.ProductIdentifier))
            {
                productIdentifier = GlobalState.Product.ProductIdentifier;
            }
            // ActivityDetails must run before SetNextButtonText, because that method compares the
            // two counts it fills in.
            ValidateBackgroundImage();
            ActivityDetails();
            base.StateListChanged();
            SetNextButtonText();
        }

        /// <summary>
        /// Example: five activities with three Ready give TotalNoOfActivities 5 and
        /// NoOfNonSetupActivities 3.
        /// </summary>
        private void ActivityDetails()
        {
            TotalNoOfActivities = GlobalState.Account.Activities.Count();
            NoOfNonSetupActivities = GlobalState.Account.Activities.Count(a => a.State == ActivityState.Ready);
        }

        /// <summary>
        /// The product identifier stays empty when there is no product or identifier. With no
        /// activities, the first matching product family, identifier or capability check appends
        /// its image file name to the component folder path.
        /// </summary>
        private void ValidateBackgroundImage()
        {
            string pi = string.Empty;

            if ((null != GlobalState.Product && !string.IsNullOrEmpty(GlobalState.Product.ProductIdentifier)))
            {
                pi = GlobalState.Product.ProductIdentifier;
            }
            if (GlobalState.Account.Activities.Count == 0)
            {
                string baseUri = "/Web.MartiniWeb.Tasks.Activity.Setup;Component/Assets/Images/";
                if (GlobalState.ProductIdentifierToProductFamily(pi).Equals(RemoteInfoConstants.ProductFamily.HarmonyTouch))
                {
                    baseUri = baseUri + "learnactivity_bg_HarmonyTouch.png";
                }                
                else if (pi.Equals("106.111") || pi.Equals("112"))
                {
                    // A suffix from the active remote is inserted into the file name, so each
                    // variant needs a matching image asset.
                    string imageStr = GlobalState.ProImageString(GlobalState.Account.ActiveRemote);
                    baseUri = baseUri + "learnactivity_bg_HarmonyElite" + imageStr + ".png";
                }
                else if (GlobalState.ProductIdentifierToProductFamily(pi).Equals(RemoteInfoConstants.ProductFamily.HarmonyUltimate))
                {
                    baseUri = baseUri + "learnactivity_bg_HarmonyUltimate.png";
                }
                else if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.DoNotShowWatchTv))
                {
                    baseUri = baseUri + "learnactivity_bg_HarmonySmartControl.png";
                }
                else if (GlobalState.ProductIdentifierToProductFamily(pi).Equals(RemoteInfoConstants.ProductFamily.Enchilada))
                {
                    baseUri = baseUri + "learn_activity_templeton.png";
                }

                IsActivityBackgroundImage = true;
                // The ";Component/" path names an image packaged as a resource in that assembly,
                // so RelativeOrAbsolute resolves it as a relative URI.
                ActivityBackgroundImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(baseUri, UriKind.RelativeOrAbsolute));
            }
            else
            {
                IsActivityBackgroundImage = false;
            }
        }

        /// <summary>
        /// Sets the button after a state change. Touch remotes, and hub-mode remotes in an Ultimate
        /// configuration, are handled first and return early. For the remaining remotes, the
        /// SmartControl, Harmony350, Molson and default checks follow in that order.
        /// </summary>
        private void SetNextButtonText()
        {
            if (GlobalState.IsActiveRemoteHarmonyTouch() || (GlobalState.ActiveRemote.Mode == (int)RemoteMode.Hub && GlobalState.IsHarmonyUltimateConfiguration))
            {
                // Next is chosen when a device activity still needs setup, or when a
                // hub-configuration product reports at least one device or group; otherwise Sync,
                // enabled either way.
                if (GlobalState.Account.Activities.Any(a => (a.Type == ActivityType.FromDevice && a.State == ActivityState.Setup)) ||
                    (GlobalState.Product.HasCapability(SupportedCapability.HarmonyHubConfiguration) &&
                      GlobalState.GetHCDevicesAndGroups(false) != null &&
                      GlobalState.GetHCDevicesAndGroups(false).Count > 0))
                {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton;
                    IsNextEnabled = true;
                }
                else
                {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.SyncButton;
                    IsNextEnabled = true;
                }
                return;
            }
            if (GlobalState.IsActiveRemoteHarmonySmartControl())
            {
                // Example: with zero activities both counts are 0, so the disabled Next state is
                // set; with four activities all Ready it is also set, but the checks below then
                // overwrite it.
                if (GlobalState.Account.Activities.Count == 0 || NoOfNonSetupActivities == TotalNoOfActivities)
                {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton;
                    IsNextEnabled = false;
                    NoActivityInfo = true;
                    // Only an account with no activities keeps this state, as in
                    // UpdateNextButtonText; with activities the checks below set the button.
                    if (GlobalState.Account.Activities.Count == 0)
                        return;
                }
            }
            // Here an empty account shows Skip and any other shows Next, both enabled.
            if (IsHarmony350)
            {
                IsNextEnabled = true;
                if (GlobalState.Account.Activities.Count == 0)
                {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.Skip;
                }
                else
                {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton;
                }
            }
            else if (GlobalState.IsActiveRemoteMolson() && GlobalState.Product.HasCapability(SupportedCapability.Mode_Activity))
            {
                // Next while any activity is still in Setup, otherwise Sync.
                if (GlobalState.Account.Activities.Any(a => a.State == ActivityState.Setup))
                {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton;
                }
                else
                {
                    NextButtonText = Tasks_Activity_Setup_SummaryOfActivitiesView.SyncButton;
                }
                IsNextEnabled = true;
                NoActivityInfo = false;
            }
            else
            {
                // Without a product, or without DeviceConfiguration, the label falls back to Sync.
                NextButtonText = GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.DeviceConfiguration) ? Tasks_Activity_Setup_SummaryOfActivitiesView.NextButton : Tasks_Activity_Setup_SummaryOfActivitiesView.SyncButton;
                IsNextEnabled = true;
                NoActivityInfo = false;
            }
        }

        #region StoreCreation
        /// <summary>
        /// Creates an activity store and triggers navigation when complete.
        /// </summary>
        /// <param name="activityType">Type of the activity.</param>
        /// <param name="navigationUri">The navigation URI.</param>
        protected void CreateActivityStoreAndNavigate(ActivityType activityType, string navigationUri)
        { 
             // Hides the view while the store initializes; the callback restores it after
             // navigation.
             ViewOpacity = 0;
          // A fresh store comes from the service locator and is stored in task state under
          // "temp/activityStore" only once initialization completes.
          ActivityStore store = ServiceLocator.GetInstance().Get<ActivityStore>();

          Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy();
                store.Initialize(activityType, () =>
                    {
                        // The store is saved before Navigate so it is already in task state when
                        // the navigation happens.
                        State.Task.SetState<ActivityStore>("temp/activityStore", store);
                        UIStateHelper.HideBusy();
                        Navigate(navigationUri);
						ViewOpacity = 1;
                    });
        }
        #endregion
        
        /// <summary>
        /// Performs an async request to the ActivityModeMapController.
        /// If the corresponding media type controls do not contain activity mode mapping
        /// then it will navigate to another screen (show activities).
        /// </summary>
        public void VerifyActivityMapNavigation()
        {
            // Passes the current remote's skin id; the result arrives asynchronously in
            // OnVerifyActivityMapNavigationCompleted.
            ServiceLocator locator = ServiceLocator.GetInstance();
            ActivityModeMapController actModuleMapContrl = locator.Get<ActivityModeMapController>();

            actModuleMapContrl.VerifyActivityMapNavigation(GlobalState.CurrentRemote.GlobalRemoteSkinId, OnVerifyActivityMapNavigationCompleted);
        }

        /// <summary>
        /// Triggers navigation to the required screen after processing the callback arguments of ActivityModeMapController.
        /// </summary>
        /// <param name="canShowActiviyMapping">Contain flag indicating whether or not the activities can be mapped.</param>
        private void OnVerifyActivityMapNavigationCompleted(bool canShowActiviyMapping)
        {
            // The flag is written to global state before navigating, so it is already stored when
            // either target is reached.
            GlobalState.SetValue<bool>("ActivityModeMap", canShowActiviyMapping);

            if (canShowActiviyMapping)
            {
                Navigate("nextActivityMapping");
            }
            else
            {
                // Without mapping, the "next" target is resolved through the navigation controller
                // instead of being used directly.
                Navigate(NavigationController.ResolveNavigation(this, "next"));
            }
        }



        #endregion
    }
}
