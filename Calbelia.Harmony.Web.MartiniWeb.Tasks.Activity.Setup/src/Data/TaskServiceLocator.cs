/*
 * Exposes each view model and user-control model of the activity setup task as a read-only
 * instance property, so that bindings and code can reach them by property name. Every getter
 * passes straight to the static Get<T>, which asks the object returned by
 * ServiceLocator.GetInstance() for that type. The class keeps no fields or state of its own.
 * Whether two reads return the same instance or a new one therefore depends only on how
 * ServiceLocator resolves each type. Nothing here has to be called in a set order.
 */
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Activity.Setup.Data
{
    /// <summary>
    /// Because the class has no state, any instance gives the same results as any other. Code that
    /// does not need a binding source can call the static Get&lt;T&gt; directly instead.
    /// </summary>
    public class TaskServiceLocator
    {
        #region Task Services

        /// <summary>
        /// Each property resolves its model again on every read, with no caching here. Two reads
        /// return the same object only if ServiceLocator hands back a shared instance for that
        /// type.
        /// </summary>
        public IntroToActivitiesViewModel IntroToActivitiesViewModel
        {
            get { return Get<IntroToActivitiesViewModel>(); }
        }

        public MobileActivityAlertViewModel MobileActivityAlertViewModel
        {
            get { return Get<MobileActivityAlertViewModel>(); }
        }

        public AddStepsToActivityViewModel AddStepsToActivityViewModel
        {
            get { return Get<AddStepsToActivityViewModel>(); }
        }

        public IntroToWatchTvActivityViewModel IntroToWatchTvActivityViewModel
        {
            get { return Get<IntroToWatchTvActivityViewModel>(); }
        }

        /// <summary>
        /// The UserControlModel properties sit beside the ViewModel properties of the same step.
        /// They are resolved separately, so a step's page model and its control model are two
        /// distinct lookups.
        /// </summary>
        public IntroToActivitiesUserControlModel IntroToActivitiesUserControlModel
        {
            get { return Get<IntroToActivitiesUserControlModel>(); }
        }

        public IntroToWatchTvActivityUserControlModel IntroToWatchTvActivityUserControlModel
        {
            get { return Get<IntroToWatchTvActivityUserControlModel>(); }
        }

        /// <summary>
        /// The property name repeats the type name exactly as that type is declared, so a binding
        /// path must use this spelling.
        /// </summary>
        public AddActivtyDeviceSelectorViewModel AddActivtyDeviceSelectorViewModel
        {
            get { return Get<AddActivtyDeviceSelectorViewModel>(); }
        }

        public AddActivityZoneSelectorViewModel AddActivityZoneSelectorViewModel
        {
            get { return Get<AddActivityZoneSelectorViewModel>(); }
        }

        public AddActivityZoneSelectorUserControlModel AddActivityZoneSelectorUserControlModel
        {
            get { return Get<AddActivityZoneSelectorUserControlModel>(); }
        }

        public AddActivitySpeakerSelectorViewModel AddActivitySpeakerSelectorViewModel
        {
            get { return Get<AddActivitySpeakerSelectorViewModel>(); }
        }

        public AddActivitySpeakerSelectorUserControlModel AddActivitySpeakerSelectorUserControlModel
        {
            get { return Get<AddActivitySpeakerSelectorUserControlModel>(); }
        }

        public AddActivityStartingChannelSelectorViewModel AddActivityStartingChannelSelectorViewModel
        {
            get { return Get<AddActivityStartingChannelSelectorViewModel>(); }
        }

        public AddActivityStartingChannelSelectorUserControlModel AddActivityStartingChannelSelectorUserControlModel
        {
            get { return Get<AddActivityStartingChannelSelectorUserControlModel>(); }
        }

        public AddActivtyDeviceSelectorUserControlModel AddActivtyDeviceSelectorUserControlModel
        {
            get { return Get<AddActivtyDeviceSelectorUserControlModel>(); }
        }

        public IntroToInputsViewModel IntroToInputsViewModel
        {
            get { return Get<IntroToInputsViewModel>(); }
        }

        public IntroToInputsUserControlModel IntroToInputsUserControlModel
        {
            get { return Get<IntroToInputsUserControlModel>(); }
        }

        public SummaryOfActivitiesViewModel SummaryOfActivitiesViewModel
        {
            get { return Get<SummaryOfActivitiesViewModel>(); }
        }

        public SummaryOfActivitiesUserControlModel SummaryOfActivitiesUserControlModel
        {
            get { return Get<SummaryOfActivitiesUserControlModel>(); }
        }

        public SelectInputViewModel SelectInputViewModel
        {
            get { return Get<SelectInputViewModel>(); }
        }

        public ActiveInputViewModel ActiveInputViewModel
        {
            get { return Get<ActiveInputViewModel>(); }
        }

        public SelectInputUserControlModel SelectInputUserControlModel
        {
            get { return Get<SelectInputUserControlModel>(); }
        }

        public ActiveInputUserControlModel ActiveInputUserControlModel
        {
            get { return Get<ActiveInputUserControlModel>(); }
        }

        public ActivitySettingsConfirmationViewModel ActivitySettingsConfirmationViewModel
        {
            get { return Get<ActivitySettingsConfirmationViewModel>(); }
        }

        public DeviceSelectorForActivityRoleViewModel DeviceSelectorForActivityRoleViewModel
        {
            get { return Get<DeviceSelectorForActivityRoleViewModel>(); }
        }

        public ChangeActivityNameViewModel ChangeActivityNameViewModel
        {
            get { return Get<ChangeActivityNameViewModel>(); }
        }

        public ActivityTypeSelectorViewModel ActivityTypeSelectorViewModel
        {
            get { return Get<ActivityTypeSelectorViewModel>(); }
        }

        public LoginToSpeakerViewModel LoginToSpeakerViewModel
        {
            // This is the last lookup in the region. A new step's model gets a property of the
            // same Get<T> form added here.
            get { return Get<LoginToSpeakerViewModel>(); }
        }        

        #endregion

        /// <summary>
        /// Resolution, and any failure for a type that was never registered, is left entirely to
        /// ServiceLocator's Get&lt;T&gt;. This method adds no null check or fallback.
        /// </summary>
        public static T Get<T>()
        {
            return ServiceLocator.GetInstance().Get<T>();
        }

    }
}
