/*
 * Holds the settings for adding a device (name, household, category, SCART support and four
 * integer codes) as a data-contract CreateOperation. Each setter stores the value and raises
 * OnPropertyChanged with the property's name only when the value changes, so listeners see each
 * real edit once. Which members are serialized is set by the DataMember marks, not by the property
 * list.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public class AddDeviceOperation : CreateOperation, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start at their defaults (null, false, 0), so a first assignment of false
        /// or 0 raises no notification.
        /// </summary>
        private string m_DeviceName;
        private HouseholdId m_HouseholdAccount;
        private bool m_IsScartCableSupported;
        private DeviceCategory deviceClassification;
        /// <summary>
        /// These four ints take whatever codes callers pass; nothing here checks a range.
        /// </summary>
        private int transport;
        private int controlPort;
        private int setupState;
        private int state;


        [DataMember]
        public bool IsScartCableSupported
        {
            get { return m_IsScartCableSupported; }
            set
            {
                // bool.Equals gives the same result as != here: setting true over false raises one
                // notification, and setting true again raises none.
                if (!m_IsScartCableSupported.Equals(value))
                {
                    m_IsScartCableSupported = value;
                    OnPropertyChanged("IsScartCableSupported");
                }
            }
        }
        [DataMember]
        public string DeviceName
        {
            get { return m_DeviceName; }
            set
            {
                if (m_DeviceName != value)
                {
                    m_DeviceName = value;
                    OnPropertyChanged("DeviceName");
                }
            }
        }

        /// <summary>
        /// With no DataMember mark on a data-contract type, DataContractSerializer leaves this
        /// property out of the serialized operation.
        /// </summary>
        public HouseholdId HouseholdAccount
        {
            get { return m_HouseholdAccount; }
            set
            {
                // HouseholdId is compared with its own != operator, which is reference equality
                // unless the type overloads it.
                if (m_HouseholdAccount != value)
                {
                    m_HouseholdAccount = value;
                    OnPropertyChanged("HouseholdAccount");
                }
            }
        }

        [DataMember]
        public DeviceCategory DeviceClassification
        {
            get { return deviceClassification; }
            set
            {
                if (deviceClassification != value)
                {
                    deviceClassification = value;
                    OnPropertyChanged("DeviceClassification");
                }
            }
        }

        [DataMember]
        public int ControlPort
        {
            get { return controlPort; }
            set
            {
                if (controlPort != value)
                {
                    controlPort = value;
                    OnPropertyChanged("ControlPort");
                }
            }
        }
        [DataMember]
        public int Transport
        {
            get { return transport; }
            set
            {
                if (transport != value)
                {
                    transport = value;
                    OnPropertyChanged("Transport");
                }
            }
        }
        [DataMember]
        public int State
        {
            get { return state; }
            set
            {
                // The notification name is a plain string, so renaming the property without this
                // string leaves listeners watching the old name.
                if (state != value)
                {
                    state = value;
                    OnPropertyChanged("State");
                }
            }
        }
        [DataMember]
        public int SetupState
        {
            get { return setupState; }
            set
            {
                if (setupState != value)
                {
                    setupState = value;
                    OnPropertyChanged("SetupState");
                }
            }
        }
    }
}
