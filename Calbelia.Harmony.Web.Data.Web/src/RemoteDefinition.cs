/*
 * Describes a remote model as a data contract with change notification. Each property setter
 * compares the new value against its private backing field, and only when they differ does it
 * store the value and call RaisePropertyChanged with the property's name. Equal assignments raise
 * nothing, and no property depends on another.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using Calbelia.Harmony.Web.Data.Web.RemoteManager;

    /// <summary>
    /// Uses the same contract namespace as RemoteContext, so both types serialize into one XML
    /// namespace.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class RemoteDefinition : INotifyPropertyChanged
    {
        // Fields
        private string m_DisplayName;
        private int m_MaxDevicesPerAccount;
        /// <summary>
        /// Nullable, so the serialized form can carry no value here, unlike the plain int limits
        /// beside it.
        /// </summary>
        private Int32? m_MaxNoOfActivities;
        private string m_Name;
        private RemoteCapabilities m_RemoteCapabilities;
        private int m_SkinId;

        // Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Name is serialized like the other members even though it sits outside the Properties
        /// region.
        /// </summary>
        [DataMember]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                if (m_Name != value)
                {
                    m_Name = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        #region Properties

        [DataMember]
        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            set
            {
                if (m_DisplayName != value)
                {
                    m_DisplayName = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }

        [DataMember]
        public int SkinId
        {
            get
            {
                return m_SkinId;
            }
            set
            {
                if (m_SkinId != value)
                {
                    m_SkinId = value;
                    this.RaisePropertyChanged("SkinId");
                }
            }
        }

        [DataMember]
        public Int32? MaxNoOfActivities
        {
            get
            {
                return m_MaxNoOfActivities;
            }
            set
            {
                // This is a lifted nullable comparison: moving between null and a number counts as
                // a change, while null to null does not.
                if (m_MaxNoOfActivities != value)
                {
                    m_MaxNoOfActivities = value;
                    this.RaisePropertyChanged("MaxNoOfActivities");
                }
            }
        }

        [DataMember]
        public int MaxDevicesPerAccount
        {
            get
            {
                return m_MaxDevicesPerAccount;
            }
            set
            {
                if (m_MaxDevicesPerAccount != value)
                {
                    m_MaxDevicesPerAccount = value;
                    this.RaisePropertyChanged("MaxDevicesPerAccount");
                }
            }
        }

        [DataMember]
        public RemoteCapabilities RemoteCapabilities
        {
            get
            {
                return m_RemoteCapabilities;
            }
            set
            {
                // Whether this compares by value or by reference depends on what kind of type
                // RemoteCapabilities is.
                if (m_RemoteCapabilities != value)
                {
                    m_RemoteCapabilities = value;
                    this.RaisePropertyChanged("RemoteCapabilities");
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged Members


        /// <summary>
        /// Being virtual, it can be overridden by a derived class to intercept every notification.
        /// The event is raised only when handlers are subscribed, with this instance as the sender.
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
