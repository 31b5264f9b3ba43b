/*
 * Drives a zones step for adding or managing a multi-zone device. Its behaviour depends on a
 * ZoneMode that StateListChanged reads from interaction state each time it runs. In Add and
 * AddCustomZone modes it takes the next global device from a queue in interaction state and loads
 * that device's family through REST or the device manager. On Next it saves the first checked zone
 * as a top-level device and the other checked zones after it. In ManageSelect and ManageDelete
 * modes it lists the current device and its existing children from GlobalState.Devices, and Next
 * sends one rename operation per row. Saving is a chain of callbacks (main zone, then sub-zones,
 * then GetDevicesAsync), and CloseZoneSelection then moves to the next queued device, back to the
 * rename view, or cancels the flow.
 */
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using AddDeviceBySearchResultOperation = Calbelia.Harmony.Web.Data.Web.AddDeviceBySearchResultOperation;
    using Activity = Calbelia.Harmony.Web.Data.Web.Activity;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Calbelia.Harmony.Web.Data.Access;
    using Calbelia.Harmony.Web.Data.Access.Interfaces;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;
    using Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery;
    using Calbelia.Harmony.Web.Data.Web;
    using Calbelia.Harmony.Web.Data.Web.DeviceManager;
    using Calbelia.Harmony.Web.Library.Common;
    using Calbelia.Harmony.Web.Library.Common.Controls.UserControls.Resources;
    using Calbelia.Harmony.Web.Library.Models;
    using Calbelia.Harmony.Web.Library.Models.Device;
    using Calbelia.Harmony.Web.Library.WFM.Core.State;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
    using Calbelia.Harmony.Web.MartiniWeb.Common.State;
    using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
    using Newtonsoft.Json;
    using Ninject.Core;
    using AbstractId = Calbelia.Harmony.Web.Data.Web.AbstractId;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using DeviceId = Calbelia.Harmony.Web.Data.Web.DeviceId;
    using DeviceManagerOperation = Calbelia.Harmony.Web.Data.Web.DeviceManagerOperation;
    using GlobalDevice = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDevice;
    using JsonResponseData = Calbelia.Harmony.Web.Data.Web.JsonResponseData;
    using OperationBag = Calbelia.Harmony.Web.Data.Web.OperationBag;
    using PrioritizedDeviceCapability = Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability;
    using PublicDeviceSearchMatch = Calbelia.Harmony.Web.Data.Web.PublicDeviceSearchMatch;
    using PublicGlobalDeviceId = Calbelia.Harmony.Web.Data.Web.PublicGlobalDeviceId;
    using ScannedDevice = Calbelia.Harmony.Web.Library.Models.HBus.Dtos.ScannedDevice;
    using AccountId = Calbelia.Harmony.Web.Data.Web.AccountId;
    using UpdateDeviceNameOperation = Calbelia.Harmony.Web.Data.Web.UpdateDeviceNameOperation;

    /// <summary>
    /// Holds the mode, the current device and the bound zone list. Nothing here is valid until
    /// StateListChanged has run, because that method sets the mode and the current device that
    /// every other method reads.
    /// </summary>
    public class AddRemoveDeviceZonesUserControlModel : ViewModel
    {
        public AddRemoveDeviceZonesUserControlModel()
        {
        }
        #region Events

        /// <summary>
        /// Starts with an empty handler, so the event is never null when it is raised, even with no
        /// subscribers.
        /// </summary>
        public event EventHandler<EventArgs<ObservableCollection<Device>>> RecommendedDevicesChanged =
           (e, s) => { };
        protected string m_NextButtonTipFormatTemplate = "NextButtonConditionTextForMissing{0}";

        #endregion Events

        #region Fields
        /// <summary>
        /// The first checked zone of a save. SaveZoneDevices sets it and then removes it from the
        /// list that is passed on as the sub-zones.
        /// </summary>
        private ZoneGlobalDevice mainZoneDevice;
        /// <summary>
        /// Read from "martiniWeb/ZonesFlowMode" on every StateListChanged. HandleNextClick,
        /// HandleCancelClick, CloseZoneSelection and SetNextButtonState all branch on it.
        /// </summary>
        private ZoneMode zoneMode;
        /// <summary>
        /// Taken from the "temp/deviceStore" interaction state. If that store is absent, the value
        /// from an earlier pass stays in place.
        /// </summary>
        private Device currentDevice;
        /// <summary>
        /// Bound list of rows. It is replaced as a whole through the AvailableZones setter rather
        /// than filled in place, so the view gets a property change.
        /// </summary>
        private ObservableCollection<ZoneGlobalDevice> m_AvailableZones = new ObservableCollection<ZoneGlobalDevice>();        
        private List<Zone> m_SelectedZones = new List<Zone>();
        /// <summary>
        /// A scanned device matching the main zone by manufacturer and model. StateListChanged
        /// clears it and SetMainZoneUIScannedDevice sets it. Nothing clears it between the
        /// main-zone and sub-zone operations, so CreateAddDeviceBySearchResultOperation applies the
        /// same match to both.
        /// </summary>
        private UIScannedDevice mainZoneUIScannedDeviceFromIPScan;
        private bool m_IsAllZoneSelected;
        private bool m_NextButtonState;
        private bool m_CancelAddZoneButtonState;
        private string m_MoreInfoText;
        private string m_InstructionText;
        private string m_NoteText;
        private bool m_ShowNoteText;
        private string m_NextOrCloseButtonText;
        private string m_CancelAddButtonText;
        #endregion Fields

        #region Injected Properties

        /// <summary>
        /// Gets or sets the manufacturer cache.
        /// </summary>
        /// <value>The manufacturer cache.</value>
        [Inject]
        public WebManufacturerCache ManufacturerCache { get; set; }

        /// <summary>
        /// Gets or sets the web device manager.
        /// </summary>
        /// <value>The web device manager.</value>
        [Inject]
        public IWebDeviceManager WebDeviceManager { get; set; }

        /// <summary>
        /// Gets or sets the web activity manager.
        /// </summary>
        /// <value>The web activity manager.</value>
        [Inject]
        public IWebActivityManager WebActivityManager { get; set; }

        /// <summary>
        /// Gets or sets the rest platform communicator.
        /// </summary>
        /// <value>The rest platform communicator.</value>
        [Inject]
        public IRestPlatformCommunicator RestPlatformCommunicator { get; set; }
        #endregion Injected Properties

        #region Protected Methods
        /// <summary>
        /// Handles the <see cref="E:StateListChanged" /> event.
        /// </summary>
        protected override void StateListChanged()
        {
            // Cleared first so that a match found during an earlier pass cannot leak into the
            // operations built in this one.
            this.mainZoneUIScannedDeviceFromIPScan = null;
            // Must come before the branches below, because they read the mode and the current
            // device that this call sets.
            this.SetUpCurrentModeFromInteractionState();
            if (this.zoneMode == ZoneMode.Add || this.zoneMode == ZoneMode.AddCustomZone)
            {
                // "martiniWeb/ZonezForAddition" is a queue of global devices still waiting for
                // their zones step. CloseZoneSelection passes the rest of the queue on to the next
                // pass.
                var current = base.State.Interaction.GetState<ObservableCollection<GlobalDevice>>("martiniWeb/ZonezForAddition");
                if (current != null)
                {
                    var zones = base.State.Interaction.GetState<ObservableCollection<GlobalDevice>>("martiniWeb/ZonezForAddition");
                    {
                        if ((zones != null) && (zones.Count > 0))
                        {
                            // Pops the head of the queue into the selected match. For example, the
                            // queue [A, B] makes A the selected match and leaves [B], so that
                            // after saving, CloseZoneSelection navigates to "NextZoneAdd" for B.
                            GlobalState.SetValue("martiniWeb/SelectedDeviceMatch_GlobalDevice", zones.First());
                            base.State.Interaction.GetState<ObservableCollection<GlobalDevice>>("martiniWeb/ZonezForAddition").Remove(zones.First());
                        }
                    }
                }

                // When the queue is empty or absent, this is the match set earlier in GlobalState,
                // for example by HandleCancelClick in ManageSelect mode. Its FriendlyName is
                // copied into Name, and that Name later becomes the saved DeviceName.
                var selMatch = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
                selMatch.Name = selMatch.FriendlyName;
                this.NextOrCloseButtonText = Tasks_Device_AddDevice_DeviceMetaDataView.NextButton;
                this.CancelAddButtonText = Tasks_Device_AddDevice_DeviceMetaDataView.CancelButton;
                // A null manufacturer or model alias counts as empty. For example, manufacturer
                // "Acme" with a null model fills the placeholder with "Acme ".
                this.InstructionText = string.Format(Tasks_Device_AddDevice_DeviceMetaDataView.ZoneInstructionText, ((selMatch.PrimaryManufacturerAlias ?? string.Empty) + " " + (selMatch.PrimaryModelAlias ?? string.Empty)));
                this.IsAllZoneSelected = false;
                // Next stays off until SetNextButtonState finds at least one checked, validated
                // zone.
                this.NextButtonState = false;
                this.CancelAddZoneButtonState = true;
                // Asynchronous. The rows appear only when GetGlobalDevicesCompleted runs.
                this.LoadZones();
            }
            else if (this.zoneMode == ZoneMode.ManageSelect)
            {
                // The rename view: the Next button becomes Close and is always enabled, and the
                // other button is relabelled to start adding zones.
                this.NextOrCloseButtonText = Tasks_Device_AddDevice_DeviceMetaDataView.CloseText;
                this.CancelAddButtonText = Tasks_Device_AddDevice_DeviceMetaDataView.AddZonesText;
                this.NextButtonState = true;
                this.CancelAddZoneButtonState = false;
                // Needs currentDevice, so a "temp/deviceStore" must have been supplied on this
                // pass or an earlier one.
                this.InstructionText = string.Format(Tasks_Device_AddDevice_DeviceMetaDataView.ZoneInstructionRenameText, ((this.currentDevice.ParentDeviceManufacturer ?? string.Empty) + " " + (this.currentDevice.ParentDeviceModel ?? string.Empty)));
                this.LoadAddedSubZones();
            }
            else if (this.zoneMode == ZoneMode.ManageDelete)
            {
                // This branch sets neither the Next button text nor the instruction text, so those
                // keep the values from the previous pass.
                this.NextButtonState = false;
                this.CancelAddButtonText = Tasks_Device_AddDevice_DeviceMetaDataView.CancelButton;
                this.CancelAddZoneButtonState = true;
                this.LoadAddedSubZones();
            }
        }

        /// <summary>
        /// Stores the mode through the CurrentMode setter so the view is notified. It also keeps
        /// the previous currentDevice when no device store was passed.
        /// </summary>
        private void SetUpCurrentModeFromInteractionState()
        {
            this.CurrentMode = base.State.Interaction.GetState<ZoneMode>("martiniWeb/ZonesFlowMode");

            var deviceStore = base.State.Interaction.GetState<DeviceStore>("temp/deviceStore");
            if (deviceStore != null)
            {
                this.currentDevice = deviceStore.Device;
            }
        }

        /// <summary>
        /// Called when the view model is activated.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
        }

        #endregion Protected Methods

        #region Properties


        /// <summary>
        /// Gets the CurrentDevice.
        /// </summary>
        public Device CurrentDevice
        {
            get
            {
                return this.currentDevice;
            }
        }

        /// <summary>
        /// Gets or sets CurrentMode.
        /// </summary>
        public ZoneMode CurrentMode
        {
            get
            {
                return this.zoneMode;
            }

            set
            {
                this.zoneMode = value;
                this.RaisePropertyChanged(() => this.CurrentMode);
            }
        }

        /// <summary>
        /// Set by IsSelectionChanged. It becomes true when the checked count equals the row count,
        /// which includes an empty list (0 equals 0).
        /// </summary>
        public bool IsAllZoneSelected
        {
            get
            {
                return m_IsAllZoneSelected;
            }
            set
            {
                m_IsAllZoneSelected = value;
                RaisePropertyChanged(() => IsAllZoneSelected);
            }
        }

        /// <summary>
        /// SetNextButtonState recomputes this from the rows. StateListChanged also forces it
        /// directly on each mode change.
        /// </summary>
        public bool NextButtonState
        {
            get { return m_NextButtonState; }
            set
            {
                m_NextButtonState = value;
                RaisePropertyChanged(() => NextButtonState);
            }
        }

        public bool CancelAddZoneButtonState
        {
            get { return m_CancelAddZoneButtonState; }
            set
            {
                m_CancelAddZoneButtonState = value;
                RaisePropertyChanged(() => CancelAddZoneButtonState);
            }
        }

        /// <summary>
        /// Gets or sets AvailableZones.
        /// </summary>
        public ObservableCollection<ZoneGlobalDevice> AvailableZones
        {
            get
            {
                return this.m_AvailableZones;
            }

            // Only LoadZones' callback and LoadAddedSubZones replace the list. Changes to single
            // rows, such as IsChecked or Name, do not pass through this setter.
            private set
            {
                this.m_AvailableZones = value;
                this.RaisePropertyChanged(() => this.AvailableZones);
            }
        }

        /// <summary>
        /// Raises a change only when a different list instance is assigned. Adding to the existing
        /// list raises nothing.
        /// </summary>
        public List<Zone> SelectedZones
        {
            get
            {
                return m_SelectedZones;
            }
            set
            {
                if (m_SelectedZones != value)
                {
                    m_SelectedZones = value;
                    RaisePropertyChanged(() => SelectedZones);
                }
            }
        }

        /// <summary>
        /// Like the other text setters that compare values, this raises a change only when the new
        /// string differs from the stored one.
        /// </summary>
        public string MoreInfoText
        {
            get { return m_MoreInfoText; }
            set
            {
                if (m_MoreInfoText != value)
                {
                    m_MoreInfoText = value;
                    RaisePropertyChanged(() => MoreInfoText);
                }
            }
        }

        public string InstructionText
        {
            get { return m_InstructionText; }
            set
            {
                if (m_InstructionText != value)
                {
                    m_InstructionText = value;
                    RaisePropertyChanged(() => InstructionText);
                }
            }
        }

        public string NoteText
        {
            get { return m_NoteText; }
            set
            {
                if (m_NoteText != value)
                {
                    m_NoteText = value;
                    RaisePropertyChanged(() => NoteText);
                }
            }
        }

        /// <summary>
        /// Raises a change on every assignment, even when the value is the same.
        /// </summary>
        public bool ShowNoteText
        {
            get { return m_ShowNoteText; }
            set
            {
                m_ShowNoteText = value;
                RaisePropertyChanged(() => ShowNoteText);
            }
        }

        public string NextOrCloseButtonText
        {
            get
            {
                return m_NextOrCloseButtonText;
            }
            set
            {
                m_NextOrCloseButtonText = value;
                RaisePropertyChanged(() => NextOrCloseButtonText);
            }
        }

        public string CancelAddButtonText
        {
            get
            {
                return m_CancelAddButtonText;
            }
            set
            {
                m_CancelAddButtonText = value;
                RaisePropertyChanged(() => CancelAddButtonText);
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Passes the checked rows in list order, so the topmost checked row becomes the main zone.
        /// </summary>
        public void SaveZoneDevices()
        {
            UIStateHelper.ShowBusy();
            this.SaveZoneDevices(AvailableZones.Where(zone => zone.IsChecked).ToObservableCollection());
        }

        /// <summary>
        /// Rebuilds the rows from GlobalState.Devices: every device whose parent is the current
        /// device, plus the current device itself, all marked validated and given the delete or
        /// edit icon by mode. For example, with current device 10 and children 11 and 12 in
        /// ManageDelete mode, the list is a custom delete row with id 10 followed by the devices
        /// 10, 11 and 12 in GlobalState.Devices order.
        /// </summary>
        public void LoadAddedSubZones()
        {
            ObservableCollection<ZoneGlobalDevice> addedZones = new ObservableCollection<ZoneGlobalDevice>(GlobalState.Devices.Where(device => (device.ParentDeviceId == currentDevice.DeviceId) || device.DeviceId == currentDevice.DeviceId).Select(device => new ZoneGlobalDevice { Id = device.DeviceId, Name = device.Name, IsValidated = true, IconImagePath = zoneMode == ZoneMode.ManageDelete ? Tasks_Device_AddDevice_DeviceMetaDataView.DeleteIconPath : Tasks_Device_AddDevice_DeviceMetaDataView.EditIconPath }));
            ObservableCollection<ZoneGlobalDevice> mainZone = new ObservableCollection<ZoneGlobalDevice>();

            // The extra delete row is added only in ManageDelete mode and only when at least one
            // device was found.
            if (CurrentMode == ZoneMode.ManageDelete && addedZones.Count > 0)
            {
                mainZone.Add(new ZoneGlobalDevice
                {
                    Id = CurrentDevice.DeviceId,
                    Name = string.Format("{0} {1} {2}", Tasks_Device_AddDevice_DeviceMetaDataView.DeleteText, CurrentDevice.ParentDeviceManufacturer, CommonResources.MultiZoneReceiver),
                    IsValidated = true,
                    IsCustomItem = true, 
                    IconImagePath = zoneMode == ZoneMode.ManageDelete ? Tasks_Device_AddDevice_DeviceMetaDataView.DeleteIconPath : Tasks_Device_AddDevice_DeviceMetaDataView.EditIconPath
                });
            }

            // The custom row goes first, ahead of the device rows.
            this.AvailableZones = new ObservableCollection<ZoneGlobalDevice>(mainZone.Concat(addedZones));
        }

        /// <summary>
        /// Asks for the whole family of the selected device. If the selected match has a
        /// ParentDeviceId, that parent id is queried; otherwise its own id is. For example, a zone
        /// with parent 500 sends [500], and a top-level device 42 sends [42]. Both return the
        /// parent together with its children because of includeChildDevices=true.
        /// </summary>
        public void LoadZones()
        {
            UIStateHelper.ShowBusy();
            string path = "DeviceManager/GetGlobalDevices";
            ServiceDescription service;
            // Stays empty when the path is not registered. That is harmless, because that case
            // returns before Post and the URI is never used.
            var uri = string.Empty;
            // If the service path is not registered, service stays null and the device manager
            // client is asked below.
            if (HarmonyPlatformServices.Instance.RestApiServices.TryGetValue(path, out service))
            {
                uri = service.Address.ToString();
            }

            GlobalDevice globalDevice = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
            uri = uri + "?includeChildDevices=true";
            var deviceIds = new ObservableCollection<long>();
            if (globalDevice.ParentDeviceId != null)
            {
                deviceIds.Add(Convert.ToInt64(globalDevice.ParentDeviceId));
            }
            else
            {
                deviceIds.Add(globalDevice.Id);
            }

            if (service == null)
            {
                // No REST address registered (the program's own mock platform): the device manager client's
                // GetGlobalDevices answers, its devices handed on as the REST answer's.
                WebDeviceManager.GetGlobalDevicesAsync(deviceIds, (devices, response) => GetGlobalDevicesCompleted(new JsonResponseData { Result = devices == null ? null : JsonConvert.SerializeObject(devices) }, response.Error), null);
                // Returning here means only one request is issued and only one completion reaches
                // GetGlobalDevicesCompleted.
                return;
            }

            // The body is the id list as a JSON array, for example "[42]". The response is handled
            // by GetGlobalDevicesCompleted, the same handler the device-manager branch uses.
            RestPlatformCommunicator.Post(uri, string.Empty, JsonConvert.SerializeObject(deviceIds), GetGlobalDevicesCompleted, null);
        }

        /// <summary>
        /// Handles the completion of the global devices request.
        /// </summary>
        /// <param name="jsonResponseData">The result returned by the service.</param>
        /// <param name="ex">The exception.</param>
        private void GetGlobalDevicesCompleted(JsonResponseData jsonResponseData, Exception ex)
        {
            // Runs on the dispatcher, so the bound AvailableZones is replaced and the busy
            // indicator is hidden there.
            SmartDispatcher.BeginInvoke(() =>
            {
                // On a null response or result the busy indicator shown by LoadZones is hidden
                // and ex is ignored.
                if ((jsonResponseData != null) && (jsonResponseData.Result != null))
                {
                    // Both request paths deliver a JSON array of GlobalDevice: the REST reply
                    // directly, and the device-manager devices serialized in LoadZones. So a
                    // single parse covers both.
                    ObservableCollection<GlobalDevice> devices = JsonConvert.DeserializeObject<ObservableCollection<GlobalDevice>>(jsonResponseData.Result.ToString());
                    foreach (GlobalDevice device in devices)
                    {
                        // Same FriendlyName-to-Name copy as the selected match. Each row therefore
                        // shows, and later saves, the friendly name.
                        device.Name = device.FriendlyName;
                    }

                    this.AvailableZones = devices.Convert<ObservableCollection<GlobalDevice>, ObservableCollection<ZoneGlobalDevice>>();
                    UIStateHelper.HideBusy();
                    ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_New_GetGlobalDeviceInfo, UserEventType.Error, TargetType.Page, SubType.Start, new NameValuePair { Name = "AddRemoveDeviceZonesViewModel: GetInstallerDetailsCompleted", Value = "Success" });
                }
                else
                {
                    UIStateHelper.HideBusy();
                }
            });
     
        }          

        /// <summary>
        /// RenameZoneDevices
        /// </summary>
        public void RenameZoneDevices()
        {
            // Builds one UpdateDeviceNameOperation per row, whatever the mode, using the names as
            // currently edited in the view, and sends them all in a single bag.
            OperationBag operationBag = new OperationBag
            {
                ParentAccount = GlobalState.Account.Id,
                Items = new ObservableCollection<DeviceManagerOperation>()
            };

            foreach (var zone in AvailableZones)
            {
                UpdateDeviceNameOperation device = new UpdateDeviceNameOperation
                {
                    DeviceId = new DeviceId { Value = zone.Id },
                    DeviceName = zone.Name,
                    ParentAccount = GlobalState.Account.Id
                };

                operationBag.Items.Add(device);
            }

            // Fire-and-forget. Closing the view and updating names in GlobalState happen in
            // RenameZonesCompleted.
            WebDeviceManager.UpdateMultipleAsync(operationBag, RenameZonesCompleted, null);

            // Saves the account's first activity with a no-op callback, and does not wait for the
            // rename result.
            if (GlobalState.Account != null && GlobalState.Account.Activities != null && GlobalState.Account.Activities.Count > 0)
            {
                var activities = new ObservableCollection<Activity>();
                activities.Add(GlobalState.Account.Activities.FirstOrDefault());
                WebActivityManager.SaveActivitiesAsync(GlobalState.Account.Id, activities, x => { }, null);
            }
        }

        /// <summary>
        /// Save ZoneDevices 
        /// </summary>
        public void SaveZoneDevices(ObservableCollection<ZoneGlobalDevice> devices)
        {
            // First throws on an empty collection. In Add modes SetNextButtonState keeps Next
            // disabled until a row is checked. For example, with [A, B, C] checked, A becomes the
            // main zone and [B, C] are carried as the sub-zones.
            this.mainZoneDevice = devices.First();
            devices.Remove(this.mainZoneDevice);
            if (this.mainZoneDevice != null)
            {
                OperationBag operationBag = new OperationBag
                {
                    ParentAccount = GlobalState.Account.Id,
                    Items = new ObservableCollection<DeviceManagerOperation>()
                };

                // Clearing the parent makes the main zone a top-level device. The sub-zones get
                // their parent later from the id the server returns.
                this.mainZoneDevice.ParentDeviceId = null;
                // Must run before the operation is built, because
                // CreateAddDeviceBySearchResultOperation reads the field this sets.
                this.SetMainZoneUIScannedDevice();
                var operation = this.CreateAddDeviceBySearchResultOperation(this.mainZoneDevice, true);
                operationBag.Items.Add(operation);                                                
                // The remaining sub-zones travel as user state. AddMainZoneCompleted reads them
                // back from response.UserState.
                this.WebDeviceManager.UpdateMultipleAsync(operationBag, this.AddMainZoneCompleted, devices);
            }
        }

        /// <summary>
        /// Compares case-insensitively with the selected match's manufacturer and model aliases,
        /// and takes the first matching scanned device. If there is no scan list or no match, the
        /// field keeps the null that StateListChanged gave it.
        /// </summary>
        private void SetMainZoneUIScannedDevice()
        {
            GlobalDevice device = GlobalState.GetValue<GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
            var scanDevs = base.State.Interaction.GetState<ObservableCollection<UIScannedDevice>>("martiniWeb/ZonesForAddition_ScannedDevices");

            if (scanDevs != null)
            {
                this.mainZoneUIScannedDeviceFromIPScan = scanDevs.FirstOrDefault(sd => string.Equals(sd.Manufacturer, device.PrimaryManufacturerAlias, StringComparison.OrdinalIgnoreCase) && string.Equals(sd.ModelName, device.PrimaryModelAlias, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Create AddDeviceBySearchResultOperation.
        /// </summary>
        /// <param name="device">The added device.</param>
        /// <returns>AddDeviceBySearchResultOperation</returns>
        private AddDeviceBySearchResultOperation CreateAddDeviceBySearchResultOperation(GlobalDevice device, bool isMainZone = false)
        {
            var updateProperties = device.DeviceCapabilitiesWithPriority;
            // DeviceType is carried across by enum name. For example, a platform value named
            // Blu_ray is parsed case-insensitively into the web DeviceType of the same name, and
            // Enum.Parse throws if that name does not exist there. DefaultGlobalLanguageVersionId
            // must have a value, because .Value is read twice.
            PublicDeviceSearchMatch match = new PublicDeviceSearchMatch
            {
                TypedDeviceModel = device.PrimaryModelAlias,
                TypedManufacturer = device.PrimaryManufacturerAlias,
                Description = string.Empty,
                DeviceModel = device.PrimaryModelAlias,
                DeviceType = (Calbelia.Harmony.Web.Data.Web.DeviceType)Enum.Parse(typeof(Calbelia.Harmony.Web.Data.Web.DeviceType), Enum.GetName(device.DeviceType.GetType(), device.DeviceType), true),
                DisplayText = device.Name,
                GlobalDeviceSearchType = Calbelia.Harmony.Web.Data.Web.GlobalDeviceSearchType.Public,
                GlobalLanguageVersionId = new Calbelia.Harmony.Web.Data.Web.GlobalLanguageVersionId { VersionId = device.DefaultGlobalLanguageVersionId.Value, Value = device.DefaultGlobalLanguageVersionId.Value },
                Id = new PublicGlobalDeviceId { Value = device.Id },
                IsMultiCode = device.IsMultiCode,
                Manufacturer = device.PrimaryManufacturerAlias,
                ParentDeviceId = device.ParentDeviceId
            };

            match.GlobalDeviceSearchType = Calbelia.Harmony.Web.Data.Web.GlobalDeviceSearchType.Public;
            // A missing account, or an account without an id, gives ParentAccount 0.
            var account = this.GetStateValue<Account>(StateType.GlobalState, "/martiniWeb/account");

            // The Transport from GetTransport survives only when a scanned match exists. Otherwise
            // the code further down overwrites it with infrared.
            var zoneDevice = new AddDeviceBySearchResultOperation
            {
                Match = match,
                ParentAccount = new AccountId { Value = account == null || account.Id == null ? 0 : account.Id.Value },
                DeviceName = device.Name,
                Transport = GetTransport(false, device.DeviceCapabilitiesWithPriority, device.DeviceType),
                ControlPort = (int)Data.Web.ControlPort.HubAndMiniBlasters,
                AutoDetectedDeviceId = null,
                AutoDetectedDeviceName = device.Name,
                AutoDetectedDeviceUSN = null,
                AutoDetectedDeviceManufacturer = device.Manufacturer,
                AutoDetectedDeviceModel = device.Model,
                State = (int)Data.Web.DeviceState.Configured,
                SetupState = (int)Data.Web.DeviceSetupState.Setup,
                ParentDeviceId = device.ParentDeviceId,
            };

            // With a scanned match, its class, key, friendly name and USN replace the defaults set
            // just above.
            if (this.mainZoneUIScannedDeviceFromIPScan != null)
            {
                MapAutoDetectedProperties(zoneDevice, this.mainZoneUIScannedDeviceFromIPScan);
            }
            else
            {
                zoneDevice.Transport = (int)Data.Web.TransportType.Infrared;
            }
           
            // Each operation gets a fresh Guid. The completion callbacks receive a
            // Dictionary<Guid, AbstractId>, and AddMainZoneCompleted simply takes its first entry.
            var key = Guid.NewGuid();
            zoneDevice.ReturnIdAsKey = key;

            return zoneDevice;
        }

        /// <summary>
        /// Only these four fields come from the scan. Manufacturer and model stay as taken from the
        /// global device.
        /// </summary>
        private static void MapAutoDetectedProperties(AddDeviceBySearchResultOperation existingDeviceOperation, UIScannedDevice scannedDevice)
        {
            existingDeviceOperation.AutoDetectedDeviceClass = scannedDevice.DeviceClass;
            existingDeviceOperation.AutoDetectedDeviceId = scannedDevice.DeviceKey;
            existingDeviceOperation.AutoDetectedDeviceName = scannedDevice.FriendlyName;
            existingDeviceOperation.AutoDetectedDeviceUSN = scannedDevice.Usn;
        }

        /// <summary>
        /// Checks the capabilities in a fixed order, and the first hit wins. TCP with IR gives 129,
        /// TCP alone gives 128, IP with IR gives 65, IP alone gives 64, Bluetooth HID gives 33 for
        /// Blu_ray or FireTV and 32 otherwise, and anything else, including IR alone, gives 1. When
        /// irOnlyMode is true, every check fails and the result is 1. A null conversion also gives
        /// 1.
        /// </summary>
        private static int GetTransport(bool irOnlyMode, ObservableCollection<PrioritizedDeviceCapability> globalDeviceWithCapabilities, Data.HarmonyPlatform.DeviceManager.DeviceType deviceType)
        {
            ObservableCollection<Data.Web.PrioritizedDeviceCapability> convertedGlobalDeviceWithCapabilities = globalDeviceWithCapabilities.Convert<ObservableCollection<PrioritizedDeviceCapability>, ObservableCollection<Data.Web.PrioritizedDeviceCapability>>();

            if (convertedGlobalDeviceWithCapabilities != null)
            {
                if (GlobalState.HasTCPControlCapability(convertedGlobalDeviceWithCapabilities) && (!irOnlyMode && GlobalState.HasIRControlCapability(convertedGlobalDeviceWithCapabilities)))
                {
                    return 129;
                }

                if (GlobalState.HasTCPControlCapability(convertedGlobalDeviceWithCapabilities) && !irOnlyMode)
                {
                    return 128;
                }

                if (GlobalState.HasIPControlCapability(convertedGlobalDeviceWithCapabilities) && (!irOnlyMode && GlobalState.HasIRControlCapability(convertedGlobalDeviceWithCapabilities)))
                {
                    return 65;
                }

                if (GlobalState.HasIPControlCapability(convertedGlobalDeviceWithCapabilities) && !irOnlyMode)
                {
                    return 64;
                }

                if (GlobalState.HasBTHidControlCapability(convertedGlobalDeviceWithCapabilities) && !irOnlyMode)
                {
                    if (deviceType == Data.HarmonyPlatform.DeviceManager.DeviceType.Blu_ray || deviceType == Data.HarmonyPlatform.DeviceManager.DeviceType.FireTV)
                    {
                        return 33;
                    }

                    return 32;
                }

                return 1;
            }

            return 1;
        }

        #region Callbacks

        /// <summary>
        /// AddMainZoneCompleted
        /// </summary>
        /// <param name="results">The ids of the added devices.</param>
        /// <param name="response">The response.</param>
        protected void AddMainZoneCompleted(Dictionary<Guid, AbstractId> results, ResponseData response)
        {
            // Collects ids only on the path that has no sub-zones.
            var deviceIds = new ObservableCollection<DeviceId>();

            // On an error the flow is closed without adding sub-zones.
            if (response != null && response.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_AddMainZoneCompleted, UserEventType.Error, TargetType.ValidationFailure, SubType.Invalid, new NameValuePair { Name = "comment", Value = "AddRemoveDeviceZonesViewModel: - AddMainZoneCompleted - Error occured" });
                SmartDispatcher.BeginInvoke(() =>
                {
                    UIStateHelper.HideBusy();
                    this.CloseZoneSelection();
                });
                return;
            }

            {
                // The sub-zones that SaveZoneDevices passed as user state, with the main zone
                // already removed.
                var devices = response.UserState as ObservableCollection<ZoneGlobalDevice>;
                // The bag contained only the main-zone operation, so the first result entry holds
                // the created main zone's id.
                var mainDevice = results.FirstOrDefault();
                var mainZoneId = mainDevice.Value;
                var mainZoneGuid = mainDevice.Key;
                var operationBag = new OperationBag
                {
                    Items = new ObservableCollection<DeviceManagerOperation>(),
                    ParentAccount = GlobalState.Account.Id
                };

                // Sub-zone operations are built only when the server returned an id for the main
                // zone.
                if (mainZoneId.Value != null)
                {
                    foreach (var device in devices)
                    {
                        // With the MultiZone capability, each sub-zone becomes a child of the new
                        // main zone; for example, main id 900 gives every sub-zone ParentDeviceId
                        // 900. Without it, the sub-zones are added as separate top-level devices.
                        if (GlobalState.Product.HasCapability(SupportedCapability.MultiZone, false))
                        {
                            device.ParentDeviceId = ((long?)mainZoneId.Value);
                        }
                        else
                        {
                            device.ParentDeviceId = null;
                        }
                        // Built by the same helper as the main zone, so the main zone's scanned
                        // match and transport apply here too.
                        operationBag.Items.Add(CreateAddDeviceBySearchResultOperation(device));
                    }
                }

                if (devices != null && devices.Count > 0)
                {
                    // The main zone id travels as user state, so AddSubZonesCompleted can put it
                    // first in the fetch list.
                    WebDeviceManager.UpdateMultipleAsync(operationBag, AddSubZonesCompleted, mainZoneId);
                }
                else
                {
                    // With no sub-zones, the main zone alone is fetched into the account. Without
                    // an id, the flow closes directly.
                    SmartDispatcher.BeginInvoke(() =>
                    {
                        if (mainZoneId != null && mainZoneId.Value != null)
                        {
                            deviceIds.Add(new DeviceId { Value = (long)mainZoneId.Value });
                            GetDevicesAsync(deviceIds);
                        }
                        else
                        {
                            // Every path that closes after a save attempt sets this flag before
                            // CloseZoneSelection.
                            GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
                            CloseZoneSelection();
                        }
                    });
                }
            }

            // Logged on both the sub-zone branch and the no-sub-zone branch, right after the
            // dispatch or request has started.
            ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_AddMainZoneCompleted, UserEventType.Error, TargetType.ValidationFailure, SubType.Invalid, new NameValuePair { Name = "comment", Value = "AddRemoveDeviceZonesViewModel: - AddMainZoneCompleted" });
        }

        /// <summary>
        /// Unlike AddMainZoneCompleted, the error path here calls CloseZoneSelection directly
        /// rather than through the dispatcher.
        /// </summary>
        protected void AddSubZonesCompleted(Dictionary<Guid, AbstractId> results, ResponseData response)
        {
            ObservableCollection<DeviceId> deviceIds = new ObservableCollection<DeviceId>();

            if (response != null && response.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_AddMainZoneCompleted, UserEventType.Error, TargetType.ValidationFailure, SubType.Invalid, new NameValuePair { Name = "comment", Value = "AddRemoveDeviceZonesViewModel: - AddMainZoneCompleted - Error occured" });
                this.CloseZoneSelection();
                return;
            }

            // With no error and null results, this method neither fetches nor closes.
            if (results != null)
            {
                // The main zone id goes first, followed by every sub-zone id that came back
                // non-null. For example, main 900 with results {g1: 901, g2: 902} gives [900, 901,
                // 902].
                AbstractId mainZoneid = response.UserState as AbstractId;
                if (mainZoneid != null)
                {
                    deviceIds.Add(new Data.Web.DeviceId { Value = (long)mainZoneid.Value });
                }

                foreach (var device in results)
                {
                    if (device.Value != null && device.Value.Value != null)
                    {
                        deviceIds.Add(new Data.Web.DeviceId { Value = (long)device.Value.Value });
                    }
                }

                // If no id survived, the flow closes without fetching anything.
                if (deviceIds.Count > 0)
                {
                    GetDevicesAsync(deviceIds);
                }
                else
                {
                    GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
                    CloseZoneSelection();
                }
            }

            ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_AddMainZoneCompleted, UserEventType.Error, TargetType.ValidationFailure, SubType.Invalid, new NameValuePair { Name = "comment", Value = "AddRemoveDeviceZonesViewModel: - AddMainZoneCompleted" });
        }

        /// <summary>
        /// RenameZonesCompleted
        /// </summary>
        /// <param name="results">The ids of the updated devices.</param>
        /// <param name="response">The response.</param>
        protected void RenameZonesCompleted(Dictionary<Guid, AbstractId> results, ResponseData response)
        {
            // On error it only logs, so the view stays open and GlobalState keeps the old names.
            if (response != null && response.Error != null)
            {
                ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_AddMainZoneCompleted, UserEventType.Error, TargetType.ValidationFailure, SubType.Invalid, new NameValuePair { Name = "comment", Value = "AddRemoveDeviceZonesViewModel: - RenameZonesCompleted - Error occured" });
                return;
            }

            if (results != null)
            {
                ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_AddMainZoneCompleted, UserEventType.Error, TargetType.ValidationFailure, SubType.Invalid, new NameValuePair { Name = "comment", Value = "AddRemoveDeviceZonesViewModel: - RenameZonesCompleted" });
                SmartDispatcher.BeginInvoke(() =>
                {
                    // Runs on the dispatcher, together with the name copy and the close below.
                    Account.SetAccountSyncRequired(true, false);
                    //update state as well
                    AvailableZones.ToList().ForEach(zone =>
                    {
                        // Copies each edited name into the matching GlobalState device. First
                        // throws if a row's id has no device there.
                        Device dev = GlobalState.Devices.First(device => device.DeviceId == zone.Id);
                        dev.Name = zone.Name;
                    });
                    CloseZoneSelection();
                });
            }
        }

        /// <summary>
        /// GetDevicesAsync.
        /// </summary>       
        protected void GetDevicesAsync(ObservableCollection<DeviceId> deviceIds)
        {
            ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_AddMainZoneCompleted, UserEventType.Error, TargetType.ValidationFailure, SubType.Invalid, new NameValuePair { Name = "comment", Value = "AddRemoveDeviceZonesUserControlModel: - GetDevicesAsync" });
            // The fetched Device records go to GetDevicesCompleted, which adds them to the account
            // and closes the view.
            WebDeviceManager.GetDevicesAsync(deviceIds, GetDevicesCompleted, null);
        }

        /// <summary>
        /// GetDevicesAsyncCompleted.
        /// </summary>       
        protected void GetDevicesCompleted(ObservableCollection<Device> devicesList, JsonResponseData result, Exception ex)
        {
            // Any exception inside this block is caught and discarded, and in that case
            // CloseZoneSelection is not reached.
            SmartDispatcher.BeginInvoke(() =>
            {
                try
                {
                    ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_AddMainZoneCompleted, UserEventType.Error, TargetType.ValidationFailure, SubType.Invalid, new NameValuePair { Name = "comment", Value = "AddRemoveDeviceZonesUserControlModel: - GetDevicesAsyncCompleted" });
                    // Devices are merged only for status 200. Any other status, or a null result,
                    // is logged with its code, and the close below still runs.
                    if (result != null && (int)result.StatusCode == 200)
                    {
                        if (devicesList != null)
                        {
                            if (devicesList.Count > 0)
                            {
                                foreach (var device in devicesList)
                                {
                                    // Matches on Id equality and skips account devices whose Id is
                                    // null, so a device already in the account, such as the main
                                    // zone, is not added twice.
                                    Device exists = GlobalState.Account.Devices.FirstOrDefault(d => d.Id != null && d.Id.Equals(device.Id));

                                    if (exists == null)
                                    {
                                        GlobalState.Account.Devices.Add(device);
                                    }
                                }
                            }

                            ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_AddMainZoneCompleted, UserEventType.Error, TargetType.ValidationFailure, SubType.Invalid, new NameValuePair { Name = "comment", Value = "AddRemoveDeviceZonesUserControlModel: - GlobalState.Devices refreshed" });
                        }
                    }
                    else
                    {
                        ClientSideLogger.Log(TargetOperation.Tasks_Device_AddDevice_AddRemoveDeviceZones_New_GetGlobalDeviceInfo, UserEventType.Error, TargetType.CommunicationFailure, SubType.NotFound, new NameValuePair { Name = "Comment", Value = "AddRemoveDeviceZonesUserControlModel: GetDevicesCompleted failed" }, new NameValuePair { Name = "Result Status Code", Value = result != null ? result.StatusCode.ToString() : string.Empty });
                    }
                    GlobalState.SetValue("/temp/IsNavigatedFromNestMessage", true);
                    CloseZoneSelection();
                }
                catch
                {
                }
            });
        }

        #endregion Callbacks

        #endregion Methods

        /// <summary>
        /// Add and AddCustomZone save the checked rows. ManageSelect and ManageDelete both go
        /// through the rename path.
        /// </summary>
        public void HandleNextClick()
        {
            UIStateHelper.ShowBusy();
            if (this.zoneMode == ZoneMode.Add || this.zoneMode == ZoneMode.AddCustomZone)
            {
                SaveZoneDevices();
            }
            else
            {
                RenameZoneDevices();
            }
        }

        /// <summary>
        /// AddCustomZone returns through CloseZoneSelection to the rename view. Add and
        /// ManageDelete leave the flow, and ManageSelect starts adding zones to the current device.
        /// </summary>
        public void HandleCancelClick()
        {
            if (this.zoneMode == ZoneMode.Add || this.zoneMode == ZoneMode.ManageDelete)
            {
                this.Navigate("cancel");
            }
            else if (this.zoneMode == ZoneMode.ManageSelect)
            {
                // Builds the state for the AddZones view in AddCustomZone mode, passing the same
                // current device through a device store.
                StateBase state = new StateBase();
                var deviceStore = ServiceLocator.GetInstance().Get<DeviceStore>();
                deviceStore.Device = this.currentDevice;
                state.SetState("temp/deviceStore", deviceStore);
                state.SetState("martiniWeb/ZonesFlowMode", ZoneMode.AddCustomZone);
                var gd = new GlobalDevice();
                gd.Id = (int)this.currentDevice.ParentDevice.Value;
                gd.PrimaryManufacturerAlias = this.currentDevice.ParentDeviceManufacturer;
                gd.PrimaryModelAlias = this.currentDevice.ParentDeviceModel;
                gd.FriendlyName = this.currentDevice.Name;
                GlobalState.SetValue("martiniWeb/SelectedDeviceMatch_GlobalDevice", gd);
                this.Navigate("AddZones", state);
            }
            else if (this.zoneMode == ZoneMode.AddCustomZone)
            {
                this.CloseZoneSelection();
            }
        }

        /// <summary>
        /// In Add and both Manage modes, it moves to the next queued device if one remains and
        /// cancels otherwise. For example, after A from the queue [A, B] is saved, [B] remains, so
        /// the flow navigates to "NextZoneAdd" in Add mode. After B, the queue is empty and the
        /// flow cancels. AddCustomZone returns to "RenameZones" in ManageSelect mode for the same
        /// device.
        /// </summary>
        public void CloseZoneSelection()
        {
            if (this.zoneMode == ZoneMode.Add || this.zoneMode == ZoneMode.ManageSelect || this.zoneMode == ZoneMode.ManageDelete)
            {
                var availDevicesForGroupAdd = base.State.Interaction.GetState<ObservableCollection<GlobalDevice>>("martiniWeb/ZonezForAddition");
                if (availDevicesForGroupAdd != null && availDevicesForGroupAdd.Count > 0)
                {
                    StateBase state = new StateBase();
                    state.SetState("martiniWeb/ZonesFlowMode", ZoneMode.Add);
                    state.SetState("martiniWeb/ZonezForAddition", availDevicesForGroupAdd);
                    this.Navigate("NextZoneAdd", state);
                }
                else
                {
                    this.Navigate("cancel");
                }
            }
            else if (this.zoneMode == ZoneMode.AddCustomZone)
            {
                var deviceStore = ServiceLocator.GetInstance().Get<DeviceStore>();
                deviceStore.Device = this.currentDevice;
                StateBase state = new StateBase();
                state.SetState("temp/deviceStore", deviceStore);
                state.SetState("martiniWeb/ZonesFlowMode", ZoneMode.ManageSelect);
                this.Navigate("RenameZones", state);
            }
        }

        /// <summary>
        /// Recomputes the Next button first, then compares the checked count with the row count to
        /// set the select-all flag.
        /// </summary>
        public void IsSelectionChanged()
        {
            this.SetNextButtonState();
            if (AvailableZones.Count() == AvailableZones.Count(zone => zone.IsChecked))
            {
                this.IsAllZoneSelected = true;
            }
            else
            {
                this.IsAllZoneSelected = false;
            }
        }

        /// <summary>
        /// Next needs every row validated. In Add and AddCustomZone modes it also needs at least
        /// one checked row. In Add mode alone, more than 8 checked rows disable it: 9 checked in
        /// Add mode turns Next off, while 9 in AddCustomZone mode leaves it on if all rows are
        /// validated.
        /// </summary>
        public void SetNextButtonState()
        {
            this.NextButtonState = !AvailableZones.Any(dev => !dev.IsValidated);
            if (zoneMode == ZoneMode.Add || zoneMode == ZoneMode.AddCustomZone)
            {
                NextButtonState = NextButtonState && AvailableZones.Any(dev => dev.IsChecked);
            }

            if (zoneMode == ZoneMode.Add)
            {
                if (AvailableZones.Count(dev => dev.IsChecked) > 8)
                {
                    NextButtonState = false;
                }
            }
        }
    }
}
