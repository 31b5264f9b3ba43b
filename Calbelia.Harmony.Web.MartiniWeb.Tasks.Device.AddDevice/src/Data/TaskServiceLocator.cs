/*
 * Exposes one read-only property per view model, and each property forwards to the static Get<T>,
 * which asks the object returned by ServiceLocator.GetInstance() for an instance of that type. The
 * class has no fields, so it holds no state and every instance of it behaves the same. Nothing is
 * cached here: each property read is a fresh lookup. Whether that lookup returns the same object
 * each time, and what happens for a type the locator cannot supply, is decided by the
 * ServiceLocator, not by this class.
 */
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Data
{
    /// <summary>
    /// Contains access to all of the view models specific to this
    /// application.  This file must be edited to add each of the
    /// view models.
    /// </summary>
    public class TaskServiceLocator
    {
        #region Properties

        /// <summary>
        /// Every property follows this shape: a getter with no setter that calls Get with its own
        /// return type. To expose another view model, copy the shape with the new type; the
        /// ServiceLocator must also be able to supply that type.
        /// </summary>
        public ImportScenesViewModel ImportScenesViewModel
        {
            get
            {
                // Only the type argument selects what comes back; the property name is not passed
                // on, so two properties with the same return type would reach the same lookup.
                return Get<ImportScenesViewModel>();
            }
        }

        /// <summary>
        /// The order of the properties carries no meaning. Each getter is independent, so reading
        /// one never resolves another through this class.
        /// </summary>
        public AddHueViewModel AddHueViewModel
        {
            get
            {
                return Get<AddHueViewModel>();
            }
        }
        /// <summary>
        /// This type and CollectModelNumbersViewModel further down are separate types, so each goes
        /// through its own lookup and they share no instance through this class; the same holds for
        /// the ModelSearch and DeviceMetaData pairs.
        /// </summary>
        public CollectModelNumbersUserControlModel CollectModelNumbersUserControlModel
        {
            get
            {
                return Get<CollectModelNumbersUserControlModel>();
            }
        }
        public MyharmonyAuthenticationUserControlViewModel MyharmonyAuthenticationUserControlViewModel
        {
            get
            {
                return Get<MyharmonyAuthenticationUserControlViewModel>();
            }
        }
        public ConfirmationRemoteCarouselViewModel ConfirmationRemoteCarouselViewModel
        {
            get
            {
                return Get<ConfirmationRemoteCarouselViewModel>();
            }
        }
        public ModelSearchUserControlModel ModelSearchUserControlModel
        {
            get
            {
                return Get<ModelSearchUserControlModel>();
            }
        }
        public DeviceAddedUserControlModel DeviceAddedUserControlModel
        {
            get
            {
                return Get<DeviceAddedUserControlModel>();
            }
        }
        public CollectModelNumbersViewModel CollectModelNumbersViewModel
        {
            get
            {
                return Get<CollectModelNumbersViewModel>();
            }
        }

        public ModelSearchViewModel ModelSearchViewModel
        {
            get
            {
                return Get<ModelSearchViewModel>();
            }
        }

        /// <summary>
        /// MultiCodeInformationViewModel and MultiCodeDeviceUpdatedViewModel further down are
        /// distinct types and are resolved separately.
        /// </summary>
        public MultiCodeInformationViewModel MultiCodeInformationViewModel
        {
            get
            {
                return Get<MultiCodeInformationViewModel>();
            }
        }
        public ShowRemotesViewModel ShowRemotesViewModel
        {
            get
            {
                return Get<ShowRemotesViewModel>();
            }
        }
        /// <summary>
        /// The plain and private device confirmation models are distinct types with separate
        /// lookups; the caller chooses which one it needs by choosing which property to read.
        /// </summary>
        public DeviceConfirmationUserControlModel DeviceConfirmationUserControlModel
        {
            get
            {
                return Get<DeviceConfirmationUserControlModel>();
            }
        }
        public PrivateDeviceConfirmationUserControlModel PrivateDeviceConfirmationUserControlModel
        {
            get
            {
                return Get<PrivateDeviceConfirmationUserControlModel>();
            }
        }
        public ModelTypoUserControlModel ModelTypoUserControlModel
        {
            get
            {
                return Get<ModelTypoUserControlModel>();
            }
        }
        public DeviceMetaDataViewModel DeviceMetaDataViewModel
        {
            get
            {
                return Get<DeviceMetaDataViewModel>();
            }
        }

        /// <summary>
        /// RemoteHandyViewModel and the guided-flow remote handy model below are different types,
        /// so reading one has no effect on the other.
        /// </summary>
        public RemoteHandyViewModel RemoteHandyViewModel
        {
            get
            {
                return Get<RemoteHandyViewModel>();
            }
        }

        public DeviceMetaDataUserControlModel DeviceMetaDataUserControlModel
        {
            get
            {
                return Get<DeviceMetaDataUserControlModel>();
            }
        }
        public GuidedFlowAddGroupViewModel GuidedFlowAddGroupViewModel
        {
            get
            {
                return Get<GuidedFlowAddGroupViewModel>();
            }
        }
        public GuidedFlowDoYouWantMoreDeviceViewModel GuidedFlowDoYouWantMoreDeviceViewModel
        {
            get
            {
                return Get<GuidedFlowDoYouWantMoreDeviceViewModel>();
            }
        }
        public FavoriteChannelViewModel FavoriteChannelViewModel
        {
            get
            {
                return Get<FavoriteChannelViewModel>();
            }
        }

        /// <summary>
        /// The property name ends in UserControlViewModel but the returned type ends in
        /// UserControlModel. Anything that reaches this by name, such as a binding path, must use
        /// the property name as written here.
        /// </summary>
        public GuidedFlowRemoteHandyUserControlModel GuidedFlowRemoteHandyUserControlViewModel
        {
            get
            {
                return Get<GuidedFlowRemoteHandyUserControlModel>();
            }
        }

        public UnableToAddDeviceViewModel UnableToAddDeviceViewModel
        {
            get
            {
                return Get<UnableToAddDeviceViewModel>();
            }
        }
        public ChannelTunningSettingsViewModel ChannelTunningSettingsViewModel
        {
            get
            {
                return Get<ChannelTunningSettingsViewModel>();
            }
        }
        public RemoteAndHubAssignmentsViewModel RemoteAndHubAssignmentsViewModel
        {
            get
            {
                return Get<RemoteAndHubAssignmentsViewModel>();
            }
        }
        public CollectInputsViewModel CollectInputsViewModel
        {
            get
            {
                return Get<CollectInputsViewModel>();
            }
        }
        public PowerAndResetViewModel PowerAndResetViewModel
        {
            get
            {
                return Get<PowerAndResetViewModel>();
            }
        }


        public ConfirmCommandsInputMenuViewModel ConfirmCommandsInputMenuViewModel
        {
            get
            {
                return Get<ConfirmCommandsInputMenuViewModel>();
            }
        }

        /// <summary>
        /// The AddPrivateDevice properties each resolve their own type. Any data handed from one of
        /// these steps to the next has to be kept in the view models or in the locator, because
        /// this class keeps none.
        /// </summary>
        public AddPrivateDeviceInputViewModel AddPrivateDeviceInputViewModel
        {
            get
            {
                return Get<AddPrivateDeviceInputViewModel>();
            }
        }

        public DelaySettingsViewModel DelaySettingsViewModel
        {
            get
            {
                return Get<DelaySettingsViewModel>();
            }
        }
        public PrivateDeviceInputMethodNotListedModel PrivateDeviceInputMethodNotListedModel
        {
            get
            {
                return Get<PrivateDeviceInputMethodNotListedModel>();
            }
        }

        /// <summary>
        /// InputSelectionViewModel and InputCommandSelectionViewModel further down are distinct
        /// types and are looked up independently.
        /// </summary>
        public InputSelectionViewModel InputSelectionViewModel
        {
            get
            {
                return Get<InputSelectionViewModel>();
            }
        }
        public PrivateDeviceMissingInputModel PrivateDeviceMissingInputModel
        {
            get
            {
                return Get<PrivateDeviceMissingInputModel>();
            }
        }

        public CollectScartCableInputViewModel CollectScartCableInputViewModel
        {
            get
            {
                return Get<CollectScartCableInputViewModel>();
            }
        }
        public AddPrivateDeviceWrapupViewModel AddPrivateDeviceWrapupViewModel
        {
            get
            {
                return Get<AddPrivateDeviceWrapupViewModel>();
            }
        }
        public AddPrivateDevicePowerMethodViewModel AddPrivateDevicePowerMethodViewModel
        {
            get
            {
                return Get<AddPrivateDevicePowerMethodViewModel>();
            }
        }
        public DeviceSettingsViewModel DeviceSettingsViewModel
        {
            get
            {
                return Get<DeviceSettingsViewModel>();
            }
        }
        public ConfirmPowerCommandsViewModel ConfirmPowerCommandsViewModel
        {
            get
            {
                return Get<ConfirmPowerCommandsViewModel>();
            }
        }
        public InputCommandSelectionViewModel InputCommandSelectionViewModel
        {
            get
            {
                return Get<InputCommandSelectionViewModel>();
            }
        }
        public FixAnInputViewModel FixAnInputViewModel
        {
            get
            {
                return Get<FixAnInputViewModel>();
            }
        }

        public AddAMissingInputViewModel AddAMissingInputViewModel
        {
            get
            {
                return Get<AddAMissingInputViewModel>();
            }
        }


        public AddDeviceSlideoutKeyboardHookUpViewModel AddDeviceSlideoutKeyboardHookUpViewModel
        {
            get
            {
                return Get<AddDeviceSlideoutKeyboardHookUpViewModel>();
            }
        }

        public AuthentificationMemberWebDevicesViewModel AuthentificationMemberWebDevicesViewModel
        {
            get
            {
                return Get<AuthentificationMemberWebDevicesViewModel>();
            }
        }

        public SummaryMemberWebDevicesViewModel SummaryMemberWebDevicesViewModel
        {
            get
            {
                return Get<SummaryMemberWebDevicesViewModel>();
            }
        }

        public LeaveDevicesPoweredOnSettingsViewModel LeaveDevicesPoweredOnSettingsViewModel
        {
            get
            {
                return Get<LeaveDevicesPoweredOnSettingsViewModel>();
            }
        }

        public DeviceCommandRepeatsViewModel DeviceCommandRepeatsViewModel
        {
            get
            {
                return Get<DeviceCommandRepeatsViewModel>();
            }
        }
        public RenameDeviceNameViewModel RenameDeviceNameViewModel
        {
            get
            {
                return Get<RenameDeviceNameViewModel>();
            }
        }
        public MultiCodeDeviceUpdatedViewModel MultiCodeDeviceUpdatedViewModel
        {
            get
            {
                return Get<MultiCodeDeviceUpdatedViewModel>();
            }
        }
        public MemberWebInfoViewModel MemberWebInfoViewModel
        {
            get
            {
                return Get<MemberWebInfoViewModel>();
            }
        }

        public ImportHarmonyDevicesAndActivitiesViewModel ImportHarmonyDevicesAndActivitiesViewModel
        {
            get
            {
                return Get<ImportHarmonyDevicesAndActivitiesViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the IP Device Scanning Page
        /// </summary>
        public IpDeviceScanningViewModel IpDeviceScanningViewModel
        {
            // Like every getter here, this queries the locator again on each read. A caller that
            // needs one object across several uses should keep the returned reference instead of
            // reading the property again.
            get
            {
                return Get<IpDeviceScanningViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the IP Map Page
        /// </summary>
        public IPMapViewModel IPMapViewModel
        {
            get
            {
                return Get<IPMapViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the Firmware Upgrade Page
        /// </summary>
        public FirmwareUpgradeViewModel FirmwareUpgradeViewModel
        {
            get
            {
                return Get<FirmwareUpgradeViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the Soft Keyboard Notification
        /// </summary>
        public SoftKeyboardNotificationViewModel SoftKeyboardNotificationViewModel
        {
            get
            {
                return Get<SoftKeyboardNotificationViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the Computer Page
        /// </summary>
        public AddComputerViewModel AddComputerViewModel
        {
            get
            {
                return Get<AddComputerViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the Nest Thermostat Page
        /// </summary>
        public AddNestThermostatViewModel AddNestThermostatViewModel
        {
            // This Nest model and the three Nest-related properties after it are four separate
            // types, each resolved on its own lookup.
            get
            {
                return Get<AddNestThermostatViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the Nest Plus Hue Page
        /// </summary>
        public BlockNestHueUserControlModel BlockNestHueUserControlModel
        {
            get
            {
                return Get<BlockNestHueUserControlModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the Nest Refresh Page
        /// </summary>
        public AddRefreshNestUserControlModel AddRefreshNestUserControlModel
        {
            get
            {
                return Get<AddRefreshNestUserControlModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the Nest Sync Info Page
        /// </summary>
        public NestSyncInfoUserControlModel NestSyncInfoUserControlModel
        {
            get
            {
                return Get<NestSyncInfoUserControlModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the mobile setup
        /// </summary>
        public MobileSetupUIViewModel MobileSetupUIViewModel
        {
            get
            {
                return Get<MobileSetupUIViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the home control add
        /// </summary>
        public HomeControlAddViewModel HomeControlAddViewModel
        {
            get
            {
                return Get<HomeControlAddViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the z scan
        /// </summary>
        public ZScanViewModel ZScanViewModel
        {
            get
            {
                return Get<ZScanViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the z instruction
        /// </summary>
        public ZInstructionViewModel ZInstructionViewModel
        {
            get
            {
                return Get<ZInstructionViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the IP Device Pairing Page
        /// </summary>
        public PairIPDeviceViewModel PairIPDeviceViewModel
        {
            get
            {
                return Get<PairIPDeviceViewModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the Z2 device zone addition and removal
        /// </summary>
        public AddRemoveDeviceZonesViewModel AddRemoveDeviceZonesViewModel
        {
            // This view model and the user control model in the next property are distinct types,
            // resolved independently of each other.
            get
            {
                return Get<AddRemoveDeviceZonesViewModel>();
            }
        }
        
        /// <summary>
        /// Get the User Control View Model specific to the Z2 device zone addition and removal
        /// </summary>
        public AddRemoveDeviceZonesUserControlModel AddRemoveZonesUserControlModel
        {
            // The property is named AddRemoveZonesUserControlModel but returns
            // AddRemoveDeviceZonesUserControlModel, so code that refers to it by name must use the
            // shorter property name.
            get
            {
                return Get<AddRemoveDeviceZonesUserControlModel>();
            }
        }

        /// <summary>
        /// Get the View Model specific to the Sonos devices
        /// </summary>
        public SonosDevicesViewModel SonosDevicesViewModel
        {
            get
            {
                return Get<SonosDevicesViewModel>();
            }
        }
        #endregion

        /// <summary>
        /// This function specifies how to get the service location.
        /// </summary>
        /// <typeparam name="T">Type of the view model to get</typeparam>
        /// <returns>The ViewModel</returns>
        public static T Get<T>()
        {
            // Get is static, so it can be called as TaskServiceLocator.Get<SomeType>() without an
            // instance. It is not limited to the types listed above: any T is passed straight
            // through, and the result for an unlisted type is whatever the ServiceLocator returns
            // or throws. GetInstance() is called on every lookup instead of being stored, so each
            // call uses whatever locator that call returns at that moment.
            return ServiceLocator.GetInstance().Get<T>();
        }
    }
}
