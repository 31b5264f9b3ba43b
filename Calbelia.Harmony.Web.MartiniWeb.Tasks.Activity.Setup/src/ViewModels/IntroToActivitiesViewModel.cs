using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Resources;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Common.Utils;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.Models.Activity;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels
{
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    /// <summary>
    /// ViewModel which provides the activity information
    /// </summary>
    public class IntroToActivitiesViewModel : ViewModel
    {
        /// <summary>
        /// Backing field for step number property
        /// </summary>
        private string m_StepNumber;

        /// <summary>
        /// Backingfield for IsActivityBackgroundImage
        /// </summary>
        private bool m_IsActivityBackgroundImage;

        /// <summary>
        /// Backingfield for ActivityBackgroundImage
        /// </summary>
        private ImageSource m_ActivityBackgroundImage;

        /// <summary>
        /// Backing field for setting the height parameter for the image background based on the remote selection
        /// </summary>
        private string m_BackgroudImageHeight;

        /// <summary>
        /// Backing field for setting the width parameter for the image background based on the remote selection
        /// </summary>
        private string m_BackgroudImageWidth;

        /// <summary>
        /// Backing field for setting the margin parameter for the image background based on the remote selection.
        /// </summary>
        private string m_BackgroudImageMargin;

        #region Bindable Properties

        /// <summary>
        /// Gets or sets the step number property.
        /// </summary>
        /// <value>
        /// The step number property.
        /// </value>
        public string StepNumber
        {
            get { return this.m_StepNumber; }
            set
            {
                if (this.m_StepNumber != value)
                {
                    this.m_StepNumber = value;
                    this.RaisePropertyChanged("StepNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the activity cache.
        /// </summary>
        /// <value>
        /// The activity cache.
        /// </value>
        [Inject]
        public AvailableActivitiesCache ActivityCache { get; set; }

        /// <summary>
        /// Reloads the activity cache and navigates to next
        /// </summary>
        public void ReloadActivityCacheAndNavigateNext()
        {
            UIStateHelper.ShowBusy(); 
            // The busy indicator shown here is hidden only in ProceedToNavigation, so that method
            // must run as the completion callback once the activity types have been reloaded.
            this.ActivityCache.ReloadAvailableActivityTypes(() => ProceedToNavigation());
        }

        /// <summary>
        /// Proceeds to navigation.
        /// </summary>
        public void ProceedToNavigation()
        {
            // A null list leaves the Watch TV flag unset, and navigation still goes ahead.
            ObservableCollection<RecommendedActivity> recommendedAvailableActivityTypes = GlobalState.GetValue<ObservableCollection<RecommendedActivity>>("/temp/recommendedAvailableActivityTypes");
            // A fresh working state is handed to the next step.
            IState workingStateNew = StateFactory.GetStateInstance(StateType.InteractionState, null);
            if (recommendedAvailableActivityTypes != null)
            {
                if (recommendedAvailableActivityTypes.Any(x => x.Type == ActivityType.WatchTV))
                {
                    // The session flag that the activities' summary reads: written only when a
                    // Watch TV activity is recommended.
                    State[StateType.GlobalState].SetState<bool>("AddWatchTvOnValidDevices", true);
                }
            }
            
            // The indicator is hidden before navigating so it does not stay up over the next step.
            UIStateHelper.HideBusy();
            Navigate(this.NavigationController.ResolveNavigation(this, "next"), workingStateNew);
        }

        /// <summary>
        /// Gets the help ID.
        /// </summary>
        /// <value>
        /// The help ID.
        /// </value>
        public string HelpID
        {
            get 
            {
                // Any exception while resolving, including one from the product lookup, falls back
                // to the generic help document.
                try
                {
                    // Olive remotes resolve the document from the product's supported
                    // capabilities, and every other remote gets the Ravenswood document.
                    if (GlobalState.IsActiveRemoteOlive())
                    {
                        return CapabilitiesBasedResourceResolver.ResolveValue(Tasks_Activity_Setup_IntroToActivitiesView.ResourceManager, "HelpDocument", GlobalState.Product.SupportedCapabilities);
                    }
                    return Tasks_Activity_Setup_IntroToActivitiesView.HelpDocumentRavenswood;
                }
                catch
                {
                    return Tasks_Activity_Setup_IntroToActivitiesView.HelpDocument;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the activity background image is shown.
        /// </summary>
        public bool IsActivityBackgroundImage
        {
            get
            {
                return this.m_IsActivityBackgroundImage; 
            }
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
        /// Gets or sets the Activity background image.
        /// </summary>
        public ImageSource ActivityBackgroundImage
        {
            get 
            {
                return this.m_ActivityBackgroundImage;
            }
            set
            {
                if (m_ActivityBackgroundImage != value)
                {
                    m_ActivityBackgroundImage = value;
                    RaisePropertyChanged("ActivityBackgroundImage");
                }
            }
        }
        /// <summary>
        /// Gets or sets the background image height parameter based on the remote type.
        /// </summary>
        public string BackgroudImageHeight
        {
            get 
            {
                return this.m_BackgroudImageHeight; 
            }
            set 
            { 
                // Unlike the step number and image setters, this one raises PropertyChanged even
                // when the value is unchanged.
                this.m_BackgroudImageHeight = value; 
                this.RaisePropertyChanged("BackgroudImageHeight"); 
            }
        }
        /// <summary>
        /// Gets or sets the background image width parameter based on the remote type.
        /// </summary>
        public string BackgroudImageWidth
        {
            get 
            { 
                return this.m_BackgroudImageWidth; 
            }
            set 
            { 
                this.m_BackgroudImageWidth = value; 
                this.RaisePropertyChanged("BackgroudImageWidth"); 
            }
        }
        /// <summary>
        /// Gets or sets the background image margin parameter based on the remote type.
        /// </summary>
        public string BackgroudImageMargin
        {
            get 
            { 
                return this.m_BackgroudImageMargin; 
            }
            set 
            { 
                this.m_BackgroudImageMargin = value; 
                this.RaisePropertyChanged("BackgroudImageMargin"); 
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Activated event to hide progressBarIndicator
        /// </summary>
        protected override void Activated()
        {
            base.Activated();

            // This clears any busy indicator still showing when the step becomes active.
            UIStateHelper.HideBusy();
            TaskName = TaskNames.ActivityTask;
        }

        /// <summary>
        /// Initial logic that needs to happen in the task once
        /// the state values are restored.
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();

            Account account = GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");
            string activeProductIdentifier = string.Empty;

            if (GlobalState.Product != null && !string.IsNullOrEmpty(GlobalState.Product.ProductIdentifier))
            {
                activeProductIdentifier = GlobalState.Product.ProductIdentifier;
            }

            RemoteInfoConstants.ProductFamily activeRemoteIdentifiers = GlobalState.ProductIdentifierToProductFamily(activeProductIdentifier);

            ValidateBackgroundImage();

            // Both sizes keep almost the same aspect ratio: 757/356 is about 2.13 and 858/403 is
            // about 2.13. The 350 image is smaller and sits lower, with a top margin of 80 instead
            // of 40 in the "left,top,right,bottom" form.
            if (GlobalState.IsActiveRemoteHarmony350())
            {
                BackgroudImageHeight = "356";
                BackgroudImageWidth = "757";
                BackgroudImageMargin = "0,80,0,0";
            }
            else
            {
                BackgroudImageHeight = "403";
                BackgroudImageWidth = "858";
                BackgroudImageMargin = "0,40,0,0";
            }
        }

        /// <summary>
        /// method to validate and set background image.
        /// </summary>
        private void ValidateBackgroundImage()
        {
            // With no product or an empty identifier, the family lookups below receive an empty
            // string.
            string activeProductIdentifier = string.Empty;

            if (GlobalState.Product != null && !string.IsNullOrEmpty(GlobalState.Product.ProductIdentifier))
            {
                activeProductIdentifier = GlobalState.Product.ProductIdentifier;
            }

            string activityBackgroundImagePath = "/Web.MartiniWeb.Tasks.Activity.Setup;Component/Assets/Images/";

            // The image is always shown, and only its source varies by remote.
            IsActivityBackgroundImage = true;

            // The checks run in order and the first match wins. Identifier "102" gets the Ultimate
            // image whatever its family, and a DialogManager-capable product gets the Smart
            // Control image before the Enchilada family is tested.
            if (GlobalState.ProductIdentifierToProductFamily(activeProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.HarmonyTouch))
            {
                activityBackgroundImagePath = activityBackgroundImagePath + "learnactivity_bg_HarmonyTouch.png";
            }
            else if (GlobalState.ProductIdentifierToProductFamily(activeProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.Ultimate) || activeProductIdentifier.Equals("102"))
            {
                activityBackgroundImagePath = activityBackgroundImagePath + "learnactivity_bg_HarmonyUltimate.png";
            }
            else if (GlobalState.Product != null && GlobalState.Product.HasCapability(SupportedCapability.DialogManager, false))
            {
                activityBackgroundImagePath = activityBackgroundImagePath + "learnactivity_bg_HarmonySmartControl.png";
            }
            else if (GlobalState.ProductIdentifierToProductFamily(activeProductIdentifier).Equals(RemoteInfoConstants.ProductFamily.Enchilada))
            {
                activityBackgroundImagePath = activityBackgroundImagePath + "learn_activity_templeton.png";
            }
            else if (activeProductIdentifier.Equals("106.111") || activeProductIdentifier.Equals("112"))
            {
                // The Elite file name takes a suffix from ProImageString for the account's active
                // remote, so the variant image must exist under that name.
                activityBackgroundImagePath = activityBackgroundImagePath + "learnactivity_bg_HarmonyElite" + GlobalState.ProImageString(GlobalState.Account.ActiveRemote) + ".png";
            }
            else
            {
                // Remotes that match none of the cases above fall back to this default image, a
                // .jpg rather than a .png.
                activityBackgroundImagePath = activityBackgroundImagePath + "learn-activity_01.jpg";
            }
            // The path names a resource inside the Web.MartiniWeb.Tasks.Activity.Setup assembly,
            // so each image file must be built into that assembly under Assets/Images.
            ActivityBackgroundImage = new BitmapImage(new Uri(activityBackgroundImagePath, UriKind.RelativeOrAbsolute));
        }
        #endregion
    }
}
