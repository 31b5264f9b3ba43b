/*
 * Defines the enum that records which private add path was taken. It also defines the operation
 * for adding a device from its type, manufacturer, model name, characterization and property
 * values instead of a search match. AddNewDeviceOperation and AddDeviceBySearchResultOperation
 * both carry a PrivateAddTypeUsed member of this enum. Every setter here compares the incoming
 * value with the stored one and calls the inherited OnPropertyChanged with the property's name
 * only when they differ, so assigning the same value again stays silent.
 */
using System;
using System.Collections.ObjectModel;


namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The numeric values are serialized, so existing numbers must not be changed.
    /// </summary>
    public enum PrivateAddType : int
    {
        /// <summary>
        /// Zero is the default of an unset PrivateAddType field, so an operation that never sets
        /// PrivateAddTypeUsed carries None.
        /// </summary>
        None = 0,
        ScanAndName = 1,
        ChoseBrandAndModel = 2,
    }


    /// <summary>
    /// Adds the type, brand, model and properties used when creating a device from its description
    /// rather than from a search match.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public class AddNewDeviceOperation : AddDeviceOperation
    {
        private DeviceType m_DeviceType;
        private string m_Manufacturer;
        private string m_ModelName;
        /// <summary>
        /// Held by reference. The setter notifies only when a different collection instance is
        /// assigned, while items added to or removed from the same collection are reported by that
        /// collection's own CollectionChanged event.
        /// </summary>
        private ObservableCollection<AbstractPropertyValue> m_Properties;
        private DeviceCharacterizationType m_CharacterizationType;
        private PrivateAddType m_PrivateAddType;

        [System.Runtime.Serialization.DataMemberAttribute]
        public DeviceType DeviceType
        {
            get { return m_DeviceType; }
            set
            {
                // Equals is used so that a value-type DeviceType still compares correctly.
                if (!m_DeviceType.Equals(value))
                {
                    m_DeviceType = value;
                    OnPropertyChanged("DeviceType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string Manufacturer
        {
            get { return m_Manufacturer; }
            set
            {
                // String != compares contents, so an equal string built elsewhere does not notify,
                // while going from null to an empty string counts as a change.
                if (m_Manufacturer != value)
                {
                    m_Manufacturer = value;
                    OnPropertyChanged("Manufacturer");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string ModelName
        {
            get { return m_ModelName; }
            set
            {
                if (m_ModelName != value)
                {
                    m_ModelName = value;
                    OnPropertyChanged("ModelName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public ObservableCollection<AbstractPropertyValue> Properties
        {
            get { return m_Properties; }
            set
            {
                // Two distinct collections holding the same items still count as different here
                // and raise a notification.
                if (m_Properties != value)
                {
                    m_Properties = value;
                    OnPropertyChanged("Properties");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public DeviceCharacterizationType CharacterizationType
        {
            get { return m_CharacterizationType; }
            set 
            {
                if (!m_CharacterizationType.Equals(value))
                {
                    m_CharacterizationType = value;
                    OnPropertyChanged("CharacterizationType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public PrivateAddType PrivateAddTypeUsed 
        {
            get { return m_PrivateAddType; }
            set
            {
                // Same rule as in AddDeviceBySearchResultOperation. Switching from
                // ChoseBrandAndModel to None raises one notification, and assigning None again
                // raises none.
                if (!m_PrivateAddType.Equals(value))
                {
                    m_PrivateAddType = value;
                    OnPropertyChanged("PrivateAddTypeUsed");
                }
            }
        }
    }
}
