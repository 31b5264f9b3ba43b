/*
 * Runs the activity-setup step where the user names an activity and, on products with the
 * HarmonyTouch capability, can pick a custom icon image. When the state list changes, the activity
 * store is loaded from interaction or task state. Activating then fills the title, type, existing
 * activities and preview image from that store and, outside the interaction flow, proposes a
 * numbered name that is not yet taken. Each title change runs ValidateActivityName, whose error
 * code goes into the shared errorFlag field and becomes NextButtonStateText when the Next button
 * turns disabled. BrowseImage checks, encodes and attaches an uploaded image to the selected
 * activity, and HandleNextButtonClick writes the trimmed name and the store back to task state
 * before navigating.
 */
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.Controls;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using C1.Silverlight.Imaging;
using Ninject.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;

    public class ChangeActivityNameViewModel : ViewModel
    {
        /// <summary>
        /// OpenUploadImageFileDialog loads every chosen file into this one C1Bitmap instance, and
        /// both the full image and the thumbnail are encoded from it.
        /// </summary>
        C1Bitmap originalBitmap = new C1Bitmap();
        C1Bitmap thumbnailBitmap = new C1Bitmap();
        

        /// <summary>
        /// Ninject property injection; the methods shown work on m_ActivityStore, which is read
        /// from state rather than from this property.
        /// </summary>
        [Inject]
        public Library.Models.Activity.ActivityStore ActivityStore { get; set; }
        

        #region Constants
        private const string PNG_FILE_EXTENSION = ".png";
        #endregion

        public ChangeActivityNameViewModel()
        {
        }

        /// <summary>
        /// The store and the interaction-flow flag are refreshed before the base handler runs, so
        /// anything the base triggers already sees the current store.
        /// </summary>
        protected override void StateListChanged()
        {
            ReplaceActivityStoreFromInteractionState();
            base.StateListChanged();
        }

        /// <summary>
        /// Holds the last code written by ValidateActivityName calls that pass this field: 0
        /// duplicate activity name, 1 blank, 2 starts with "0", 3 equals a device name, -1 valid.
        /// The IsNextButtonEnabled setter reads it to pick the error text.
        /// </summary>
        int errorFlag = -1;

        protected Library.Models.Activity.ActivityStore m_ActivityStore;
        /// <summary>
        /// True when the global setup flow is ActivitySetupFlow.Interaction. It changes the
        /// duplicate-name rule and disables the Previous button.
        /// </summary>
        private Boolean IsInteractionState { get; set; }
        private List<DeviceEx> m_AccountDevices;
        private Boolean m_IsHarmonyTouchSupported = false;
        public List<DeviceEx> AccountDevices
        {
            get { return m_AccountDevices; }
            set
            {
                m_AccountDevices = value;
                RaisePropertyChanged("AccountDevices");
            }
        }

        public bool IsHarmonyTouchSupported
        {
            get { return this.m_IsHarmonyTouchSupported; }
            set
            {
                // Notification fires only on an actual change, so setting the same value again
                // does not refresh bindings.
                if (m_IsHarmonyTouchSupported != value)
                {
                    m_IsHarmonyTouchSupported = value;
                    RaisePropertyChanged("IsHarmonyTouchSupported");
                }
            }


        }

        /// <summary>
        /// A store found in interaction state takes priority and is copied into task state, so
        /// Activating and HandleNextButtonClick, which read or write "temp/activityStore" in task
        /// state, see the same object. Without an interaction copy, the task-state store is used as
        /// is.
        /// </summary>
        private void ReplaceActivityStoreFromInteractionState()
        {
            m_ActivityStore = this.State.Interaction.GetState<Library.Models.Activity.ActivityStore>("temp/activityStore");
            if (m_ActivityStore != null)
            {
                this.State.Task.SetState<Library.Models.Activity.ActivityStore>("temp/activityStore", m_ActivityStore);
            }
            else
            {
                m_ActivityStore = this.State.Task.GetState<Library.Models.Activity.ActivityStore>("temp/activityStore");
            }

            // Outside the interaction flow the Previous button is enabled and the normal header is
            // shown; in the interaction flow the user cannot step back and gets the interaction
            // header.
            IsInteractionState = GlobalState.GetValue<ActivitySetupFlow>("temp/ActivitySetupFlow") == ActivitySetupFlow.Interaction;
            IsPreviousButtonEnabled = !IsInteractionState;
            this.HeaderText = IsInteractionState ? Resources.Tasks_Activity_Setup_ChangeActivityNameView.HeaderTextForInteractionState : Resources.Tasks_Activity_Setup_ChangeActivityNameView.HeaderText;
        }

        protected override void Activating()
        {
            // The base activation runs before any store data is read.
            base.Activating();

            // ActivityStore has already seen replaced from interaction state, so we retrieve from temp/activityStore
            if (m_ActivityStore == null)
            {
                // Fallback for an activation with no store loaded yet. m_ActivityStore must be
                // non-null after this line, because the lines below dereference it without a
                // check.
                m_ActivityStore = this.State.Task.GetState<Library.Models.Activity.ActivityStore>("temp/activityStore");
            }
            // Duplicate-name checks and suffix counting run against this account list, so it must
            // be set before ActivityTitle is assigned below.
            ExistingActivities = GlobalState.Account.Activities;
            IsInvalidImagePopUpDialogOpen = false;
            IsImageChoiceErrorPopupOpen = false;
            SelectedActivity = m_ActivityStore.GetActivity();
            // Setting ActivityTitle runs validation and updates IsNextButtonEnabled straight away,
            // using the existing activities loaded above.
            this.ActivityTitle = m_ActivityStore.ActivityTitle;
            this.ActivityType = m_ActivityStore.ActivityType;

            // GetImageStoreInfoCompleted has an empty body, so nothing here waits on this request.
            // GenerateHarmonyTouchURL reads the image store info from global state instead.
            m_ActivityStore.GetImageStoreInfo(GetImageStoreInfoCompleted);

            if (GlobalState.Product.HasCapability(SupportedCapability.HarmonyTouch))
            {
                // On HarmonyTouch products Previous is disabled in every flow, overriding the
                // value set from the interaction flag.
                PreviousButtonEnabledDisabled();
                // Only the non-guided HarmonyTouch path shows the icon preview and its
                // instructions. The guided path hides icon support and uses the plain instruction
                // text.
                if (!GetStateValue<Boolean>(StateType.GlobalState, "/martiniWeb/isGuided"))
                {
                    IsHarmonyTouchSupported = true;
                    GetBitMapImage();
                    ChangeActivityNameInstructionText = Tasks.Activity.Setup.Resources.Tasks_Activity_Setup_ChangeActivityNameView.ChangeActivityNameInstructionTextForActivityIconSupported;
                }
                else
                {
                    IsHarmonyTouchSupported = false;
                    ChangeActivityNameInstructionText = Tasks.Activity.Setup.Resources.Tasks_Activity_Setup_ChangeActivityNameView.ChangeActivityNameInstructionText;
                }
            }

            // IsInteractionState is whatever ReplaceActivityStoreFromInteractionState last set; if
            // that has not run, it keeps its default of false.
            if (!IsInteractionState)
            {
                // Special handling for Listen to Sonos and tweaked activities.
                // Since we always get back a default name from server.
                if (SelectedActivity.Type == ActivityType.ListenToMusic || ActivityUtilities.IsTweakedAcivity(SelectedActivity))
                {
                    // The name is replaced with the DefaultName of the activity stored at
                    // "/temp/selectedActivity", so that entry must be present in global state on
                    // this path.
                    SelectedActivity.Name = GlobalState.GetValue<Activity>("/temp/selectedActivity").DefaultName;
                    this.ActivityTitle = SelectedActivity.Name;
                }

                // In case the number have changed, re-calculate the activityNameSuffix
                int activityNameSuffix = NumberCountForAdditionalActivity();
                // When the stored title is still valid, a new name is computed only if the store's
                // type matches the selected activity's type and at least one such activity already
                // exists (suffix above 1). When the stored title is invalid, a numbered name is
                // always computed.
                if (ValidateActivityName(m_ActivityStore.ActivityTitle, out errorFlag))
                {
                    if (m_ActivityStore.ActivityType.ToString().Equals(SelectedActivity.Type.ToString()) && activityNameSuffix > 1)
                    {
                        ActivityTitle = GetNewNameForActivity(activityNameSuffix);
                    }
                }
                else
                {
                    ActivityTitle = GetNewNameForActivity(activityNameSuffix);
                }
                // The global flag makes this block run once; after it is set to true, later
                // activations skip it.
                if (GlobalState.Product.HasCapability(SupportedCapability.ProperCasingActivityNames) && !GlobalState.GetValue<bool>("/martiniWeb/activityDefaultCasingHandled"))
                {
                    string activityName = this.ActivityTitle;
                    this.ActivityTitle = activityName;
                    GlobalState.SetValue<bool>("/martiniWeb/activityDefaultCasingHandled", true);
                    if (this.ActivityTitle.Contains("skype "))
                        this.ActivityTitle = this.ActivityTitle.Replace("skype ", "Skype ");
                }
            }
        }

        /// <summary>
        /// Returns "" for null. For ListenToMusic it builds the display name from the device behind
        /// the first ControlsSonosActivityRole, preferring the auto-detected device name when that
        /// is non-empty. Any exception, including no such role being present, falls through to
        /// activity.Name.
        /// </summary>
        private string GetDefaultActivityName(Activity activity)
        {
            if (activity == null)
            {
                return string.Empty;
            }

            if (activity.Type == ActivityType.ListenToMusic)
            {
                // If this is Listen to sonos, retreat Sonos device friendly name
                // (including name in imported TH home)and construct proper activity name.
                try
                {
                    // FirstOrDefault returns null when no role matches, and reading DeviceId then
                    // throws; the catch below turns that into the activity.Name fallback.
                    var sonosDeviceId = activity.Roles.Where(r => r is ControlsSonosActivityRole).FirstOrDefault().DeviceId;
                    var sonosDevice = GlobalState.Account.Devices.FirstOrDefault(d => d.Id != null && d.Id.Value == sonosDeviceId.Value);
                    if (sonosDevice != null)
                    {
                        var deviceName = sonosDevice.AutoDetectedDevice != null &&
                            !string.IsNullOrEmpty(sonosDevice.AutoDetectedDevice.Name) ? sonosDevice.AutoDetectedDevice.Name : sonosDevice.Name;
                        return string.Format(Library.Models.Resources.ActivityNames.ListenToSonos, deviceName);
                    }
                }
                catch { };
            }
            return activity.Name;
        }

        /// <summary>
        /// Called on HarmonyTouch products to keep the Previous button disabled in every setup
        /// flow.
        /// </summary>
        private void PreviousButtonEnabledDisabled()
        {
            IsPreviousButtonEnabled = false;
        }

        /// <summary>
        /// Tweaked activities use SuggestedDisplay with spaces removed, for example "Watch Movie"
        /// becomes "WatchMovie". All other activities use the ActivityType enum name. The result
        /// fills the type slot of "Act_{type}_{state}.png".
        /// </summary>
        private string GetActivityTypeForImageName()
        {
            if (ActivityUtilities.IsTweakedAcivity(SelectedActivity))
            {
                return SelectedActivity.SuggestedDisplay.Replace(" ", "");
            }
            else
            {
                return SelectedActivity.Type.ToString();
            }
        }

        /// <summary>
        /// Sets BitMapImage for the preview. On HarmonyTouch products an uploaded image takes
        /// priority over the generated store URL; otherwise the file name from
        /// GenerateMolsonActivityURL is loaded from the asset path.
        /// </summary>
        private void GetBitMapImage()
        {
            string imagePath = string.Empty;
            string assetPath = GlobalState.GetValue<string>("/martiniWeb/ImageAssetPath");
            string imageName = string.Format("Act_{0}_{1}.png", GetActivityTypeForImageName(), SelectedActivity.State.ToString());
            // Adds a trailing slash so the file name can be appended, for example "assets/img"
            // becomes "assets/img/". An empty asset path leaves imagePath as "", and the file name
            // is then used as a relative URI.
            if (!string.IsNullOrEmpty(assetPath) && !string.IsNullOrEmpty(imageName))
            {
                imagePath = assetPath;
                if (!imagePath.EndsWith("/"))
                {
                    imagePath += "/";
                }
            }
            if (GlobalState.Product.HasCapability(SupportedCapability.HarmonyTouch))
            {
                if (UploadedBitMapImage == null)
                {
                    // UriKind.RelativeOrAbsolute accepts either a full store URL or a relative
                    // path.
                    BitMapImage = new BitmapImage(new Uri((GenerateHarmonyTouchURL()), UriKind.RelativeOrAbsolute));
                }
                else
                {
                    BitMapImage = UploadedBitMapImage;
                }
            }
            else
            {
                BitMapImage = new BitmapImage(new Uri((imagePath + GenerateMolsonActivityURL()), UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// Returns a bare file name; GetBitMapImage prefixes it with the asset path.
        /// </summary>
        private string GenerateMolsonActivityURL()
        {

            string imageFileName = string.Empty;
            // Ivp activities whose account copy has a RunCalbeliaGoogleTV role use "WatchGTV" in
            // the type slot instead of the type name.
            if (SelectedActivity.Type == ActivityType.Ivp && HasRunCalbeliaGoogleTVActivityRole())
            {
                // if the activity type is ivp, and it’s a WGTV, we send a instead.
                // this is for molson urls.
                imageFileName = string.Format("Act_{0}_{1}.png", "WatchGTV", SelectedActivity.State.ToString());
            }
            else
            {
                imageFileName = string.Format("Act_{0}_{1}.png", GetActivityTypeForImageName(), SelectedActivity.State.ToString());
            }
            return imageFileName;
        }

        /// <summary>
        /// Requires "/martiniweb/ImageStoreInfo" (key spelled with this casing) in global state,
        /// because ImageStore is dereferenced without a null check. It also caches that value in
        /// the ImageStore property.
        /// </summary>
        private string GenerateHarmonyTouchURL()
        {
            string uri = string.Empty;
            ImageStore = GlobalState.GetValue<ImageStoreInfo>("/martiniweb/ImageStoreInfo");
            string defaultImagePath = ImageStore.UriBase + ImageStore.Path + "/Default/";
            // The activity's own ImageKey is used only when all of these hold: the key is set, the
            // recommended type has a non-blank ImageKey, the activity's key does not contain it,
            // UriBase is non-null, and the activity is not Tweaked. Anything else falls back to
            // "{UriBase}{Path}/Default/Act_{type}_{state}.png".
            if (SelectedActivity.ImageKey != null && SelectedActivity.RecommendedActivityType != null && !string.IsNullOrWhiteSpace(SelectedActivity.RecommendedActivityType.ImageKey) && !SelectedActivity.ImageKey.Contains(SelectedActivity.RecommendedActivityType.ImageKey)
                 && ImageStore.UriBase != null && SelectedActivity.State != ActivityState.Tweaked)
            {
                uri = ImageStore.UriBase + SelectedActivity.ImageKey;
            }
            else
            {
                uri = string.Format("{2}Act_{0}_{1}.png", GetActivityTypeForImageName(), SelectedActivity.State.ToString(), defaultImagePath);
            }

            // if the activity type is ivp, and it’s a WGTV, we send a instead.
            if (SelectedActivity.Type == ActivityType.Ivp && HasRunCalbeliaGoogleTVActivityRole() && SelectedActivity.ImageKey == null)
            {
                uri = string.Format("{2}Act_{0}_{1}.png", "WatchGTV", SelectedActivity.State.ToString(), defaultImagePath);
            }
            return uri;

        }

        /// <summary>
        /// Checks the account's copy of the activity, matched by ActivityId, instead of
        /// SelectedActivity itself. Returns false when no match exists or its Roles is null, and
        /// stops at the first RunCalbeliaGoogleTV role.
        /// </summary>
        private bool HasRunCalbeliaGoogleTVActivityRole()
        {
            bool hasCalbeliaGoogleTVActivityRole = false;
            Activity matchingActivity = GlobalState.Account.Activities.Where(a => a.ActivityId == SelectedActivity.ActivityId).FirstOrDefault();
            if (matchingActivity != null && matchingActivity.Roles != null)
            {
                foreach (AbstractActivityRole role in matchingActivity.Roles)
                {
                    // Check if the activity has google TV activity role
                    if (role.GetRoleType() == ActivityRole.RunCalbeliaGoogleTV)
                    {
                        hasCalbeliaGoogleTVActivityRole = true;
                        break;
                    }
                }
            }
            return hasCalbeliaGoogleTVActivityRole;
        }


        private void GetImageStoreInfoCompleted(ResponseData result) {}


        
        /// <summary>
        /// The suffix counts up from the given value until "Title N" passes validation. If the bare
        /// stored title is valid, that title is returned and the suffix is dropped. Example: title
        /// "Watch TV" with "Watch TV" and "Watch TV 2" already present and suffix 3 gives "Watch TV
        /// 3" valid and "Watch TV" invalid, so the result is "Watch TV 3".
        /// </summary>
        private string GetNewNameForActivity(int activityNameSuffix)
        {
            // Each pass writes to the shared errorFlag field, so after this loop the field
            // reflects the last name tried.
            while (!ValidateActivityName((m_ActivityStore.ActivityTitle + " " + activityNameSuffix).Trim(), out errorFlag))
            {
                activityNameSuffix++;
            }

            if (ValidateActivityName(m_ActivityStore.ActivityTitle.Trim(), out errorFlag))
            {
                return m_ActivityStore.ActivityTitle;
            }
            else
            {
                return m_ActivityStore.ActivityTitle + " " + activityNameSuffix;
            }
        }
        private ImageStoreInfo m_ImageStore;



        /// <summary>
        /// Plain holder with no change notification. It is overwritten from global state by
        /// GenerateHarmonyTouchURL and OpenUploadImageFileDialog.
        /// </summary>
        public ImageStoreInfo ImageStore
        {
            get
            {
                return m_ImageStore;
            }
            set
            {
                m_ImageStore = value;
            }
        }

        private ActivityType m_ActivityType;
        private String m_ActivityTitle;
        private String m_HeaderText;
        private String m_ChangeActivityNameInstructionText;

        /// <summary>
        /// Associated  activity type
        /// </summary>
        public ActivityType ActivityType
        {
            get
            {
                return m_ActivityType;
            }
            // Raises a notification on every set, even when the value is unchanged.
            set
            {
                m_ActivityType = value;
                RaisePropertyChanged("ActivityType");
            }
        }

        /// <summary>
        /// TextBox text value in Name Your Activity view
        /// </summary>
        public String ActivityTitle
        {
            get
            {
                return m_ActivityTitle;
            }
            // Each set revalidates the trimmed value and drives IsNextButtonEnabled, so the value
            // must never be null. Validation writes to the errorFlag field that the Next-button
            // setter reads.
            set
            {
                m_ActivityTitle = value;
                this.RaisePropertyChanged("ActivityTitle");
                IsNextButtonEnabled = ValidateActivityName(value.Trim(), out errorFlag);
            }
        }

        /// <summary>
        /// Header text of the view
        /// </summary>
        public String HeaderText
        {
            get
            {
                return m_HeaderText;
            }
            // Set from ReplaceActivityStoreFromInteractionState, with separate texts for the
            // interaction flow and other flows.
            set
            {
                m_HeaderText = value;
                RaisePropertyChanged("HeaderText");
            }
        }

        /// <summary>
        /// Instruction text of the view, depending on whether activity icons are supported
        /// </summary>
        public String ChangeActivityNameInstructionText
        {
            get
            {
                return m_ChangeActivityNameInstructionText;
            }
            set
            {
                m_ChangeActivityNameInstructionText = value;
                RaisePropertyChanged("ChangeActivityNameInstructionText");
            }
        }

        /// <summary>
        /// Activity selected on Add additional activites view
        /// </summary>
        private Activity m_SelectedActivity;
        public Activity SelectedActivity
        {
            get
            {
                return m_SelectedActivity;
            }
            // Many methods here read this without null checks. Activating fills it from the store
            // before any of them run.
            set
            {
                m_SelectedActivity = value;
                RaisePropertyChanged("SelectedActivity");
            }
        }

        /// <summary>
        /// Calculates how many times this specific type of activity have been added to the account
        /// </summary>
        /// <returns>The number of that specific activity, including counting the passed in activity</returns>
        private int NumberCountForAdditionalActivity()
        {
            if (SelectedActivity.Type == ActivityType.ListenToMusic)
            {
                // Listen to sonos need to consider renaming
                return ExistingActivities.Where(act => act.Type.Equals(SelectedActivity.Type) && GetDefaultActivityName(act).ToLower().Equals(SelectedActivity.Name.ToLower())).Count() + 1;
            }
            else if (ActivityUtilities.IsTweakedAcivity(SelectedActivity))
            {                
                if (ActivityUtilities.IsNexusActivity(SelectedActivity))
                {
                    return ExistingActivities.Where(act => act.Type.Equals(SelectedActivity.Type) && ActivityUtilities.IsNexusActivity(act)).Count() + 1;
                }
                else if (ActivityUtilities.IsShieldActivity(SelectedActivity))
                {
                    return ExistingActivities.Where(act => act.Type.Equals(SelectedActivity.Type) && ActivityUtilities.IsShieldActivity(act)).Count() + 1;
                }
                else if (ActivityUtilities.IsNetflixActivity(SelectedActivity))
                {
                    return ExistingActivities.Where(act => act.Type.Equals(SelectedActivity.Type) && ActivityUtilities.IsNetflixActivity(act)).Count() + 1;
                }
                else
                {
                    // A tweaked activity outside the three named groups is counted against the
                    // untweaked activities of its type, the same way the default case below
                    // counts.
                    return ExistingActivities.Where(act => act.Type.Equals(SelectedActivity.Type) && !ActivityUtilities.IsTweakedAcivity(act)).Count() + 1;
                }
            }
            return ExistingActivities.Where(act => act.Type.Equals(SelectedActivity.Type) && !ActivityUtilities.IsTweakedAcivity(act)).Count() + 1;
        }
        /// <summary>
        /// Determine if activity name is valid under following rules
        /// 1).Duplicated names are not allowed 2).Blank names are not allowed 3).Name should not start with number zero
        /// 4). Device name found the account
        /// <param name="name">Name to be validated</param>
        /// <returns>If valid retrun true, otherwise return false</returns>
        /// </summary>
        private bool ValidateActivityName(String name, out int errorFlag)
        {
            // If navigated to ChangeActivityName state from the State.Interaction,
            // check whether the name is duplicate and not equal to original name.
            if (IsInteractionState)
            {
                // In the interaction flow the activity being renamed may keep its current name: a
                // match is rejected only when its Id differs from SelectedActivity.Id.
                Activity activity = ExistingActivities.Where(act => act.Name.ToLower().Trim().Equals(name.ToLower().Trim())).FirstOrDefault();
                if (activity != null && !activity.Id.Equals(SelectedActivity.Id))
                {
                    errorFlag = 0;
                    return false;
                }
            }
            else if (ExistingActivities.Where(act => act.Name.ToLower().Trim().Equals(name.ToLower().Trim())).Count() > 0)
            {
                errorFlag = 0;
                return false;
            }

            // A null name throws in the checks above before this point, so callers must pass a
            // non-null string.
            if (string.IsNullOrEmpty(name.Trim()))
            {
                errorFlag = 1;
                return false; // empty name
            }
            // The zero check runs on the name exactly as passed in. ActivityTitle trims before
            // calling, but the TextBox handler passes the raw text.
            if (name.StartsWith("0"))
            {
                errorFlag = 2;
                return false; // name starts with 0
            }
            // Also requires every account device to have a non-null Name, since each one is
            // lowercased.
            if (GlobalState.Account.Devices.Where(rr => rr.Name.ToLower().Trim().Equals(name.ToLower().Trim())).Count() > 0)
            {
                errorFlag = 3;
                return false; // same as device name
            }

            errorFlag = -1;
            return true;
        }

        /// <summary>
        /// List view of existing activities
        /// </summary>
        private ObservableCollection<Activity> m_ExistingActivities;
        public ObservableCollection<Activity> ExistingActivities
        {
            get
            {
                return m_ExistingActivities;
            }
            set
            {
                // Assignment compares references, so a new collection with the same content still
                // raises the notification.
                if (m_ExistingActivities != value)
                {
                    m_ExistingActivities = value;
                    this.RaisePropertyChanged("ExistingActivities");
                }
            }
        }
        private bool m_IsNextButtonEnabled = false;
        /// <summary>
        /// Represents the enabled or disable state of the next button
        /// </summary>
        public bool IsNextButtonEnabled
        {
            get
            {
                return this.m_IsNextButtonEnabled;
            }

            // Acts only on a real change. On the switch to disabled it first refreshes
            // NextButtonStateText from the current errorFlag field, so while the button stays
            // disabled a new error does not update the text through this setter.
            set
            {
                if (this.m_IsNextButtonEnabled != value)
                {
                    m_IsNextButtonEnabled = value;

                    if (!value)
                    {
                        ValidationErrorMessage(errorFlag);
                    }
                    RaisePropertyChanged("IsNextButtonEnabled");
                }
            }
        }

        private bool m_IsPreviousButtonEnabled;
        public bool IsPreviousButtonEnabled
        {
            get { return this.m_IsPreviousButtonEnabled; }
            set
            {
                if (this.m_IsPreviousButtonEnabled != value)
                {
                    m_IsPreviousButtonEnabled = value;
                    RaisePropertyChanged("IsPreviousButtonEnabled");
                }
            }
        }

        /// <summary>
        /// Holds the validation message shown for the disabled Next button. It is written only by
        /// ValidationErrorMessage.
        /// </summary>
        private string m_NextButtonStateText = string.Empty;
        public string NextButtonStateText
        {
            get { return m_NextButtonStateText; }
            set
            {
                if (m_NextButtonStateText != value)
                {
                    m_NextButtonStateText = value;
                    this.RaisePropertyChanged("NextButtonStateText");
                }
            }
        }

        private BitmapImage m_BitMapImage;
        /// <summary>
        /// This is the preview the view shows. It is set by GetBitMapImage or, after a successful
        /// upload, to the uploaded image.
        /// </summary>
        public BitmapImage BitMapImage
        {
            get { return m_BitMapImage; }
            set
            {
                if (value != this.BitMapImage)
                {
                    m_BitMapImage = value;
                    this.RaisePropertyChanged("BitMapImage");
                }
            }
        }

        private BitmapImage m_UploadedBitMapImage;
        /// <summary>
        /// Non-null only after a decodable upload. GetBitMapImage then prefers it over the
        /// generated URL.
        /// </summary>
        public BitmapImage UploadedBitMapImage
        {
            get { return m_UploadedBitMapImage; }
            set
            {
                if (value != this.UploadedBitMapImage)
                {
                    m_UploadedBitMapImage = value;
                    this.RaisePropertyChanged("UploadedBitMapImage");
                }
            }

        }

        /// <summary>
        /// JPEG bytes of the last accepted upload. The same array is assigned to
        /// SelectedActivity.ImageData.
        /// </summary>
        private byte[] m_ImageBytesArray;
        public byte[] ImageBytesArray
        {
            get { return m_ImageBytesArray; }
            set { m_ImageBytesArray = value; }
        }
        private byte[] m_ThumbnailImageBytesArray;
        public byte[] ThumbnailImageBytesArray
        {
            get { return m_ThumbnailImageBytesArray; }
            set { m_ThumbnailImageBytesArray = value; }
        }
        private string m_ImageName;
        public string ImageName
        {
            get { return m_ImageName; }
            set
            {
                m_ImageName = value;
                this.RaisePropertyChanged("ImageName");
            }
        }

        /// <summary>
        /// Single-file dialog limited to .jpeg, .jpg and .png files.
        /// </summary>
        private static OpenFileDialog GetBrowseDialog()
        {
            var dialog = new OpenFileDialog
            {
                Filter = String.Format(
                    "{0} (*.jpg, *.png)|*.jpeg;*.jpg;*.png",
                    ""),
                Multiselect = false
            };

            return dialog;
        }

        /// <summary>
        /// Substring checks on the extension, which the caller has already lowercased, for example
        /// ".png" or ".jpeg".
        /// </summary>
        private static bool IsSupportedImageType(string fileExt)
        {
            return fileExt.Contains(".jpg") || fileExt.Contains(".jpeg") || fileExt.Contains(PNG_FILE_EXTENSION);
        }

        private bool IsSelectImageSizeWithinLimits(long size)
        {
            // Accepts strictly fewer than 2,097,152 bytes (2 × 1024 × 1024). A file of exactly
            // that size is rejected.
            return (size < Convert.ToInt64("2097152")); //Less than 2mb
        }

        /// <summary>
        /// The success entry is logged whenever OpenUploadImageFileDialog returns without throwing,
        /// which includes a cancelled dialog and files rejected for size or type.
        /// </summary>
        public void BrowseImage()
        {
            try
            {
                OpenUploadImageFileDialog();
                Library.Common.ClientSideLogger.Log(
                    Library.Common.TargetOperation.HarmonyTouch_ActivitySetup,
                    Library.Common.UserEventType.Info,
                    Library.Common.TargetType.AreaOfScreen,
                    Library.Common.SubType.PAGE,
                    new Library.Common.NameValuePair { Name = "comment", Value = "ChangeActivityNameViewModel:Image has been uploaded successfully." }
                );
            }
            catch (UnauthorizedAccessException uaex)
            {
                // The exception is logged before any user-facing handling in both catch blocks.
                LogException(uaex.Message, uaex.StackTrace);
                if (GlobalState.IsMacSpecificUserVersion)
                {
                    // On that version the busy overlay is hidden on the UI thread and a dedicated
                    // popup is shown instead of an exception dialog.
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        UIStateHelper.HideTopMostBusy();
                    });
                    IsCustomImagePopUpForMavericksOpen = true;
                }
                else
                {
                    // Messages containing "[FileDialog_UserInitiated]" are only logged. Other
                    // failures are rethrown as an ApplicationException with UIKeepAlive set. An
                    // exception thrown inside this catch is not caught by the general catch below.
                    if (!uaex.Message.Contains("[FileDialog_UserInitiated]"))
                    {
                        // The subscription is made before the throw, so closing the resulting
                        // exception dialog reaches HandleExceptionDialogClosedMessage.
                        Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                        throw new Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException()
                        {
                            UIKeepAlive = true,
                            CustomMessage = uaex.Message,
                            ErrorCode = CustomErrorCodes.UploadImageFailed
                        };
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogException(ex.Message, ex.StackTrace);
                if (!ex.Message.Contains("[FileDialog_UserInitiated]"))
                {
                    Messenger.Subscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
                    throw new Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException()
                    {
                        UIKeepAlive = true,
                        CustomMessage = ex.Message,
                        ErrorCode = CustomErrorCodes.UploadImageFailed
                    };
                }
            }
        }

        /// <summary>
        /// One-shot handler: it unsubscribes itself first, so each failed upload produces at most
        /// one busy-hide per subscription made in BrowseImage.
        /// </summary>
        public void HandleExceptionDialogClosedMessage(ExceptionDialogClosedMessage obj)
        {
            Messenger.Unsubscribe<ExceptionDialogClosedMessage>(HandleExceptionDialogClosedMessage);
            UIStateHelper.HideBusy();
        }

        /// <summary>
        /// Validation order: dialog result, then original file size, then extension, then decode,
        /// then encoded size. Each failure returns early, with a popup for size and decode errors
        /// and silently for an unsupported type. Only a fully successful pass changes
        /// SelectedActivity.
        /// </summary>
        public void OpenUploadImageFileDialog()
        {
            var browseDialog = GetBrowseDialog();

            bool? result = browseDialog.ShowDialog();

            // The image store info is refreshed from global state on every attempt, including a
            // cancelled dialog.
            ImageStore = GlobalState.GetValue<ImageStoreInfo>("/martiniweb/ImageStoreInfo");

            // ShowDialog returns a nullable bool; only an explicit true means a file was chosen.
            if (result == true)
            {
                string fileExt = browseDialog.File.Extension.ToLower();

                if (!IsSelectImageSizeWithinLimits(browseDialog.File.Length))//file size> 2MB
                {
                    IsImageChoiceErrorPopupOpen = true;
                    return;
                }
                else if (!IsSupportedImageType(fileExt))
                {
                    return;
                }
                else
                {
                    Stream selectedFileStream = browseDialog.File.OpenRead();
                    try
                    {
                        // A BadImageFormatException opens the invalid-image popup and leaves the
                        // previous upload untouched.
                        originalBitmap.SetStream(selectedFileStream); //throws bad image file           
                    }
                    catch (BadImageFormatException)
                    {
                        IsInvalidImagePopUpDialogOpen = true;
                        return;
                    }
                    // The full image is re-encoded as JPEG with sizes 70, 70 and must still be
                    // under the 2 MB limit.
                    ImageBytesArray = C1ImageResizer.EncodeImageToByteArray(ImageFormat.Jpeg, 70, 70, originalBitmap);
                    if (!IsSelectImageSizeWithinLimits(ImageBytesArray.Length))
                    {
                        IsImageChoiceErrorPopupOpen = true;
                        return;
                    }

                    // The thumbnail uses sizes 31, 31 when the product has the SmallActivityIcon
                    // capability and 38, 38 otherwise.
                    if(GlobalState.Product.HasCapability(Data.Web.SupportedCapability.SmallActivityIcon))
                    {
                        ThumbnailImageBytesArray = C1ImageResizer.EncodeImageToByteArray(ImageFormat.Jpeg, 31, 31, originalBitmap);
                    }
                    else
                    {
                        ThumbnailImageBytesArray = C1ImageResizer.EncodeImageToByteArray(ImageFormat.Jpeg, 38, 38, originalBitmap); //new code for resizing             
                    }                                        

                    // BytesToBitmapImage returns null on decode failure or an empty image and has
                    // already opened the invalid-image popup, so nothing is attached in that case.
                    UploadedBitMapImage = BytesToBitmapImage(ImageBytesArray);
                    if (UploadedBitMapImage != null)
                    {
                        SelectedActivity.ImageData = ImageBytesArray;
                        SelectedActivity.ThumbnailImageData = ThumbnailImageBytesArray;
                        BitMapImage = UploadedBitMapImage;

                        if (GlobalState.Product.HasCapability(SupportedCapability.HarmonyTouch))
                        {
                            // A fresh key "{accountId}_{new GUID}.png" is made on every upload, so
                            // each upload gets a distinct key. It also makes
                            // GenerateHarmonyTouchURL skip its Ivp default override.
                            SelectedActivity.ImageKey = GlobalState.Account.Id.Value.ToString().Trim() + "_" + Guid.NewGuid().ToString() + PNG_FILE_EXTENSION;
                        }
                    }
                }
            }
        }
        private bool m_IsInvalidImagePopUpDialogOpen = false;
        public bool IsInvalidImagePopUpDialogOpen
        {
            get { return m_IsInvalidImagePopUpDialogOpen; }

            set
            {
                m_IsInvalidImagePopUpDialogOpen = value;
                RaisePropertyChanged("IsInvalidImagePopUpDialogOpen");
            }
        }
        private bool m_IsImageChoiceErrorPopupOpen = false;
        public bool IsImageChoiceErrorPopupOpen
        {
            get { return m_IsImageChoiceErrorPopupOpen; }

            set
            {
                m_IsImageChoiceErrorPopupOpen = value;
                RaisePropertyChanged("IsImageChoiceErrorPopupOpen");
            }
        }

        private bool m_IsCustomImagePopUpForMavericksOpen = false;
        public bool IsCustomImagePopUpForMavericksOpen
        {
            get { return m_IsCustomImagePopUpForMavericksOpen; }

            set
            {
                m_IsCustomImagePopUpForMavericksOpen = value;
                RaisePropertyChanged("IsCustomImagePopUpForMavericksOpen");
            }
        }

        /// <summary>
        /// OK only closes the popup; the user can then pick another file.
        /// </summary>
        public void HandleInvalidImagePopUpOkClick()
        {
            IsInvalidImagePopUpDialogOpen = false;
        }

        public void HandleImageChoiceErrorPopupOkClick()
        {
            IsImageChoiceErrorPopupOpen = false;
        }

        /// <summary>
        /// The OK and Cancel handlers below both only close this popup.
        /// </summary>
        public void HandleICustomImagePopUpForMavericksOKClick()
        {
            IsCustomImagePopUpForMavericksOpen = false;
        }
        public void HandleICustomImagePopUpForMavericksCancelClick()
        {
            IsCustomImagePopUpForMavericksOpen = false;
        }
        /// <summary>
        /// Decodes bytes into a BitmapImage. It returns null and opens the invalid-image popup when
        /// SetSource throws or when the result has zero width and height.
        /// </summary>
        private BitmapImage BytesToBitmapImage(byte[] bytes)
        {
            MemoryStream stream = new MemoryStream(bytes);
            BitmapImage bitmapimage = new BitmapImage();
            try
            {
                bitmapimage.SetSource(stream);
            }
            catch (Exception)
            {
                IsInvalidImagePopUpDialogOpen = true;
                return null;
            }
            if (bitmapimage.PixelHeight == 0 && bitmapimage.PixelWidth == 0)
            {
                IsInvalidImagePopUpDialogOpen = true;
                return null;
            }
            return bitmapimage;

        }

        /// <summary>
        /// Reads the whole stream from its current position, then resets Position to 0 so the
        /// stream can be read again. The stream must support Length and seeking, and its length
        /// must fit in an int.
        /// </summary>
        private byte[] StreamToBytes(Stream stream)
        {
            var data = new BinaryReader(stream).ReadBytes((int)stream.Length);
            stream.Position = 0;
            return data;
        }

        /// <summary>
        /// The name is trimmed onto SelectedActivity, then the store and this view model are saved
        /// to task state before Navigate, so the next view can read "temp/activityStore" and
        /// "temp/previousview".
        /// </summary>
        public void HandleNextButtonClick()
        {
            UIStateHelper.ShowBusy();

            // Trim the activity name and set the state
            SelectedActivity.Name = ActivityTitle.Trim();
            this.State.Task.SetState<Library.Models.Activity.ActivityStore>("temp/activityStore", m_ActivityStore);
            UIStateHelper.HideBusy();
            this.State.Task.SetState<ChangeActivityNameViewModel>("temp/previousview", this);
            Navigate("next");
        }

        public void HandlePreviousButtonClick()
        {
            Navigate("previous");
        }
        /// <summary>
        /// Checks whether entered text is valid and enables or disables the next button on Textchanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void ActivityNameTextBox_TextChanged(object sender, Library.Common.TextModifiedEventArgs e)
        {
            // Underscores are stripped from the title here, and KeyDown suppresses the underscore
            // key, so underscores do not reach the saved name through this handler.
            TextBox x = sender as TextBox;
            int errorFlag = -1;
            if (x.Text.Contains("_"))
            {
                ActivityTitle = x.Text.Replace("_", "");
            }
            // This check writes to the local errorFlag declared above, not the field, and its code
            // is passed straight to SetValidation for the error shown on the TextBox.
            IsNextButtonEnabled = ValidateActivityName((sender as TextBox).Text, out errorFlag);
            if (IsNextButtonEnabled)
            {
                x.ClearValidationError();               
            }
            else
            {
                x.SetValidation(ValidationErrorMessage(errorFlag));
                x.RaiseValidationError();
            }
            // Assigning ActivityTitle revalidates through the setter, which updates the shared
            // errorFlag field.
            ActivityTitle = (sender as TextBox).Text;
        }

        public void ActivityNameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the event handled stops an underscore key press from reaching the TextBox.
            if (Library.Common.TextValidator.IsValidUnderscoreKey(e.PlatformKeyCode))
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Provides validation of the name and sets the appropriate text if not valid
        /// </summary>
        private string ValidationErrorMessage(int errorFlag)
        {
            if (errorFlag == 0)
            {
                NextButtonStateText = Resources.Tasks_Activity_Setup_ChangeActivityNameView.ActivityNameAlreadyExistErrorMess;
            }
            else if (errorFlag == 1)
            {
                NextButtonStateText = Resources.Tasks_Activity_Setup_ChangeActivityNameView.EmptyActivityNameErrorMess;

            }
            else if (errorFlag == 2)
            {
                NextButtonStateText = Resources.Tasks_Activity_Setup_ChangeActivityNameView.ActivityNameShouldNotStartWithZeroErrorMess;

            }
            else if (errorFlag == 3)
            {
                NextButtonStateText = Resources.Tasks_Activity_Setup_ChangeActivityNameView.ActivityNameShouldNotSameAsDeviceNameErrorMess;
            }
            return NextButtonStateText;
        }

        /// <summary>
        /// Cancel button implementation in the cancel confirmation control
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        public void CancelConfirmControl_CancelConfirmed(object sender, EventArgs e)
        {
            // In the integration flow the operation is ended through FlaskIntegrationHelper and
            // the "cancel" navigation is skipped.
            if (DeviceOperationHelper.IsFlaskIntegrationFlow())
            {
                FlaskIntegrationHelper.TerminateOperation();
                return;
            }

            Navigate("cancel");
        }

        /// <summary>
        /// Records the exception message and stack trace with the HarmonyTouch_ActivitySetup
        /// operation tag. Both upload catch blocks call it.
        /// </summary>
        private void LogException(string exMessage, string exStackTrace)
        {
            Library.Common.ClientSideLogger.Log(
                Library.Common.TargetOperation.HarmonyTouch_ActivitySetup,
                Library.Common.UserEventType.Info,
                Library.Common.TargetType.AreaOfScreen,
                Library.Common.SubType.Recognized,
                new Library.Common.NameValuePair { Name = "comment", Value = "ChangeActivityNameViewModel:UploadImage;Log" },
                new Library.Common.NameValuePair { Name = "Exception Message", Value = exMessage },
                new Library.Common.NameValuePair { Name = "Exception StackTrace", Value = exStackTrace }
            );
        }
    }
}
