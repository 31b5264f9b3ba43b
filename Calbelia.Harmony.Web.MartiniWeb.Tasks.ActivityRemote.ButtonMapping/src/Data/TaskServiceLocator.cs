/*
 * Maps each of a fixed set of button-mapping view model types to a read-only instance property, so
 * that XAML or other code holding a locator object can reach them by property name. Every property
 * getter forwards to the static generic Get, which asks the object returned by
 * ServiceLocator.GetInstance for the requested type. The locator itself holds no state and caches
 * nothing. Lifetime and sharing of the view models are decided entirely by that container.
 */
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Emulators.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Ninject;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data {
    /// <summary>
    /// Exposes container-resolved view models as instance properties so they can be reached through
    /// a property path.
    /// </summary>
    public class TaskServiceLocator {
        /// <summary>
        /// Each read calls Get again. Whether the same instance comes back depends on how the type
        /// is registered in the container.
        /// </summary>
        public InlineLCDButtonCustomizationViewModel InlineLCDButtonCustomizationViewModel { get { return Get<InlineLCDButtonCustomizationViewModel>(); } }
        /// <summary>
        /// This getter and every one below follow the same pattern as the one above: nothing is
        /// stored here, so each read is a fresh lookup in the container.
        /// </summary>
        public HCButtonMapViewModel HCButtonMapViewModel { get { return Get<HCButtonMapViewModel>(); } }
        public HardButtonsViewModel HardButtonsViewModel { get { return Get<HardButtonsViewModel>(); } }
        public CustomizeHardButtonsViewModel CustomizeHardButtonsViewModel { get { return Get<CustomizeHardButtonsViewModel>(); } }
        public DeviceModeHardButtonsViewModel DeviceModeHardButtonsViewModel { get { return Get<DeviceModeHardButtonsViewModel>(); } }
        public AddSequencesViewModel AddSequencesViewModel { get { return Get<AddSequencesViewModel>(); } }
        /// <summary>
        /// This type is resolved from the emulators view model namespace imported at the top, not
        /// from the main ViewModels namespace.
        /// </summary>
        public MolsonEmulatorUserControlModel MolsonEmulatorUserControlModel { get { return Get<MolsonEmulatorUserControlModel>(); } }
        public ActivityModeMapViewModel ActivityModeMapViewModel { get { return Get<ActivityModeMapViewModel>();} }
        public DeviceModeMapViewModel DeviceModeMapViewModel { get { return Get<DeviceModeMapViewModel>(); } }
        public AddFavoriteChannelsViewModel AddFavoriteChannelsViewModel { get { return Get<AddFavoriteChannelsViewModel>(); } }
        public FavoriteChannelsViewModel FavoriteChannelsViewModel { get { return Get<FavoriteChannelsViewModel>(); } }
        public BrowseFavouriteChannelIconViewModel BrowseFavouriteChannelIconViewModel { get { return Get<BrowseFavouriteChannelIconViewModel>(); } }
        public LCDButtonCustomizationViewModel LCDButtonCustomizationViewModel { get { return Get<LCDButtonCustomizationViewModel>(); } }
        public AddCommandsViewModel AddCommandsViewModel { get { return Get<AddCommandsViewModel>(); } }
        public TeachCommandViewModel TeachCommandViewModel { get { return Get<TeachCommandViewModel>(); } }
        public ActivitiesReorderingViewModel ActivitiesReorderingViewModel { get { return Get<ActivitiesReorderingViewModel>(); } }
        public SlideOutKeypadCustomizationViewModel SlideOutKeypadCustomizationViewModel { get { return Get<SlideOutKeypadCustomizationViewModel>(); } }
        /// <summary>
        /// The type is written with its partial namespace because UserControls.ViewModels is not
        /// among the imported namespaces.
        /// </summary>
        public UserControls.ViewModels.RavenswoodKeypadCustomizationUserControlModel RavenswoodKeypadCustomizationUserControlModel { get { return Get<UserControls.ViewModels.RavenswoodKeypadCustomizationUserControlModel>(); } }
        public ExtraCharSetViewModel ExtraCharSetViewModel { get { return Get<ExtraCharSetViewModel>(); } }
        public DeleteCommandConfirmationViewModel DeleteCommandConfirmationViewModel { get { return Get<DeleteCommandConfirmationViewModel>(); } }
        public MolsonActivityModeMapViewModel MolsonActivityModeMapViewModel { get { return Get<MolsonActivityModeMapViewModel>(); } }

        /// <summary>
        /// Static entry point for code that needs a service without going through a locator
        /// instance.
        /// </summary>
        public static T Get<T>() {
            // GetInstance is called on each request rather than kept in a field, so all properties
            // and direct callers go through whatever locator that call returns at that moment.
            return ServiceLocator.GetInstance().Get<T>();
        }
    }
}
