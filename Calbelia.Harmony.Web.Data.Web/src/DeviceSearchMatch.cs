/*
 * Holds one device search result as a serializable data contract: a device model and manufacturer,
 * a second "typed" pair of those two strings, and a GlobalDeviceSearchType value. Each setter
 * stores the new value and then calls the inherited OnPropertyChanged with the property's name. It
 * does both only when the value differs, so assigning an equal value changes nothing and raises no
 * notification.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DeviceSearchMatch : AbstractSearchMatch
    {
        /// <summary>
        /// Within this class, these backing fields change only through the setters below, so every
        /// change is announced.
        /// </summary>
        private string m_DeviceModel;
        private string m_Manufacturer;
        private string m_TypedDeviceModel;
        private string m_TypedManufacturer;
        private GlobalDeviceSearchType m_GlobalDeviceSearchType;

        [DataMember]
        public string DeviceModel
        {
            get { return m_DeviceModel; }
            set
            {
                // String != compares contents, so an equal string from another source raises
                // nothing, and null replacing null is no change either.
                if (m_DeviceModel != value)
                {
                    m_DeviceModel = value;
                    OnPropertyChanged("DeviceModel");
                }
            }
        }

        [DataMember]
        public string Manufacturer
        {
            get { return m_Manufacturer; }
            set
            {
                if (m_Manufacturer != value)
                {
                    m_Manufacturer = value;
                    OnPropertyChanged("Manufacturer");
                }
            }
        }

        [DataMember]
        public string TypedDeviceModel
        {
            get { return m_TypedDeviceModel; }
            set
            {
                if (m_TypedDeviceModel != value)
                {
                    m_TypedDeviceModel = value;
                    OnPropertyChanged("TypedDeviceModel");
                }
            }
        }

        [DataMember]
        public string TypedManufacturer
        {
            get { return m_TypedManufacturer; }
            set
            {
                if (m_TypedManufacturer != value)
                {
                    m_TypedManufacturer = value;
                    OnPropertyChanged("TypedManufacturer");
                }
            }
        }

        [DataMember]
        public GlobalDeviceSearchType GlobalDeviceSearchType
        {
            get { return m_GlobalDeviceSearchType; }
            set
            {
                // A new instance starts with the enum's zero value, so assigning that value first
                // raises no notification.
                if (m_GlobalDeviceSearchType != value)
                {
                    m_GlobalDeviceSearchType = value;
                    OnPropertyChanged("GlobalDeviceSearchType");
                }
            }
        }
    }
}
