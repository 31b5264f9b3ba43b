/*
 * Backs the device settings page; each boolean property raises PropertyChanged only when its value
 * actually changes. StateListChanged loads every value. It resets the user feature store for the
 * current state, reads the selected device from global state and takes its display name, then
 * decides which settings sections show. Inputs are hidden when
 * GlobalState.IsActiveRemoteHarmony350 is true, when CommonInputsHelper finds no inputs on the
 * device, or when a returning user's stored input feature is HDMI or USB2.
 */
using System;
using Calbelia.Harmony.Web.Library.Models.Device;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Access;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Providers;
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    /// <summary>
    /// View model for the settings page
    /// </summary>
    public class DeviceSettingsViewModel : ViewModel          
    {

        private string m_deviceName = String.Empty;
        private Library.Models.Device.UserFeatureStore m_FeatureStore;
        private Web.Data.Web.Device m_device;
        private bool m_optionSelected = false;
        private bool m_hasInputs=false;
        /// <summary>
        /// Starts true, so power settings show until StateListChanged turns them off; nothing in
        /// this class sets it back to true.
        /// </summary>
        private bool m_powerSettingsVisibilty = true;
        private bool m_IsMultiCodeDevice = false;

        /// <summary>
        /// Device Orchestrator object import
        /// </summary>
        [Inject]
        public Library.Models.Device.DeviceSaveOrchestrator DeviceSaveOrchestrator
        {
            get;
            set;
        }
                
        /// <summary>
        /// Filled by StateListChanged from "/temp/selectedDevice" and may be null when no device is
        /// stored there.
        /// </summary>
        public Web.Data.Web.Device Device
        {
            get { return m_device; }
            set
            {
                m_device = value;
                RaisePropertyChanged("Device");
            }            
        }

        /// <summary>
        /// Unlike the boolean properties, this raises PropertyChanged on every assignment, even
        /// when the name is unchanged.
        /// </summary>
        public string DeviceName
        {
            get { return m_deviceName; }
            set
            {
                m_deviceName = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        public bool OptionSelected
        {
            get { return m_optionSelected; }
            set
            {
                if (m_optionSelected != value)
                {
                    m_optionSelected = value;
                    RaisePropertyChanged("OptionSelected");
                }
            }
        }

        public bool HasInputs
        {
            get { return m_hasInputs; }
            set
            {
                if (m_hasInputs != value)
                {
                    m_hasInputs = value;
                    RaisePropertyChanged("HasInputs");
                }
            }
        }

        public bool IsMultiCodeDevice
        {
            get { return m_IsMultiCodeDevice; }
            set
            {
                if (m_IsMultiCodeDevice != value)
                {
                    m_IsMultiCodeDevice = value; ;
                    RaisePropertyChanged("IsMultiCodeDevice");
                }
            }
        }

        public bool PowerSettingVisibility
        {
            get { return m_powerSettingsVisibilty; }
            set
            {
                if (m_powerSettingsVisibilty != value)
                {
                    m_powerSettingsVisibilty = value;
                    RaisePropertyChanged("PowerSettingVisibility");
                }
            }
        }

        /// <summary>
        /// Executed when the state list has changed
        /// </summary>
        protected override void StateListChanged()
        {
            base.StateListChanged();
            // The store is looked up by the view's State, so each state list change works on the
            // store for that state and clears it before use.
            m_FeatureStore = StoreFactory<UserFeatureStore>.GetStore(this.State);
            m_FeatureStore.Reset();
            this.Device = GlobalState.GetValue<Web.Data.Web.Device>("/temp/selectedDevice");

            if (this.Device != null)
            {
                // Without a device, DeviceName keeps its previous value, which is an empty string
                // on first load.
                DeviceName = Web.Data.Web.Device.GetName(this.Device);
            }

            // Only lowers PowerSettingVisibility; HasInputs is computed again a few lines below.
            if (GlobalState.IsActiveRemoteHarmony350()==true)
            {
                PowerSettingVisibility = false;
                HasInputs = false;
            }

            // The returning-user feature store is optional; when it is missing, only the device
            // check below decides HasInputs.
            UserFeatureStore store = GlobalState.GetValue<UserFeatureStore>("/martiniWeb/OrganizeChannelReturningUser");
            // Inputs show only if both conditions hold. For example, a device with inputs on a
            // remote where IsActiveRemoteHarmony350 is false gives true, and the same device on a
            // remote where it is true gives false.
            HasInputs = !GlobalState.IsActiveRemoteHarmony350() && Library.Models.Device.CommonInputsHelper.DeviceHasInputs(this.Device);
            if (store != null)
            {
                if (store.InputFeature != null)
                {
                    var inputType = store.InputFeature.InputType;
                    // An HDMI or USB2 input feature saved for a returning user hides input
                    // settings, even for a device that has inputs.
                    if (inputType == InputType.HDMI || inputType == InputType.USB2)
                    {
                        HasInputs = false;
                    }
                }
            }
            // False when no device is stored under "/temp/selectedDevice", matching the null
            // check used above.
            IsMultiCodeDevice = this.Device != null && this.Device.IsMultiCode && GlobalState.GetValue<bool>("/martiniWeb/multiCodeDefaultLangFlow") == true ? true : false;
        }
    }
}
