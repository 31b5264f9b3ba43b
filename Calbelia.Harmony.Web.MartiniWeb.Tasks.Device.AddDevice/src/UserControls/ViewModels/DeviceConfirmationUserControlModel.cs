/*
 * Runs the confirmation step of adding a device to an account. The device, the pending add
 * operation, the account id and the asset path are loaded from global state in Initialize, in
 * StateListChanged, or in StateChanged when the device key changes, and the FAQ and
 * lighting-notice flags the view binds to are recomputed from them. On confirmation,
 * AddPublicDeviceToAccount either hands control back through the caller's second callback or
 * publishes a SaveDeviceRequestMessage. That save's callback chain ends by publishing
 * ExactDeviceMatchCompletedMessage and raising DeviceAdded, or by starting a device replacement.
 * Device and m_AddDeviceOperation are shared by every step, so both must be loaded before a save
 * starts.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Ninject.Core;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.Models.Messages;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.UserControls.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public class DeviceConfirmationUserControlModel : ViewModel
    {
        /// <summary>
        /// Used only by DeviceSaveCompleted, to look up the saved device's input type.
        /// </summary>
        [Inject]
        public IWebGlobalDeviceManager GlobalDeviceManager
        {
            get;
            set;
        }

        [Inject]
        public WebManufacturerCache ManafacturerCache
        {
            get;
            set;
        }
        /// <summary>
        /// Raised by each save path that completes normally. Listeners use it to move the flow on.
        /// </summary>
        public event EventHandler DeviceAdded;
        /// <summary>
        /// Holds 0 when global state has no account or the account has no Id.
        /// </summary>
        AccountId m_AccountId;
        /// <summary>
        /// When this is an AddDeviceBySearchResultOperation, it takes the search-match save path
        /// and gets the input-type lookup after saving.
        /// </summary>
        AddDeviceOperation m_AddDeviceOperation;
        Data.Web.Device m_Device;
        /// <summary>
        /// Prefix of the resource key for the lighting-device name; for example, parent device
        /// value 123 gives the key "GlobalDeviceId_123".
        /// </summary>
        private const string CONSTGLOBALDEVICEID = "GlobalDeviceId_";

        /// <summary>
        /// This is the Device which is added to the user Harmony account.
        /// </summary>
        public Data.Web.Device Device
        {
            get
            {
                return m_Device;
            }
            set
            {
                m_Device = value;
                // Notifies bindings so the view redraws with the new device.
                RaisePropertyChanged("Device");
            }
        }

        private string m_AssetsPath;
        public string AssetsPath
        {
            get
            {
                return m_AssetsPath;
            }
            set
            {
                m_AssetsPath = value;
                RaisePropertyChanged("AssetsPath");
            }
        }

        private bool m_IsFaqDetailsExpanded;
        /// <summary>
        /// Gets or sets a value indicating whether FAQ details are shown or hidden.
        /// </summary>
        public bool IsFaqDetailsExpanded
        {
            get
            {
                return m_IsFaqDetailsExpanded;
            }
            set
            {
                m_IsFaqDetailsExpanded = value;
                RaisePropertyChanged("IsFaqDetailsExpanded");
            }
        }

        private bool m_IsFaqPanelRequired;
        /// <summary>
        /// Gets or sets a value indicating whether the FAQ panel is required.
        /// </summary>
        public bool IsFaqPanelRequired
        {
            get
            {
                return m_IsFaqPanelRequired;
            }
            set
            {
                m_IsFaqPanelRequired = value;
                RaisePropertyChanged("IsFaqPanelRequired");
            }
        }

        private string m_FaqLinkText;
        /// <summary>
        /// Gets or sets the text of the FAQ link.
        /// </summary>
        public string FaqLinkText
        {
            get
            {
                return m_FaqLinkText;
            }
            set
            {
                m_FaqLinkText = value;
                RaisePropertyChanged("FaqLinkText");
            }
        }

        /// <summary>
        /// Gets the FaqIconPath.
        /// </summary>
        public string FaqIconPath
        {
            get
            {
                // Rebuilt from the global asset path on every read and never raises a change
                // notification, so bindings see a new path only when they read it again.
                return Tasks_Device_AddDevice_DeviceConfirmationView.FaqIconPathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
        }

        public string LightingDeviceIconPath
        {
            get
            {
                return LightingDeviceInformation.LightingDeviceIconPathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath"));
            }
        }
        private string m_FaqUri;
        /// <summary>
        /// Gets or sets the FaqUri.
        /// </summary>
        public string FaqUri
        {
            get
            {
                return m_FaqUri;
            }
            set
            {
                m_FaqUri = value;
                RaisePropertyChanged("FaqUri");
            }
        }

        /// <summary>
        /// Set only by SetFaqDetailsVisibility. Together with IsHueForIRDevice and
        /// IsHueForNonIRDevice, at most one of the three ends up true after that method runs.
        /// </summary>
        private bool m_IsHueDeviceForLocalResource;

        public bool IsHueDeviceForLocalResource
        {
            get { return m_IsHueDeviceForLocalResource; }
            set { m_IsHueDeviceForLocalResource = value;
            RaisePropertyChanged("IsHueDeviceForLocalResource");
            }
        }

        private bool m_IsHueForIRDevice;

        /// <summary>
        /// True when the device is a blocked or unsupported home-control device with FAQ content,
        /// or a home-automation device with FAQ content on an IR-mode remote.
        /// </summary>
        public bool IsHueForIRDevice
        {
            get { return m_IsHueForIRDevice; }
            set { m_IsHueForIRDevice = value;
            RaisePropertyChanged("IsHueForIRDevice");
            }
        }

        private bool m_IsHueForNonIRDevice;

        /// <summary>
        /// Defaults to true on every visibility pass. It is cleared when either of the other two
        /// notices applies or the pass fails.
        /// </summary>
        public bool IsHueForNonIRDevice
        {
            get { return m_IsHueForNonIRDevice; }
            set { m_IsHueForNonIRDevice = value;
            RaisePropertyChanged("IsHueForNonIRDevice");
            }
        }

        private string m_HueTextForOtherRemotes;

        public string HueTextForOtherRemotes
        {
            get { return m_HueTextForOtherRemotes; }
            set { m_HueTextForOtherRemotes = value;
            RaisePropertyChanged("HueTextForOtherRemotes");
            }
        }

        private string m_HueTextHeader;

        public string HueTextHeader
        {
            get { return m_HueTextHeader; }
            set
            {
                m_HueTextHeader = value;
                RaisePropertyChanged("HueTextHeader");
            }
        }
        /// <summary>
        /// Looks up the lighting-device name under the prefixed parent-device key and reports
        /// whether a non-empty name exists. As a side effect it sets HueTextHeader, even when the
        /// lookup finds nothing. It returns false when Device or its ParentDevice is null.
        /// </summary>
        public bool IsHueLightingDevice()
        {
            if(Device !=null && Device.ParentDevice !=null)
            {
                string philipsUKName = NotSupportedLightingDevices.ResourceManager.GetString(CONSTGLOBALDEVICEID+ Device.ParentDevice.Value.ToString());
                HueTextHeader = LightingDeviceInformation.HueText1Format(philipsUKName);

                return !String.IsNullOrEmpty(philipsUKName);
            }
            return false;            
        }
        /// <summary>
        /// Runs the first callback last given to AddPublicDeviceToAccount (a no-op until then). It
        /// then recomputes the notices without re-deriving IsFaqPanelRequired, because false is
        /// passed.
        /// </summary>
        protected override void Deactivated()
        {
            asyncYesButtonReset.Invoke();
            base.Deactivated();
            SetFaqDetailsVisibility(false);
        }

        protected override void StateChanged(Library.WFM.Core.State.StateType stateType, string key)
        {
            base.StateChanged(stateType, key);
            // Only a change to the global "/temp/addDevice" key matters here. The device and its
            // operation are reloaded together, so the two stay paired.
            if (stateType == Library.WFM.Core.State.StateType.GlobalState && key == "/temp/addDevice")
            {
                Device = GetStateValue<Data.Web.Device>(Library.WFM.Core.State.StateType.GlobalState, "/temp/addDevice");
                m_AddDeviceOperation = GetStateValue<AddDeviceOperation>(Library.WFM.Core.State.StateType.GlobalState, "/temp/addDeviceOperation");
                SetFaqDetailsVisibility(true);
            }
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            AssetsPath = GetStateValue<string>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/ImageAssetPath");
            var account = GetStateValue<Data.Web.Account>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/account");
            // The conditional keeps a missing account or Id from throwing and stores 0 instead.
            m_AccountId = new AccountId { Value = account != null && account.Id != null ? account.Id.Value : 0 };
            Device = GetStateValue<Data.Web.Device>(Library.WFM.Core.State.StateType.GlobalState, "/temp/addDevice");
            m_AddDeviceOperation = GetStateValue<AddDeviceOperation>(Library.WFM.Core.State.StateType.GlobalState, "/temp/addDeviceOperation");
            SetFaqDetailsVisibility(true);
        }
        /// <summary>
        /// Performs the same loading as StateListChanged, for callers that need the state read on
        /// demand.
        /// </summary>
        public void Initialize()
        {
            AssetsPath = GetStateValue<string>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/ImageAssetPath");
            var account = GetStateValue<Data.Web.Account>(Library.WFM.Core.State.StateType.GlobalState, "/martiniWeb/account");
            m_AccountId = new AccountId { Value = account != null && account.Id != null ? account.Id.Value : 0 };
            Device = GetStateValue<Data.Web.Device>(Library.WFM.Core.State.StateType.GlobalState, "/temp/addDevice");
            m_AddDeviceOperation = GetStateValue<AddDeviceOperation>(Library.WFM.Core.State.StateType.GlobalState, "/temp/addDeviceOperation");
            SetFaqDetailsVisibility(true);
        }
        /// <summary>
        /// Starts as an empty lambda so Deactivated can invoke it before any confirmation without a
        /// null check.
        /// </summary>
        Action asyncYesButtonReset = () => { };

        /// <summary>
        /// Tries the hand-off and save routes in a fixed order and stops at the first that applies.
        /// Open-auth home-control device, then old-port mapping, then pairing device, each go to
        /// callback2. After that, a search-result operation on a listed remote or home-control
        /// product goes to AddDevice(match), and the 300/200/350 remotes go to AddDevice(). Any
        /// other case raises a global NullReferenceException. callback must not be null, because
        /// Deactivated invokes it without a check. m_AddDeviceOperation must already be loaded,
        /// because it is written to without a check.
        /// </summary>
        public void AddPublicDeviceToAccount(Action callback, Action callback2)
        {
            asyncYesButtonReset = callback;
            if (Device != null)
            {
                State.Global.SetState<DeviceFlow>("temp/adddevice/adddeviceflowpath", DeviceFlow.DeviceConfirmation);
                // A new Guid is assigned on every call, so each confirmation gets its own return
                // key.
                m_AddDeviceOperation.ReturnIdAsKey = Guid.NewGuid();
                m_AddDeviceOperation.DeviceName = Device.Name;
                // A fresh AccountId is built, so the operation does not share the field's
                // instance.
                m_AddDeviceOperation.ParentAccount = new AccountId { Value = m_AccountId.Value };
                // The operation is written back so whatever runs after the hand-off or the save
                // reads the name, account and key just set.
                State.Global.SetState<AddDeviceOperation>("/temp/addDeviceOperation", m_AddDeviceOperation);

                // Stays null for any operation that is not a search-result operation, which rules
                // out the match-based save further down.
                var addDeviceOp = m_AddDeviceOperation as AddDeviceBySearchResultOperation;
                // These checks read the device from global state, not from the Device property.
                // They only agree while both hold the same value.
                if (GlobalState.IsHCOpenAuthDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice"))
                    && GlobalState.IsHCCapabilitySupported(SupportedCapability.IsHCDynamicDiscoveryV1Supported)
                    && !GlobalState.IsBlockedHomeControlDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice")))
                {
                    // callback2 is optional. When it is null, the method still returns without
                    // saving.
                    if (callback2 != null)
                    {
                        callback2();
                    }
                    return;
                }

                // A device match kept from an earlier selection. Its capabilities decide the
                // old-port hand-off.
                var oldPathdeviceMatch = GlobalState.GetValue<Data.HarmonyPlatform.DeviceManager.GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
                if (oldPathdeviceMatch != null)
                {
                    ObservableCollection<PrioritizedDeviceCapability> webOldPortDeviceCapability = new ObservableCollection<PrioritizedDeviceCapability>();
                    if (webOldPortDeviceCapability != null && oldPathdeviceMatch.DeviceCapabilitiesWithPriority != null)
                    {
                        // Converts the platform capability list into the web model so the Port
                        // check below can run. Without capabilities the list stays empty and that
                        // check fails.
                        webOldPortDeviceCapability = ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<PrioritizedDeviceCapability>>(oldPathdeviceMatch.DeviceCapabilitiesWithPriority);
                    }

                    // Hands off only when some capability is a Port and the product supports the
                    // old port-mapping format. Otherwise the checks continue below.
                    if (webOldPortDeviceCapability.Any(cap => cap.DeviceCapability == DeviceCapabilityType.Port) && GlobalState.Product.HasCapability(SupportedCapability.ProductSupportsSetupDeviceManagerRestOldPortMappingNotParsedFormat))
                    {
                        if (callback2 != null)
                        {
                            callback2();
                        }
                        return;
                    }
                }
                if (GlobalState.IsHCPairingDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice"))
                    && GlobalState.IsHCCapabilitySupported(SupportedCapability.IsHCDynamicDiscoveryV1Supported)
                    && !GlobalState.IsBlockedHomeControlDevice(GlobalState.GetValue<Data.Web.Device>("/temp/addDevice")))
                {
                    if (callback2 != null)
                    {
                        callback2();
                    }
                    return;
                }
                else if (addDeviceOp != null)
                {
                    // Any of the listed remote checks, or a home-control product, sends the search
                    // match to be saved.
                    if (GlobalState.IsActiveRemoteMolson() || GlobalState.IsActiveRemoteRevue() || GlobalState.IsActiveRemoteOlive() || GlobalState.IsActiveRemoteHarmonySmartControl() || GlobalState.IsActiveRemoteHarmony800() || GlobalState.IsActiveRemoteHarmonyOne() || GlobalState.IsActiveRemoteHarmonyTouch() || GlobalState.IsActiveRemoteHarmonyUltimateHub() || GlobalState.IsActiveRemoteHarmonyEliteFamily() || GlobalState.IsActiveRemoteHarmonyKeyboard() || GlobalState.IsHomeControlProduct)
                    {
                        AddDevice(addDeviceOp.Match);
                        return;
                    }
                }
                // These remotes save without a search match. A search-result operation on a remote
                // that failed the check above also lands here.
                if (GlobalState.IsActiveRemoteHarmony300() ||
                    GlobalState.IsActiveRemoteHarmony200() ||
                    GlobalState.IsActiveRemoteHarmony350())
                {
                    AddDevice();
                    return;
                }
                // Device is set here, but no route matched, so the same error as the empty-device
                // case is raised.
                RaiseGlobalEvent(new NullReferenceException("No device chosen to be added to account"));
            }
            else
            {
                RaiseGlobalEvent(new NullReferenceException("No device chosen to be added to account"));
            }
        }
        /// <summary>
        /// Completes the search-match path after the input-type lookup. It fills in the input type
        /// and the scart flag, and writes the device back to global state. Then it either starts
        /// the device replacement, when the incorrect-model-number fix flow flag is set, or
        /// publishes completion, hides the busy indicator and raises DeviceAdded. The busy
        /// indicator is not hidden on the replacement branch here.
        /// </summary>
        private void GetDeviceInputTypeCompleted(InputType inputType, ResponseData responseData)
        {
            // Creates InputFeature only when it is missing, so an existing one keeps its other
            // values.
            Device.InputFeature = Device.InputFeature ?? new Data.Web.InputFeature();
            Device.InputFeature.InputType = inputType;
            // Derived from the account's country, so GlobalState.Account and its Properties must
            // be set at this point.
            Device.IsScartCableSupported = Library.Models.Device.ScartCableInfoProvider.IsScartQuestionApplicable(Device, GlobalState.Account.Properties.CountryType);
            State.Global.SetState<Data.Web.Device>("/temp/addDevice", Device);
            if (GlobalState.GetValue<Boolean>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber"))
            {
                RaiseOnDeviceReplaced();
            }
            else
            {
                Messenger.Publish(new ExactDeviceMatchCompletedMessage());
                UIStateHelper.HideBusy();
                if (DeviceAdded != null)
                {
                    DeviceAdded(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// After replacing the device call this function to replace the devices in the activity and to proceed next.
        /// </summary>
        private void RaiseOnDeviceReplaced()
        {           
            // Sends the existing and replacement ids with OnDeviceReplaceCompleted as the
            // callback. Without the stored info it only logs an error, and DeviceAdded is not
            // raised.
            var info = GlobalState.GetValue<ReplaceDevicesInfo>("/martiniWeb/replaceDeviceInfo");
            if (info != null)
            {
                Messenger.Publish(new ReplaceDeviceRequest() { ExistingDeviceId = info.ExistingDeviceId, ReplacementDeviceId = info.ReplacementDeviceId, CallBack = OnDeviceReplaceCompleted });
            }
            else
            {
                ClientSideLogger.Log(TargetOperation.DeviceManager, UserEventType.Error, TargetType.UserConfirm,SubType.UnknownError,
                    new NameValuePair { Name="Message",Value="DeviceManager: Error occured while adding the replacement device."});
                return;
            }
        }
        /// <summary>
        /// called once the device replacement is complete
        /// </summary>
        public void OnDeviceReplaceCompleted()
        {
            // Exactly one of the two happens: subscribers get DeviceAdded, and only when there are
            // none is the completion message published.
            if (DeviceAdded != null)
            {
                DeviceAdded(this, EventArgs.Empty);
            }
            else
            {
                Messenger.Publish(new ExactDeviceMatchCompletedMessage());
            }
        }

        /// <summary>
        /// Add device to account
        /// </summary>
        /// <param name="deviceMatch">device match object returned from device fix search control; blank for the add device with UPC case</param>
        void AddDevice(PublicDeviceSearchMatch deviceMatch)
        {
            // Home-automation devices are not saved here; the UI is resumed instead. deviceMatch
            // must be non-null, because its language version is stored before the save.
            if (!GlobalState.IsHomeAutomationDevice(Device))
            {
                UIStateHelper.ShowBusy();
                // Stored before publishing so the save can read the match's language version from
                // state.
                State.Global.SetState<GlobalLanguageVersionId>("temp/defaultGlobalLanguageVersionId", deviceMatch.GlobalLanguageVersionId);
                Messenger.Publish(new SaveDeviceRequestMessage { CallBack = DeviceSaveCompleted, State = State });
            }
            else
            {
                UIStateHelper.ResumeUI();
            }                                                
        }

        void AddDevice()
        {
            // An invalid save is skipped, but completion is still published and DeviceAdded
            // raised, so the flow moves on without saving.
            if (DeviceSaveOperationValidator.IsValidSaveOperation(this, Device))
            {
                if (!GlobalState.IsHomeAutomationDevice(Device))
                {
                    UIStateHelper.ShowBusy();
                    // Uses SaveCompleted, which ends the flow directly with no input-type lookup.
                    Messenger.Publish(new SaveDeviceRequestMessage { CallBack = SaveCompleted, State = State });
                }
                else
                {
                    UIStateHelper.ResumeUI();
                }
            }
            else
            {
                Messenger.Publish(new ExactDeviceMatchCompletedMessage());
                if (DeviceAdded != null)
                {
                    DeviceAdded(this, EventArgs.Empty);
                }
            }
        }        

        private void SaveCompleted(string result)
        {            
            // The result string is not read. Any completion hides the busy indicator, resets the
            // flow path and raises DeviceAdded.
            UIStateHelper.HideBusy();
            State.Global.SetState<DeviceFlow>("temp/adddevice/adddeviceflowpath", DeviceFlow.DeviceConfirmation);
            Messenger.Publish(new ExactDeviceMatchCompletedMessage());
            if (DeviceAdded != null)
            {
                DeviceAdded(this, EventArgs.Empty);
            }
        }

        private void DeviceSaveCompleted(string result)
        {
            //consider global HC device with not harmony product has capability added with static and dynamic discovery.we should not call get input type in that case.
            if (GlobalState.IsHCCapabilitySupported(SupportedCapability.IsHCDynamicDiscoveryV1Supported)
                && GlobalState.IsHomeAutomationDevice(Device))
            {
                Messenger.Publish(new ExactDeviceMatchCompletedMessage());
                UIStateHelper.HideBusy();
                if (DeviceAdded != null)
                {
                    DeviceAdded(this, EventArgs.Empty);
                }
                return;
            }
            // Other operation types end here with no completion message and no DeviceAdded.
            if (m_AddDeviceOperation is AddDeviceBySearchResultOperation)
            {
                PublicDeviceSearchMatch match = ((AddDeviceBySearchResultOperation)m_AddDeviceOperation).Match;
                // Copies the match id into a DeviceId, keeping its persisted flag.
                DeviceId id = new DeviceId { Value = match.Id.Value, IsPersisted = match.Id.IsPersisted };
                // Asynchronous; GetDeviceInputTypeCompleted continues the flow when the result
                // arrives.
                GlobalDeviceManager.GetDeviceInputTypeAsync(id, GlobalState.Account.Properties.CountryType, GetDeviceInputTypeCompleted, null);
            }
        }

        /// <summary>
        /// Set the FAQ Document viewer state.
        /// </summary>
        /// <param name="isExpanded">Is FAQ panel expanded.</param>
        private void SetFaqDocumentViewerState(bool isExpanded)
        {
            // The link shows the hide text while the panel is expanded and the show text while it
            // is collapsed.
            IsFaqDetailsExpanded = isExpanded;
            FaqLinkText = Tasks_Device_AddDevice_DeviceConfirmationView.FaqTextFormat(isExpanded ? Tasks_Device_AddDevice_DeviceConfirmationView.FaqHideLinkText : Tasks_Device_AddDevice_DeviceConfirmationView.FaqShowLinkText);
        }

        /// <summary>
        /// Set the FAQ and Scart Warning visibility in the view.
        /// </summary>
        /// <param name="isInitializing">Is AddDeviceConfirmationView is Initializing.</param>
        internal void SetFaqDetailsVisibility(bool isInitializing)
        {
            // When initializing, the panel is required only if the device has FAQ content.
            // Otherwise the current value is kept.
            IsFaqPanelRequired = isInitializing ? Device != null && !string.IsNullOrEmpty(Device.FaqContent) : IsFaqPanelRequired;
            // Defaults, before the device checks below, are the non-IR notice only.
            IsHueDeviceForLocalResource = false;
            IsHueForIRDevice = false;
            IsHueForNonIRDevice = true;

            try
            {
                if (Device != null && GlobalState.ActiveRemote != null)
                {
                    // A blocked or unsupported home-control device with FAQ content, or a
                    // home-automation device with FAQ content on an IR-mode remote, switches to
                    // the IR notice.
                    if (((GlobalState.IsBlockedHomeControlDevice(Device) || GlobalState.IsNonSupportedHomeAutomationDevice(Device)) && IsFaqPanelRequired) ||
                        (GlobalState.IsHomeAutomationDevice(Device) && IsFaqPanelRequired && GlobalState.ActiveRemote.Mode == ePairingMode.IR))
                    {
                        IsHueForIRDevice = true;
                        IsHueForNonIRDevice = false;
                    }

                    // A home-automation device without FAQ content on an IR-mode remote switches
                    // to the local-resource notice instead, clearing both IR flags.
                    if (GlobalState.IsHomeAutomationDevice(Device) && IsFaqPanelRequired == false && GlobalState.ActiveRemote.Mode==ePairingMode.IR)
                    {
                        IsHueDeviceForLocalResource = true;
                        IsFaqPanelRequired = false;
                        // ParentDevice is read without a check. If it is null, the exception is
                        // caught below, which leaves only the local-resource flag set.
                        string philipsUKName = NotSupportedLightingDevices.ResourceManager.GetString(CONSTGLOBALDEVICEID + Device.ParentDevice.Value.ToString());
                        HueTextHeader = LightingDeviceInformation.HueText1Format(philipsUKName);
                        // Falls back to an empty string when no product is known.
                        HueTextForOtherRemotes = GlobalState.Product!=null ? LightingDeviceInformation.HueText4Format(GlobalState.Product.DisplayName):string.Empty ;
                        IsHueForIRDevice = false;
                        IsHueForNonIRDevice = false;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure is logged, and the FAQ panel and both IR notices are hidden.
                ClientSideLogger.Log(TargetOperation.DeviceStatusChange, UserEventType.Error, TargetType.Device, SubType.None, new NameValuePair { Name = "Comment", Value = "DeviceConfirmationUserControlModel: SetFaqDetailsVisibility exception" }, new NameValuePair { Name = "Code Exception", Value = ex != null ? (ex.ToString()) : string.Empty });
                IsFaqPanelRequired = false;
                IsHueForIRDevice = false;
                IsHueForNonIRDevice = false;
            }

            // set Faq Uri as null in case of add device without upc returns from Tier 2 Device Add Manual URL as list of URLs.
            FaqUri = isInitializing ? FaqUri : null;
            // FaqUri always ends as the device's FAQ content or an empty string, never null.
            if (Device != null && !string.IsNullOrEmpty(Device.FaqContent))
            {
                FaqUri = Device.FaqContent;
            }
            else
            {
                //To Fix Blank/Bad URI Exception throws in Browser Control.If URI is null.
                FaqUri = string.Empty;
            }
        }

        /// <summary>
        /// Flips the panel state and refreshes FaqUri from the device. Device must be non-null,
        /// because it is read without a check.
        /// </summary>
        public void HandleFaqPanelToggle()
        {
            SetFaqDocumentViewerState(!IsFaqDetailsExpanded);
            if (!string.IsNullOrEmpty(this.Device.FaqContent))
            {
                FaqUri = this.Device.FaqContent;
            }
        }
    }
}
