/*
 * Exposes the dashboard's currently selected device to a user control. Whenever the shared state
 * list changes, it reads the device stored under "temp/DashboardSelectedDevice" in GlobalState,
 * derives a display name and a dongle-association flag from it, and raises property-change
 * notifications for binding. The four link click handlers publish parameterless request messages
 * through Messenger, and whichever subscribers handle them do the actual navigation or deletion.
 */
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.Messages;
using Calbelia.Harmony.Web.Library.Models.Device;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.UserControls.ViewModels
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;

    public class Harmony800DevicesUserControlModel : ViewModel
    {
        #region Properties & Indexers
      
        /// <summary>
        /// Intermidiary identifier used as binding around name in ui.
        /// </summary>
        private string deviceName;

        /// <summary>
        /// Property IsDongleAssociated.
        /// </summary>
        public bool IsDongleAssociated
        {
            get
            {
                return isDongleAssociated;
            }
            set
            {
                // There is no equality check here, so every assignment, including the one on each
                // state-list change, raises a notification even when the value is unchanged.
                isDongleAssociated = value;
                RaisePropertyChanged("IsDongleAssociated");
            }
        }

        /// <summary>
        /// Property DeviceName.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return deviceName;
            }
            set
            {
                if (deviceName != value)
                {
                    deviceName = value;
                    RaisePropertyChanged("DeviceName");
                }
            }
        }

        /// <summary>
        /// device object.
        /// </summary>
        private Device m_SelectedDevice;

        /// <summary>
        /// Property SelectedDevice.
        /// </summary>
        public Device SelectedDevice
        {
            get
            {
                return m_SelectedDevice;
            }
            set
            {
                // Like IsDongleAssociated, this raises PropertyChanged on every assignment, unlike
                // DeviceName, which only notifies on an actual change.
                m_SelectedDevice = value;
                RaisePropertyChanged("SelectedDevice");
            }
        }

        /// <summary>
        /// Starts true and is set from the selected device on every state-list change.
        /// </summary>
        bool isDongleAssociated = true;
        #endregion

        #region Constructor
        public Harmony800DevicesUserControlModel()
        {

        }

        #endregion

        protected override void StateListChanged()
        {
            base.StateListChanged();
            SelectedDevice = GlobalState.GetValue<Device>("temp/DashboardSelectedDevice");
            // When no device is selected the name is left untouched, so the bound UI keeps the
            // previous device's name instead of clearing it.
            if (SelectedDevice != null)
            {
                DeviceName = Device.GetName(SelectedDevice);               
            }
            // This runs even when SelectedDevice is null, so the helper receives null in that
            // case, and its result replaces the initial true.
            IsDongleAssociated = DeviceOperationHelper.IsDongleAssoicated(SelectedDevice);
        }

        public void FavouriteChannelsLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new ManageFavoriteChannelRequest());
        }

        public void CustomizeRemoteLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new MolsonSettingsNavigationRequest());
        }

        public void DeleteDeviceLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new DeviceDeleteRequest());
        }

        public void DeviceDongleLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Messenger.Publish(new SlideOutKeyboardDongleSwitchRequest());
        }
    }
}
