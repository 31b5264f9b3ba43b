/*
 * Describes one remote's settings as a data contract: its name, active and locked flags, keyboard
 * locale, and nullable refurbished date and status fields. Only the [DataMember] properties are
 * serialized. Every setter routes through RaisePropertyChanged, passing the public property name,
 * so listeners see the same name that binding uses. Most setters raise only when the value
 * actually changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class RemoteProperties : INotifyPropertyChanged
    {
        private string m_RemoteName;
        private bool m_IsActiveRemote;
        private bool m_IsLocked;
        private string m_KeyboardLocale;
        private DateTime? m_GlobalRemoteRefurbishedDate;
        private short? m_GlobalRemoteRefurbishedStatus;
        private short? m_GlobalRemoteStatus;

        [DataMember]
        public string RemoteName
        {
            get { return m_RemoteName; }
            set
            {
                if (m_RemoteName != value)
                {
                    m_RemoteName = value;
                    this.RaisePropertyChanged("RemoteName");
                }
            }
        }

        [DataMember]
        public bool IsActiveRemote
        {
            get { return m_IsActiveRemote; }
            set
            {
                // Compares through the getter, which reads the same field, so the result matches a
                // direct field comparison.
                if (IsActiveRemote != value)
                {
                    m_IsActiveRemote = value;
                    this.RaisePropertyChanged("IsActiveRemote");
                }
            }
        }

        [DataMember]
        public bool IsLocked
        {
            get { return m_IsLocked; }
            set
            {
                // bool.Equals gives the same result as != here; only a true/false flip raises the
                // event.
                if (!m_IsLocked.Equals(value))
                {
                    m_IsLocked = value;
                    this.RaisePropertyChanged("IsLocked");
                }
            }
        }

        [DataMember]
        public string KeyboardLocale
        {
            get
            {
                return m_KeyboardLocale;
            }
            // This setter has no equality check, so every assignment raises PropertyChanged,
            // including one that repeats the current value.
            set
            {
                m_KeyboardLocale = value;
                this.RaisePropertyChanged("KeyboardLocale");
            }
        }

        [DataMember]
        public DateTime? GlobalRemoteRefurbishedDate
        {
            get
            {
                return m_GlobalRemoteRefurbishedDate;
            }
            set
            {
                // Lifted nullable comparison: null to null raises nothing, while null to a date or
                // a date to null raises the event.
                if (m_GlobalRemoteRefurbishedDate != value)
                {
                    m_GlobalRemoteRefurbishedDate = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedDate");
                }
            }
        }

        [DataMember]
        public short? GlobalRemoteRefurbishedStatus
        {
            get
            {
                return m_GlobalRemoteRefurbishedStatus;
            }
            set
            {
                if (m_GlobalRemoteRefurbishedStatus != value)
                {
                    m_GlobalRemoteRefurbishedStatus = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedStatus");
                }
            }
        }

        /// <summary>
        /// Backed by m_GlobalRemoteStatus, yet both the notification and the serialized member use
        /// the name Status, so bindings must refer to Status.
        /// </summary>
        [DataMember]
        public short? Status
        {
            get
            {
                return m_GlobalRemoteStatus;
            }
            set
            {
                if (m_GlobalRemoteStatus != value)
                {
                    m_GlobalRemoteStatus = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        #region INotifyPropertyChanged Members

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Is visible to the object hierarchy so that any object can raise the changed event.")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler to a local before the null check, so a concurrent unsubscribe cannot
        /// null it mid-call. It does nothing when there are no subscribers.
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
