/*
 * Resolves the dashboard task's view models and user controls by delegating each property read to
 * the shared ServiceLocator through the static Get helper. Most properties request one fixed type.
 * Several properties ask GlobalState which remote is active and use that to pick a concrete type.
 * Their checks run in order, so the first match wins. Some control properties return null when no
 * listed remote matches, so callers need to handle a missing control. No instances are stored in
 * this class, so every read goes back to the locator.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data
{
	using System.Windows.Controls;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Data;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Views.DashBoardControls;

	/// <summary>
	/// This is an implementation of a simple service locator. It exposes a property for every
	/// view model and user control of the dashboard task, resolved through the shared service locator.
	/// </summary>
	public class TaskServiceLocator
	{       
		/// <summary>
		/// Gets the devices control view model for the active remote.
		/// </summary>
		public DevicesControlViewModel DevicesControlViewModel
        {
            // The checks run top to bottom and stop at the first true predicate. The final else
            // branch means this property always asks the locator for some device control view
            // model and never returns null on its own.
            get
            {
               // Harmony300 and Harmony200 share one view model. For example, with Harmony200
               // active the first test is true and Harmony300DeviceControlViewModel is requested.
               if (GlobalState.IsActiveRemoteHarmony300() || GlobalState.IsActiveRemoteHarmony200())
                {
					return Get<Harmony300DeviceControlViewModel>();
                }
				else if (GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteOlive() || GlobalState.IsActiveRemoteHarmonyKeyboard() || GlobalState.IsActiveRemoteHarmony350())
                {
                    // Olive is grouped with Molson here, but DevicesUserControl groups Olive with
                    // Revue. The view model and the control chosen for an Olive remote therefore
                    // come from different families.
                    return Get<MolsonDeviceControlViewModel>();
                }
				else if (GlobalState.IsActiveRemoteRevue())
                {
					return Get<HarmonyLinkDeviceControlViewModel>();
                }
				else if (GlobalState.IsActiveRemoteHarmony800())
                {
					return Get<RavenswoodDeviceControlViewModel>();
                }
				else
				{
					// Any remote not matched above gets this type, including any remote type added
					// later, until a new branch is inserted ahead of this else.
					return Get<HarmonyOneDeviceControlViewModel>();
				}
            }
        }

		public ConnectRemoteForFWUpgradeViewModel ConnectRemoteForFWUpgradeViewModel
		{
			get
			{
				return Get<ConnectRemoteForFWUpgradeViewModel>();
			}
		}
        /// <summary>
		/// Gets the Replace Remote Instruction View Model.
		/// </summary>
        public ReplaceRemoteInstructionViewModel ReplaceRemoteInstructionViewModel
        {
			get
			{
                return Get<ReplaceRemoteInstructionViewModel>();
			}
		}

		public Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels.RemoveDevicePopupUserControlModel RemoveDevicePopupUserControlModel
		{
			get
			{
				return Get<Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels.RemoveDevicePopupUserControlModel>();
			}
		}
		

        /// <summary>
		/// Returns the devices view for the active remote.
		/// </summary>        
		public UserControl DevicesUserControl
		{
			// The property is typed as UserControl so each branch can return an unrelated concrete
			// control. The test order and groupings differ from DevicesControlViewModel. This
			// property has its own HarmonyOne check and falls back to
			// HarmonyTouchDevicesUserControl, whereas the view model property falls back to the
			// HarmonyOne type.
			get
			{
                if (GlobalState.IsActiveRemoteHarmony300() || GlobalState.IsActiveRemoteHarmony200())
                {
					return Get<Harmony300DevicesUserControl>();
                }
				else if (GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmonyKeyboard() || GlobalState.IsActiveRemoteHarmony350())
                {
                    return Get<MolsonDevicesUserControl>();
                }
				else if (GlobalState.IsActiveRemoteHarmony800())
                {
					return Get<Harmony800DevicesUserControl>();
                }
				else if (GlobalState.IsActiveRemoteHarmonyOne())
                {
                    // This branch is reached only when none of the Harmony300, 200, Molson,
                    // Keyboard, 350 or 800 checks matched.
                    return Get<HarmonyOneDevicesUserControl>();
                }
				else if (GlobalState.IsActiveRemoteRevue() || GlobalState.IsActiveRemoteOlive())
                {
					return Get<HarmonyLinkDevicesUserControl>();
                }
				else
                {
                    // The fallback covers every remote not tested above, so this property also
                    // never returns null from its own branching.
                    return Get<HarmonyTouchDevicesUserControl>();
                }
			}
		}

		public UserControl SelectedFavoriteChannelUserControl
		{
			get
			{
				// Only a Harmony300 remote gets a control. Every other remote, Harmony200
				// included, gets null, even though DevicesUserControl treats 200 like 300.
				if (GlobalState.IsActiveRemoteHarmony300())
				{
					return Get<Harmony300SelectedFavoriteChannelUserControl>();
				}
				return null;
			}
		}

		public UserControl MolsonNotSetupNoDbFavoriteChannelUserControl
		{
			get
			{				
				// The same three-remote test appears in MolsonSetupNoDbFavoriteChannelUserControl.
				// If the set of remotes changes, both properties need the same change to stay in
				// step.
				if (GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmony800() || GlobalState.IsActiveRemoteHarmonyOne())
				{
					return Get<MolsonNotSetupNoDbFavoriteChannelUserControl>();
				}
				return null;
			}
		}

		public UserControl MolsonSetupNoDbFavoriteChannelUserControl
		{
			get
			{				
				// Mirrors the condition in MolsonNotSetupNoDbFavoriteChannelUserControl. Remotes
				// outside the three listed receive null.
				if (GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmony800() || GlobalState.IsActiveRemoteHarmonyOne())
				{
					return Get<MolsonSetupNoDbFavoriteChannelUserControl>();
				}
				return null;
			}
		}

		/// <summary>
		/// Unlike the Harmony300 favorite-channel controls, this control is requested regardless of
		/// which remote is active.
		/// </summary>
		public UserControl HarmonyTouchSelectedFavoriteChannelUserControl
		{
			get
			{
				return Get<HarmonyTouchSelectedFavoriteChannelUserControl>();
			}
		}

		public HarmonyTouchSelectedFavoriteChannelUserControlModel HarmonyTouchSelectedFavoriteChannelUserControlModel
		{
			get
			{
				return Get<HarmonyTouchSelectedFavoriteChannelUserControlModel>();
			}
		}

		public RemoteGalleryViewModel RemoteGalleryViewModel
		{
			get
			{
				return Get<RemoteGalleryViewModel>();
			}
		}

		public UserControl HarmonyTouchNoSelectedFavoriteChannelUserControl
		{
			get
			{
				return Get<HarmonyTouchNoSelectedFavoriteChannelUserControl>();
			}
		}

		public HarmonyTouchNoSelectedFavoriteChannelUserControlModel HarmonyTouchNoSelectedFavoriteChannelUserControlModel
		{
			get
			{
				return Get<HarmonyTouchNoSelectedFavoriteChannelUserControlModel>();
			}
		}

		public UserControl AskToSelectFavoriteChannelUserControl
		{
			get
			{
				// Returns a control for Harmony300 only and null for every other remote.
				if (GlobalState.IsActiveRemoteHarmony300())
				{
					return Get<Harmony300AskToSelectFavoriteChannelUserControl>();
				}
				return null;
			}
		}

		public UserControl NoSelectionFavoriteChannelUserControl
		{
			get
			{
				// Four different remotes share the Harmony300 control type here. Any remote not
				// listed, such as Harmony800 or Harmony200, gets null.
				if (GlobalState.IsActiveRemoteHarmony300() || GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteHarmonyOne() || GlobalState.IsActiveRemoteHarmony350())
				{
					return Get<Harmony300NoSelectionFavoriteChannelUserControl>();
				}
				return null;
			}
		}

		public RemoteToolbarUserControlModel RemoteToolbarUserControlModel
		{
			get
			{
				return Get<RemoteToolbarUserControlModel>();
			}
		}
		public HarmonyLinkSyncUserControlModel HarmonyLinkSyncUserControlModel
		{
			get
			{
				return Get<HarmonyLinkSyncUserControlModel>();
			}
		}
		public MolsonSetupNoDbFavoriteChannelUserControlModel MolsonSetupNoDbFavoriteChannelUserControlModel
		{
			get
			{
				return Get<MolsonSetupNoDbFavoriteChannelUserControlModel>();
			}
		}

		public ReplaceHubOverviewViewModel ReplaceHubOverviewViewModel
		{
			get
			{
				return Get<ReplaceHubOverviewViewModel>();
			}
		}

		public DashBoardViewModel DashBoardViewModel
		{
			get
			{
				return Get<DashBoardViewModel>();
			}
		}

        public HomeControlViewModel HomeControlViewModel
        {
            get
            {
                return Get<HomeControlViewModel>();
            }
        }

        public SettingsControlViewModel SettingsControlViewModel
        {
            get
            {
                return Get<SettingsControlViewModel>();
            }
		}

		public GenericUpgradeControlViewModel GenericUpgradeControlViewModel
		{
			get
			{
				return Get<GenericUpgradeControlViewModel>();
			}
		}

        /// <summary>
        /// The return type is the base ViewModel rather than the concrete class, matching
        /// ButtonsControlViewModel, whose branches return different types.
        /// </summary>
        public ViewModel ButtonsGuideControlViewModel
        {
            get
            {
                return Get<ButtonsGuideControlViewModel>();
            }
        }

        /// <summary>
        /// Typed as ViewModel because the two branches return different classes.
        /// </summary>
        public ViewModel ButtonsControlViewModel
        {
            get
            {
				// Harmony800 is the only remote routed to the alternate buttons view model. Every
				// other remote receives ButtonsControlViewModel.
				if (GlobalState.IsActiveRemoteHarmony800())
				{
					return Get<RavenswoodButtonsControlViewModel>();
				}
                return Get<ButtonsControlViewModel>();
            }
        }
        
		public ActivityControlViewModel ActivityControlViewModel
		{
			get
			{
				return Get<ActivityControlViewModel>();
			}
		}
		
		public FavoritesControlViewModel FavoritesControlViewModel
		{
			get
			{
				return Get<FavoritesControlViewModel>();
			}
		}
		public PairControllerViewModel PairControllerViewModel
		{
			get { return Get<PairControllerViewModel>(); }
		}

		public PairControllerSuccessViewModel PairControllerSuccessViewModel
		{
			get { return Get<PairControllerSuccessViewModel>(); }
		}

		/// <summary>
		/// The EMEA and AMR models are returned for any remote, while their user controls further
		/// down are returned only for Harmony300.
		/// </summary>
		public FavoriteChannelsEmeaUserControlModel FavoriteChannelsEmeaUserControlModel
		{
			get { return Get<FavoriteChannelsEmeaUserControlModel>(); }
		}

		public FavoriteChannelsAmrUserControlModel FavoriteChannelsAmrUserControlModel
		{
			get { return Get<FavoriteChannelsAmrUserControlModel>(); }
		}

		public UserControl FavoriteChannelsAmrUserControl
		{
			get
			{
				// Non-Harmony300 remotes get null, so a view binding this control shows nothing
				// for them.
				if (GlobalState.IsActiveRemoteHarmony300())
				{
					return Get<FavoriteChannelsAmrUserControl>();
				}
				return null;
			}
		}

		public UserControl FavoriteChannelsEmeaUserControl
		{
			get
			{
				// Same Harmony300-only gate as FavoriteChannelsAmrUserControl. Other remotes get
				// null.
				if (GlobalState.IsActiveRemoteHarmony300())
				{
					return Get<FavoriteChannelsEmeaUserControl>();
				}
				return null;
			}
		}

		public Harmony300SelectedFavoriteChannelUserControlModel Harmony300SelectedFavoriteChannelUserControlModel
		{
			get
			{
				return Get<Harmony300SelectedFavoriteChannelUserControlModel>();
			}
		}

		public SlideOutKeyboardConfirmationViewModel SlideOutKeyboardConfirmationViewModel
		{
			get { return Get<SlideOutKeyboardConfirmationViewModel>(); }
		}

		public Harmony800DevicesUserControlModel Harmony800DevicesUserControlModel
		{
			get { return Get<Harmony800DevicesUserControlModel>(); }
		}
        
        public HarmonyTouchDevicesUserControlModel HarmonyTouchDevicesUserControlModel
        {
            get { return Get<HarmonyTouchDevicesUserControlModel>(); }
        }

		public RepairSuccessfullyViewModel RepairSuccessfullyViewModel
		{
			get { return Get<RepairSuccessfullyViewModel>(); }
		}
		public ReleaseNoteViewModel ReleaseNoteViewModel
		{
			get { return Get<ReleaseNoteViewModel>(); }
		}
		public FirmwareReleaseNoteViewModel FirmwareReleaseNoteViewModel
		{
			get { return Get<FirmwareReleaseNoteViewModel>(); }
		}
		public RepairStepsOverviewViewModel RepairStepsOverviewViewModel
		{
			get
			{
				return Get<RepairStepsOverviewViewModel>();
			}
		}
		public RepairStatusViewModel RepairStatusViewModel
		{
			get { return Get<RepairStatusViewModel>(); }
		}
		public ResetHarmonyLinkRequestViewModel ResetHarmonyLinkRequestViewModel
		{
			get { return Get<ResetHarmonyLinkRequestViewModel>(); }
		}
		public HubFirmwareUpdateViewModel HubFirmwareUpdateViewModel
		{
			get { return Get<HubFirmwareUpdateViewModel>(); }
		}
		public HubSyncConfirmationViewModel HubSyncConfirmationViewModel
		{
			get { return Get<HubSyncConfirmationViewModel>(); }
		}
		public HubSyncDecisionViewModel HubSyncDecisionViewModel
		{
			get { return Get<HubSyncDecisionViewModel>(); }
		}
		
        /// <summary>
        /// Every property in the class goes through this method. It calls
        /// ServiceLocator.GetInstance() on each call and does not cache the result here, so two
        /// reads of the same property return the same object only if the shared locator hands back
        /// the same instance. Being public and static, it can also be called without a
        /// TaskServiceLocator instance.
        /// </summary>
        public static T Get<T>()
		{
			return ServiceLocator.GetInstance().Get<T>();
		}

		public ReplaceRemoteViewModel ReplaceRemoteViewModel
		{
			get
			{
				return Get<ReplaceRemoteViewModel>();
			}
		}

		public SwitchToMobileSetupViewModel SwitchToMobileSetupViewModel
		{
			get { return Get<SwitchToMobileSetupViewModel>(); }
		}

		/// <summary>
		/// The type is written with its full namespace, so the lookup targets the class in the
		/// UserControls.ViewModels namespace.
		/// </summary>
		public Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels.EditZDeviceUserControlModel EditZDeviceUserControlModel
		{
			get { return Get<Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels.EditZDeviceUserControlModel>(); }
		}

		/// <summary>
		/// Resolved like the other models, using the fully qualified type from the
		/// UserControls.ViewModels namespace.
		/// </summary>
		public Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels.ZwaveDevicePopupUserControlModel ZwaveDevicePopupUserControlModel
		{
			get { return Get<Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels.ZwaveDevicePopupUserControlModel>(); }
		}

		public MooseHeadUpgradeBlockedViewModel MooseHeadUpgradeBlockedViewModel
		{
			get { return Get<MooseHeadUpgradeBlockedViewModel>(); }
		}

		public GroupsControlViewModel GroupsControlViewModel
		{
			get
			{
				return Get<GroupsControlViewModel>();
			}
		}

		/// <summary>
		/// Like the other unconditional properties, this one performs a fresh locator lookup on
		/// every read.
		/// </summary>
		public PasswordAuthViewModel PasswordAuthViewModel
		{
			get
			{
				return Get<PasswordAuthViewModel>();
			}
		}
	}
}
