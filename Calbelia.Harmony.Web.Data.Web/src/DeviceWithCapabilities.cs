/*
 * Carries one device's identifier, type and transport, with its capabilities in priority order, as
 * a data contract, and raises PropertyChanged for each property that really changes. The priority
 * order lives in the collection itself; nothing here sorts it or checks it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A device with the capabilities it offers, in their priority, as the service weighs them when it
    /// works out the roles of an activity.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DeviceWithCapabilities : INotifyPropertyChanged
    {
        private DeviceId m_DeviceId;
        private DeviceType m_DeviceType;
        private TransportType m_Transport;
        /// <summary>
        /// The whole collection is one property: adding or removing items raises the collection's
        /// own CollectionChanged, but not PropertyChanged on this object.
        /// </summary>
        private ObservableCollection<PrioritizedDeviceCapability> m_PrioritizedCapabilities;

        [DataMember]
        public DeviceId DeviceId
        {
            get { return this.m_DeviceId; }
            set
            {
                if (!object.Equals(this.m_DeviceId, value))
                {
                    this.m_DeviceId = value;
                    this.OnPropertyChanged("DeviceId");
                }
            }
        }

        [DataMember]
        public DeviceType DeviceType
        {
            get { return this.m_DeviceType; }
            set
            {
                if (!object.Equals(this.m_DeviceType, value))
                {
                    this.m_DeviceType = value;
                    this.OnPropertyChanged("DeviceType");
                }
            }
        }

        [DataMember]
        public TransportType Transport
        {
            get { return this.m_Transport; }
            set
            {
                if (!object.Equals(this.m_Transport, value))
                {
                    this.m_Transport = value;
                    this.OnPropertyChanged("Transport");
                }
            }
        }

        [DataMember]
        public ObservableCollection<PrioritizedDeviceCapability> PrioritizedCapabilities
        {
            get { return this.m_PrioritizedCapabilities; }
            set
            {
                // ObservableCollection does not override Equals, so this compares references.
                // Assigning a different collection with the same items still raises
                // PropertyChanged, while assigning the same instance again does not.
                if (!object.Equals(this.m_PrioritizedCapabilities, value))
                {
                    this.m_PrioritizedCapabilities = value;
                    this.OnPropertyChanged("PrioritizedCapabilities");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter passes its own property name as a string, so renaming a property means
        /// renaming that string too, or listeners bound by name miss the change.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
