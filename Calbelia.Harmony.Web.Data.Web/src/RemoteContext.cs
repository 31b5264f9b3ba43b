/*
 * Holds per-remote settings as a serializable data contract that also notifies listeners of
 * changes. Each public property wraps a private field and is marked for data-contract
 * serialization. On assignment it compares the new value with the stored one, and only when they
 * differ does it store the value and raise PropertyChanged through OnPropertyChanged. Setting a
 * property to its current value therefore raises no event. No property depends on another, so
 * callers may set them in any order.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The contract namespace becomes the XML namespace of the serialized type, so changing it
    /// changes the wire format both sides must agree on. Only members marked DataMember are
    /// written, so the private fields and the event are left out.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class RemoteContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Within this class each backing field is written only by its own property, so every
        /// change goes through the compare-then-notify step.
        /// </summary>
        private String m_RemoteJid;
        private String m_Name;
        private HouseholdId m_HouseHoldId;
        private AccountId m_AccountId;
        private Uri m_HouseholdUserProfileUri;
        private Uri m_HouseholdDeviceProfileUri;
        private Uri m_AccountUri;
        private String m_Language;
        private String m_CountryCode;
        private Boolean m_LatestSLAAccepted;
        private DateTime? m_LatestSLAAcceptedDate;

        [DataMember]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // String inequality compares contents, so assigning an equal but separate string
                // instance raises nothing, and null compared to null also counts as equal.
                if (m_Name != value)
                {
                    m_Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }


        [DataMember]
        public string RemoteJid
        {
            get
            {
                return m_RemoteJid;
            }
            set
            {
                if (m_RemoteJid != value)
                {
                    m_RemoteJid = value;
                    OnPropertyChanged("RemoteJid");
                }
            }
        }

        [DataMember]
        public HouseholdId HouseholdId
        {
            get
            {
                return m_HouseHoldId;
            }
            set
            {
                // Whether this compares values or references depends on how HouseholdId defines
                // its != operator.
                if (m_HouseHoldId != value)
                {
                    m_HouseHoldId = value;
                    OnPropertyChanged("HouseholdId");
                }
            }
        }

        [DataMember]
        public AccountId AccountId
        {
            get
            {
                return m_AccountId;
            }
            set
            {
                if (m_AccountId != value)
                {
                    m_AccountId = value;
                    OnPropertyChanged("AccountId");
                }
            }
        }

        [DataMember]
        public Uri HouseholdDeviceProfileUri
        {
            get
            {
                return m_HouseholdDeviceProfileUri;
            }
            set
            {
                // Uri overloads the equality operators to compare the URIs themselves, so an
                // equivalent Uri built separately counts as no change.
                if (m_HouseholdDeviceProfileUri != value)
                {
                    m_HouseholdDeviceProfileUri = value;
                    OnPropertyChanged("HouseholdDeviceProfileUri");
                }
            }
        }

        [DataMember]
        public Uri HouseholdUserProfileUri
        {
            get
            {
                return m_HouseholdUserProfileUri;
            }
            set
            {
                if (m_HouseholdUserProfileUri != value)
                {
                    m_HouseholdUserProfileUri = value;
                    OnPropertyChanged("HouseholdUserProfileUri");
                }
            }
        }


        [DataMember]
        public Uri AccountUri
        {
            get
            {
                return m_AccountUri;
            }
            set
            {
                if (m_AccountUri != value)
                {
                    m_AccountUri = value;
                    OnPropertyChanged("AccountUri");
                }
            }
        }

        [DataMember]
        public String Language
        {
            get
            {
                return m_Language;
            }
            set
            {
                if (m_Language != value)
                {
                    m_Language = value;
                    OnPropertyChanged("Language");
                }
            }
        }

        [DataMember]
        public String CountryCode
        {
            get
            {
                return m_CountryCode;
            }
            set
            {
                if (m_CountryCode != value)
                {
                    m_CountryCode = value;
                    OnPropertyChanged("CountryCode");
                }
            }
        }




        [DataMember]
        public Boolean LatestSLAAccepted
        {
            get
            {
                return m_LatestSLAAccepted;
            }
            set
            {
                // This flag and LatestSLAAcceptedDate are independent, so setting one neither
                // updates nor checks the other.
                if (m_LatestSLAAccepted != value)
                {
                    m_LatestSLAAccepted = value;
                    OnPropertyChanged("LatestSLAAccepted");
                }
            }
        }

        [DataMember]
        public DateTime? LatestSLAAcceptedDate
        {
            get
            {
                return m_LatestSLAAcceptedDate;
            }
            set
            {
                // This is a lifted nullable comparison: null against null is equal, while null
                // against a date differs, so both clearing the date and setting it for the first
                // time raise a change.
                if (m_LatestSLAAcceptedDate != value)
                {
                    m_LatestSLAAcceptedDate = value;
                    OnPropertyChanged("LatestSLAAcceptedDate");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends this instance as the sender and the given name as the event argument, and does
        /// nothing when no handler is subscribed. Each setter passes a literal string that must
        /// match its property's name exactly, because that string is the only way a listener can
        /// tell which value changed.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
