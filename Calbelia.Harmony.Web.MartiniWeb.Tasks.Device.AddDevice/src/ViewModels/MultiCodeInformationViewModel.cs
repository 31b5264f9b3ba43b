/*
 * Drives an information page in the add-device flow that also serves the flow where a device's IR
 * language is changed. StateListChanged loads the temporary device and the add-device operation
 * from global state. In the add flow it also fetches the device's input type asynchronously; the
 * callback stores that type on the device and decides whether a SCART page follows.
 * HandleFinishAction then does one of four things: finishes at once for a device that already has
 * an id, goes to the SCART page, goes to the multi-zone add page for zone-aware devices, or
 * publishes a save request and finishes when the save completes.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.Access;
using Calbelia.Harmony.Web.Data.Access.Interfaces;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common.GlobalMessages;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Library.Common;
using Ninject.Core;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using MultiCodeInformationView = Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks_Device_AddDevice_MulticodeInfoView;
#endregion

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    using Account = Calbelia.Harmony.Web.Data.Web.Account;
    public class MultiCodeInformationViewModel : ViewModel
    {
        #region Properties

        [Inject]
        public WebManufacturerCache ManafacturerCache { get; set; }
        [Inject]
        public IWebDeviceManager DeviceManager { get; set; }

        [Inject]
        public Data.Access.Interfaces.IWebGlobalDeviceManager GlobalDeviceManager { get; set; }

        /// <summary>
        /// Read from /temp/addDeviceOperation. GetDeviceInputs acts only when it is an
        /// AddDeviceBySearchResultOperation.
        /// </summary>
        private AddDeviceOperation m_AddDeviceOperation;

        private Data.Web.Device m_Device;
        public Data.Web.Device Device
        {
            get
            {
                return m_Device;
            }
            set
            {
                m_Device = value;
                RaisePropertyChanged("Device");
            }
        }

        private string m_InfoText;
        public string InfoText
        {
            get
            {
                return m_InfoText;
            }
            set
            {
                m_InfoText = value;
                RaisePropertyChanged("InfoText");
            }
        }



        private string m_FaqUri;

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


        public string FaqIconPath
        {
            // Rebuilt on every read from the asset path currently in global state; there is no
            // backing field.
            get { return MultiCodeInformationView.FaqIconPathFormat(GlobalState.GetValue<string>("/martiniWeb/assetPath")); }
        }

        private bool m_IsFaqPanelRequired;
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



        private string m_NextText;
        public string NextText
        {
            get
            {
                return m_NextText;
            }
            set
            {
                m_NextText = value;
                RaisePropertyChanged("NextText");
            }
        }

        private bool m_IsCancelRequired;
        public bool IsCancelRequired
        {
            get
            {
                return m_IsCancelRequired;
            }
            set
            {
                m_IsCancelRequired = value;
                RaisePropertyChanged("IsCancelRequired");
            }
        }

        private bool m_IsScartApplicable;
        public bool IsScartApplicable
        {
            get
            {
                return m_IsScartApplicable;
            }
            set
            {
                m_IsScartApplicable = value;
                RaisePropertyChanged("IsScartApplicable");
            }

        }
        #endregion Properties

        #region Override/Virtual Methods
        protected override void StateListChanged()
        {
            base.StateListChanged();
            AssetsPath = GetStateValue<string>(
            StateType.GlobalState,
            "/martiniWeb/ImageAssetPath");

            // Both branches below format the info text with this device's Name.
            Device = DeviceOperationHelper.GetTempDeviceFromState();

            m_AddDeviceOperation = GetStateValue<AddDeviceOperation>(StateType.GlobalState, "/temp/addDeviceOperation");
           
                // The changeIRLangFlow flag selects the mode. When it is set, the page only
                // confirms settings, offers Finish and hides Cancel. When it is clear, the busy
                // indicator stays up until GetDeviceInputTypeCompleted, which is also where
                // NextText gets set.
                if (GlobalState.GetValue<bool>("/martiniWeb/changeIRLangFlow"))
                {
                    InfoText = MultiCodeInformationView.DeviceSettingsInformationTextFormat(this.Device.Name);
                    NextText = MultiCodeInformationView.FinishText;
                    IsCancelRequired = false;
                }
                else
                {
                    Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy();
                    InfoText = MultiCodeInformationView.AddDeviceInformationTextFormat(this.Device.Name);
                    IsCancelRequired = true;
                    GetDeviceInputs();
                }
            
            SetFaqDetailsVisibility();
        }
        #endregion Override/Virtual Methods

        #region Instance Methods

        #region InternalInstanceMethods
        internal void SetFaqDetailsVisibility()
        {
            // The panel shows only for a device with non-empty FaqContent. FaqUri is assigned only
            // in that case, so otherwise it keeps any earlier value.
            IsFaqPanelRequired = this.Device != null &&
                                 !string.IsNullOrEmpty(this.Device.FaqContent)
                                     ? true
                                     : false;

            if (IsFaqPanelRequired && !string.IsNullOrEmpty(this.Device.FaqContent))
            {
                FaqUri = this.Device.FaqContent;
            }
        }

        #endregion InternalInstanceMethods


        public void HandleFinishAction()
        {
            Library.WFM.Silverlight.Data.UIStateHelper.ShowBusy();

            // Cleared first, so the next time StateListChanged runs it takes the add-device
            // branch.
            GlobalState.SetValue("/martiniWeb/changeIRLangFlow", false);
            //Assumption-Device in Temp state is already persisted
            //Scenario - DeviceType = VideoGame with DeviceSubType= PlayStaion2
            //When the user search using favorite device type, the selected device will be a (VideoGame) 
            //which is regionally mapped, and then when user proceed with multicodeinfoview , the selected device must be linked with PlayStation2
            if (this.Device.DeviceId > 0)
            {
                Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();
                Navigate("finish");
                return;
            }
            // Clears GlobalLanguageVersionId on the search match held in /temp/addDeviceOperation.
            // This is the same match whose value GetDeviceInputs copied into
            // temp/globalLanguageVersionId.
            SetDefaultLanguageForDevice();

            if (IsScartApplicable)
            {   
                try
                {
                    // Records this page in temp/previousview before navigating. The busy indicator
                    // is hidden only after Navigate returns, and any exception from these calls is
                    // swallowed.
                    GlobalState.SetValue("temp/previousview", "MultiCodeInformationView");
                    Navigate("nexttoscartview");
                    Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();
                }
                catch
                {

                }
            }
            else
            {
                var globalDevice = GlobalState.GetValue<Data.HarmonyPlatform.DeviceManager.GlobalDevice>("martiniWeb/SelectedDeviceMatch_GlobalDevice");
                // Starts empty, so for a global device without prioritized capabilities the Any
                // check below is false and the device is added directly.
                var capabilities = new ObservableCollection<Data.Web.PrioritizedDeviceCapability>();
                if ((globalDevice != null) && (capabilities != null) && (globalDevice.DeviceCapabilitiesWithPriority!=null))
                {
                    // Converts the platform capability list into the web data type so it can be
                    // checked for IRZoneAware.
                    capabilities = ConversionHelper.Convert<ObservableCollection<Data.HarmonyPlatform.DeviceManager.PrioritizedDeviceCapability>, ObservableCollection<Data.Web.PrioritizedDeviceCapability>>(globalDevice.DeviceCapabilitiesWithPriority);
                }
                if ((globalDevice != null) && (capabilities != null))
                { 
                    var zoneCapables = capabilities.Any(cap => cap.DeviceCapability == Data.Web.DeviceCapabilityType.IRZoneAware);
                    // Zone handling needs both an IRZoneAware capability and a product with the
                    // IsRemotePlus capability. The zone page gets ZonesFlowMode Add, and this path
                    // returns without publishing a save request.
                    if (zoneCapables && (GlobalState.Product.HasCapability(SupportedCapability.IsRemotePlus, false)))
                    {
                        StateBase newState = new StateBase();
                        newState.SetState("martiniWeb/ZonesFlowMode", Library.Common.ZoneMode.Add);
                        Navigate("MultiZoneAdd", newState);
                        return;
                    } 
                }
                // The busy indicator shown at the start stays up until DeviceSaveCompleted.
                AddDevice();
            }
       
        }
      
        public void GetDeviceInputs()
        {
            if (m_AddDeviceOperation is AddDeviceBySearchResultOperation)
            {
                var result =
                    (PublicDeviceSearchMatch)((AddDeviceBySearchResultOperation)m_AddDeviceOperation).Match;
                // Keeps the match's language version in temp state; SetDefaultLanguageForDevice
                // later clears it on the match itself.
                GlobalState.SetValue("temp/globalLanguageVersionId", result.GlobalLanguageVersionId);
                // Copies the match id's value and persisted flag into a new DeviceId. The input
                // type is then requested for the account's country, with
                // GetDeviceInputTypeCompleted as the callback.
                var versiondata = new DeviceId { Value = result.Id.Value, IsPersisted = result.Id.IsPersisted };
                GlobalDeviceManager.GetDeviceInputTypeAsync(versiondata,GlobalState.Account.Properties.CountryType , GetDeviceInputTypeCompleted, null);
            }
        }
       


        private static void SetDefaultLanguageForDevice()
        {
            GlobalState.GetValue<AddDeviceBySearchResultOperation>("/temp/addDeviceOperation").Match.GlobalLanguageVersionId = null;
        }

        private void AddDevice()
        {
            // Saving is requested by message, with DeviceSaveCompleted as the callback and this
            // view model's State attached.
            Library.Common.Messenger.Publish(new SaveDeviceRequestMessage { CallBack = DeviceSaveCompleted, State = State });          
          }
      

        private void DeviceSaveCompleted(string result)
        {
            Navigate("finish");
            // The result string is not inspected. During the incorrect-model-number fix flow the
            // busy indicator is left up after navigating.
            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber") == false)
            {
                Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();
            }
        }
        
        protected void GetDeviceInputTypeCompleted(InputType inputType, ResponseData responseData)
        {
            // Creates the InputFeature if it is missing, sets the fetched type on it, then stores
            // the updated device back under /temp/addDevice.
            Device.InputFeature = Device.InputFeature ?? new InputFeature();
            Device.InputFeature.InputType = inputType;
            base.State.Global.SetState("/temp/addDevice", Device);

            var account = GlobalState.GetValue<Account>("/martiniWeb/account");
            if (account != null)
            {
                CountryType country = account.Properties.CountryType;
                // This only ever sets the flag to true. With no account, or when the SCART
                // question does not apply, the flag keeps its earlier value.
                if(Library.Models.Device.ScartCableInfoProvider.IsScartQuestionApplicable(Device,country))
                {
                    IsScartApplicable = true;
                }
            }
            // Next when the SCART page follows and Finish otherwise, matching the branch
            // HandleFinishAction takes on IsScartApplicable.
            NextText = IsScartApplicable ? MultiCodeInformationView.NextText : MultiCodeInformationView.FinishText;
            if (GlobalState.GetValue<bool>("/martiniWeb/isDeviceFixFlowIncorrrectModelNumber") == false)
            {
                Library.WFM.Silverlight.Data.UIStateHelper.HideBusy();
            }
        }
        #endregion
    
        #region Command Methods
        public void HandleCancelConfirmed()
        {
            Navigate("cancel");
        }
        #endregion Command Methods

    }
}
