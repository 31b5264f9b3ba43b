using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data;
using Ninject.Core;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    /// <summary>
    /// View model of DeviceModeMapView: the device that each mode button of the remote (TV, Cable, VCR, DVD) runs on
    /// a short press and on a long press, read from the account's mode mappings and saved back with them.
    /// </summary>
    public class DeviceModeMapViewModel : ViewModel
    {
        private ObservableCollection<Device> m_Devices;

        [Inject]
        public ButtonMappingStore ButtonMappingStore { get; set; }

        /// <summary>
        /// The account's devices, offered in each drop-down.
        /// </summary>
        public ObservableCollection<Device> Devices
        {
            get { return m_Devices; }
            set
            {
                m_Devices = value;
                RaisePropertyChanged("Devices");
            }
        }

        /// <summary>
        /// The devices picked for each mode button, short press then long press; the VCR button is the remote's fourth
        /// mode button, the platform's Aux mode.
        /// </summary>
        public ModePicks TV { get; } = new ModePicks(DeviceModeType.ModeTV);
        public ModePicks Cable { get; } = new ModePicks(DeviceModeType.ModeCable);
        public ModePicks VCR { get; } = new ModePicks(DeviceModeType.ModeAux);
        public ModePicks DVD { get; } = new ModePicks(DeviceModeType.ModeDVD);

        private ModePicks[] Modes
        {
            get { return new[] { TV, Cable, VCR, DVD }; }
        }

        /// <summary>
        /// OK, Cancel and Sign out outside the guided set-up; Back and Done in it.
        /// </summary>
        public Visibility NavigationVisibility
        {
            get { return GlobalState.GetValue<bool>("/martiniWeb/isGuided") ? Visibility.Collapsed : Visibility.Visible; }
        }

        public Visibility GuidedNavigationVisibility
        {
            get { return GlobalState.GetValue<bool>("/martiniWeb/isGuided") ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// The account's devices and its mode mappings are read as the view comes up.
        /// </summary>
        protected override void Activated()
        {
            base.Activated();
            Devices = GlobalState.Account.Devices;
            UIStateHelper.ShowBusy();
            ButtonMappingStore.GetUserModeMappings((mappings, response) =>
            {
                UIStateHelper.HideBusy();
                if (response.Error != null)
                {
                    RaiseGlobalEvent(response.Error);
                    return;
                }
                foreach (ModePicks mode in Modes)
                {
                    UserModeMappingInfo mapping = mappings == null ? null : mappings.FirstOrDefault(m => m.Mode == mode.Mode);
                    mode.ShortPress = mapping == null ? null : DeviceOf(mapping.ShortPressActionDeviceId);
                    mode.LongPress = mapping == null ? null : DeviceOf(mapping.LongPressActionDeviceId);
                }
            });
        }

        private Device DeviceOf(DeviceId id)
        {
            return id == null || Devices == null ? null : Devices.FirstOrDefault(d => d.Id != null && Convert.ToString(d.Id.Value) == Convert.ToString(id.Value));
        }

        /// <summary>
        /// Saves the picked devices as the account's mode mappings (a mode with no device picked keeps none), which the
        /// dashboard's buttons read from then on, and leaves the view.
        /// </summary>
        public void HandleOkClick()
        {
            var mappings = new ObservableCollection<UserModeMappingInfo>(Modes.Select(mode => new UserModeMappingInfo
            {
                AccountId = GlobalState.Account.Id,
                Mode = mode.Mode,
                ShortPressActionDeviceId = mode.ShortPress == null ? null : mode.ShortPress.Id,
                LongPressActionDeviceId = mode.LongPress == null ? null : mode.LongPress.Id
            }));
            UIStateHelper.ShowBusy();
            ButtonMappingStore.SaveUserModeMappingsAsync(mappings, (saved, response) =>
            {
                UIStateHelper.HideBusy();
                if (response.Error != null)
                {
                    RaiseGlobalEvent(response.Error);
                    return;
                }
                GlobalState.SetValue("temp/UserModeMappings", (saved ?? mappings).ToList());
                Navigate("ok");
            });
        }

        public void HandleCancelClick()
        {
            Navigate("cancel");
        }

        /// <summary>
        /// The devices picked for one mode button.
        /// </summary>
        public class ModePicks : PropertyChangeNotifier
        {
            private Device m_ShortPress;
            private Device m_LongPress;

            public ModePicks(DeviceModeType mode)
            {
                Mode = mode;
            }

            public DeviceModeType Mode { get; private set; }

            public Device ShortPress
            {
                get { return m_ShortPress; }
                set { m_ShortPress = value; OnPropertyChanged("ShortPress"); }
            }

            public Device LongPress
            {
                get { return m_LongPress; }
                set { m_LongPress = value; OnPropertyChanged("LongPress"); }
            }
        }
    }
}
