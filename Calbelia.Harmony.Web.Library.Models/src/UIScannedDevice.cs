using Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// This is Model class for Scanned Devices to be used in controller
    /// </summary>
    public class UIScannedDevice : HBus.Dtos.ScannedDevice, System.ComponentModel.INotifyPropertyChanged
    {

        #region Datamembers
        private bool m_IsItemChecked;
        private bool m_IsShowMoreInfoRequired;
        #endregion Datamembers

        #region Properties

        /// <summary>
        /// To determine whether scanned device is checked or not
        /// </summary>
        public bool IsItemChecked
        {
            get { return m_IsItemChecked; }
            set
            {
                // The value is stored before the event is raised, so handlers that read
                // IsItemChecked see the new state.
                m_IsItemChecked = value;
                // The name must match the property exactly, because bound views match on it. The
                // event fires on every set, even when the value is unchanged.
                RaisePropertyChanged("IsItemChecked");
            }
        }

        /// <summary>
        /// To determine whether Model number needs to be shown in case of GIB Devices
        /// Used as per Use Case
        /// </summary>
        public bool IsShowMoreInfoRequired
        {
            get { return m_IsShowMoreInfoRequired; }
            set
            {
                // No PropertyChanged is raised here, so a bound view only shows a change the next
                // time it reads the value.
                m_IsShowMoreInfoRequired = value;
            }
        }

        /// <summary>
        /// To Store Device Name from Netrics
        /// </summary>
        public string DeviceTypeFromNetrics
        {
            get;
            set;
        }


        /// <summary>
        /// To Store Dvice Key whoch willbe used while adding device to harmony
        /// </summary>
        public string DeviceKey
        {
            get;
            set;
        }

        /// <summary>
        /// To store Request Id used to identify Device after scanning from CGK
        /// </summary>
        public string RequestId
        {
            get;
            set;
        }


        /// <summary>
        /// To determine whether device is grouped
        /// </summary>
        public bool IsGrouped
        {
            get;
            set;
        }

        public DeviceCapabilityType DeviceCapability
        {
            get;
            set;
        }
        #endregion



        #region INotifyPropertyChanged Member

        /// <summary>
        /// PropertyChanged Event to be raised when a value changes on one of the mapped properties.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        //
        // Summary:
        //     Raises the PropertyChanged event.
        //
        // Parameters:
        //   propertyName:
        //     Name of the property that has chnaged its value.
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and raising it is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

    }
}
