/*
 * Holds one capability record as settable properties and reports every effective edit through the
 * PropertyChanged event, so bound views or listeners can stay in sync. Each setter except
 * RequiredFor's compares the incoming value with its backing field and raises the event only on a
 * real change. Data, Status, Type and RequiredFor carry DataMember attributes, while the first six
 * properties do not.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class ProductCapability : INotifyPropertyChanged
    {
        private int m_CapabilityId;
        private int? m_CountryId;
        private string m_FWFeatureDependencies;
        private bool? m_IsDeny;
        private string m_Name;
        private int? m_ParentCapabilityId;

        public int CapabilityId
        {
            get { return m_CapabilityId; }
            set
            {
                if (!m_CapabilityId.Equals(value))
                {
                    m_CapabilityId = value;
                    // The string passed must match the property name exactly, or listeners that
                    // filter on the name will not refresh.
                    RaisePropertyChanged("CapabilityId");
                }
            }
        }

        public int? CountryId
        {
            get { return m_CountryId; }
            set
            {
                // Nullable Equals treats two nulls as equal, so with CountryId null, assigning
                // null raises nothing, while assigning 5 stores it and raises one event.
                if (!m_CountryId.Equals(value))
                {
                    m_CountryId = value;
                    RaisePropertyChanged("CountryId");
                }
            }
        }

        public string FWFeatureDependencies
        {
            get { return m_FWFeatureDependencies; }
            set
            {
                // String inequality compares contents, not references, so an equal string built
                // elsewhere does not raise an event.
                if (m_FWFeatureDependencies != value)
                {
                    m_FWFeatureDependencies = value;
                    RaisePropertyChanged("FWFeatureDependencies");
                }
            }
        }

        public bool? IsDeny
        {
            get { return m_IsDeny; }
            set
            {
                if (!m_IsDeny.Equals(value))
                {
                    m_IsDeny = value;
                    RaisePropertyChanged("IsDeny");
                }
            }
        }

        public string Name
        {
            get { return m_Name; }
            set
            {
                if (m_Name != value)
                {
                    m_Name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        public int? ParentCapabilityId
        {
            get { return m_ParentCapabilityId; }
            set
            {
                if (!m_ParentCapabilityId.Equals(value))
                {
                    m_ParentCapabilityId = value;
                    RaisePropertyChanged("ParentCapabilityId");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so derived types can raise notifications for their own properties.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means the null check and the call use the same
            // instance, even if a subscriber detaches in between.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string m_Data;
        [DataMember]
        public string Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                if (m_Data != value)
                {
                    m_Data = value;
                    RaisePropertyChanged("Data");
                }
            }
        }

        private string m_Status;
        [DataMember]
        public string Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                if (m_Status != value)
                {
                    m_Status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }
        /// <summary>
        /// A new object holds 0 here, so setting Type to 0 before any other value raises no event.
        /// </summary>
        private int m_Type;
        [DataMember]
        public int Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                if (m_Type != value)
                {
                    m_Type = value;
                    RaisePropertyChanged("Type");
                }
            }
        }

        private string m_RequiredFor;
        [DataMember]
        public string RequiredFor
        {
            get
            {
                return m_RequiredFor;
            }
            set
            {
                // With no equality check, assigning the same value again still raises RequiredFor
                // each time.
                m_RequiredFor = value;
                RaisePropertyChanged("RequiredFor");
            }
        }
    }
}
