/*
 * Turns the device list stored under "IPMapDeviceList" in the interaction state into tickable
 * rows, enables Next only while a row is ticked, and on Next passes the ticked devices to
 * IpDeviceScanningView. StateListChanged builds ScannedDevices from m_Devices in the same order.
 * HandleNextClick matches rows back to devices by position, so the two lists must stay parallel.
 * ShowInfo drives the details popup separately from the ticks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Library.Models;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels
{
    using Data = Calbelia.Harmony.Web.Data;

    /// <summary>
    /// The devices of the account that the network scan found: the user ticks the ones to be
    /// controlled over the network.
    /// </summary>
    public class IPMapViewModel : ViewModel
    {
        private ObservableCollection<UIScannedDevice> m_ScannedDevices = new ObservableCollection<UIScannedDevice>();
        private bool m_IsNextButtonEnabled;
        private UIScannedDevice m_InfoDevice;
        private bool m_IsInfoPopupOpen;
        /// <summary>
        /// The devices behind ScannedDevices: row i of ScannedDevices stands for m_Devices[i], and
        /// HandleNextClick relies on that pairing.
        /// </summary>
        private List<Data.Web.Device> m_Devices = new List<Data.Web.Device>();

        public ObservableCollection<UIScannedDevice> ScannedDevices
        {
            get { return m_ScannedDevices; }
            set
            {
                m_ScannedDevices = value;
                RaisePropertyChanged("ScannedDevices");
            }
        }

        public bool IsNextButtonEnabled
        {
            get { return m_IsNextButtonEnabled; }
            set
            {
                m_IsNextButtonEnabled = value;
                RaisePropertyChanged("IsNextButtonEnabled");
            }
        }

        /// <summary>
        /// The device whose details the information popup shows.
        /// </summary>
        public UIScannedDevice InfoDevice
        {
            get { return m_InfoDevice; }
            set
            {
                m_InfoDevice = value;
                RaisePropertyChanged("InfoDevice");
            }
        }

        public bool IsInfoPopupOpen
        {
            get { return m_IsInfoPopupOpen; }
            set
            {
                m_IsInfoPopupOpen = value;
                RaisePropertyChanged("IsInfoPopupOpen");
            }
        }

        protected override void StateListChanged()
        {
            base.StateListChanged();
            // A missing list becomes an empty one, so neither the Select below nor HandleNextClick
            // sees null, and the screen shows no rows.
            m_Devices = State.Interaction.GetState<List<Data.Web.Device>>("IPMapDeviceList") ?? new List<Data.Web.Device>();
            ScannedDevices = new ObservableCollection<UIScannedDevice>(m_Devices.Select(d => new UIScannedDevice
            {
                Manufacturer = d.Manufacturer,
                ModelNumber = d.ModelNumber,
                FriendlyName = d.Name
            }));
            // The rows were just replaced, so Next is worked out again from the new rows.
            SetNextButton(ScannedDevices);
        }

        /// <summary>
        /// Next is offered once a device is ticked.
        /// </summary>
        public void SetNextButton(ObservableCollection<UIScannedDevice> devices)
        {
            // A null collection, an empty one, or one with no ticked row disables Next; one ticked
            // row out of three enables it.
            IsNextButtonEnabled = devices != null && devices.Any(d => d.IsItemChecked);
        }

        /// <summary>
        /// The ticked devices are the account's IR devices now mapped as IP: the scan goes on without
        /// them (IpDeviceScanningViewModel.InitiateDuplicateIrDeviceFixFlow).
        /// </summary>
        public void HandleNextClick()
        {
            IState state = StateFactory.GetStateInstance(StateType.InteractionState, null);
            // Index i of the filter pairs each device with row i, so with devices A, B and C and
            // only row 1 ticked, the stored list is [B].
            state.SetState<List<Data.Web.Device>>("IRDeviceInAccountThatGotMappedAsIP", m_Devices.Where((d, i) => ScannedDevices[i].IsItemChecked).ToList());
            state.SetState<bool>("FromIpMap_InFixingDuplicateIRDeviceFlow", true);
            // Both values go into the same state object that Navigate hands to the next view.
            Navigate("IpDeviceScanningView", state);
        }

        public void ShowInfo(UIScannedDevice device)
        {
            InfoDevice = device;
            // A null device clears InfoDevice and closes the popup; any other device opens it.
            IsInfoPopupOpen = device != null;
        }
    }
}
