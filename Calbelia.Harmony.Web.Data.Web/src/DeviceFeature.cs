/*
 * Holds one device feature's device id, state, last-modified date and global version id in a form
 * that can be serialized and bound to. Each property setter compares the new value with the stored
 * one, and raises PropertyChanged only when they differ. The data-contract attributes sit on the
 * private fields, so deserialization fills the fields directly, runs no setter and raises no
 * event.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public class DeviceFeature : INotifyPropertyChanged
    {
        #region Private Properties
        /// <summary>
        /// These four fields are DataMembers, named after their public properties in the contract.
        /// </summary>
        [DataMember(Name = "DeviceId")]
        private DeviceId m_DeviceId;
        /// <summary>
        /// Fixing Name to the property name means a field can be renamed without changing what is
        /// serialized, as long as Name stays the same.
        /// </summary>
        [DataMember(Name = "State")]
        private FeatureState m_State;
        [DataMember(Name = "DateModified")]
        private DateTime m_DateModified;
        [DataMember(Name = "GlobalDeviceVersionId")]
        private GlobalDeviceVersionId m_GlobalDeviceVersionId;
        #endregion

        #region Notify Property Members
        /// <summary>
        /// Stays null until a handler subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a subclass can add work on each change. OutputFeature raises its own event
        /// instead of calling this.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and invoking it would throw
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Public Properties
        public DeviceId DeviceId
        {
            get
            { 
                return m_DeviceId;
            }

            set
            {
                // Uses the != operator that DeviceId defines.
                if (m_DeviceId != value)
                {
                    m_DeviceId = value;
                    // The event is raised after the field is assigned, so a handler that reads
                    // DeviceId sees the new value.
                    OnPropertyChanged("DeviceId");
                }
            }
        }

        public FeatureState State
        {
            get
            {
                return m_State;
            }

            set
            {
                if (m_State != value)
                {
                    m_State = value;
                    // Setting State to the value it already holds raises nothing, so handlers only
                    // run on a real change.
                    OnPropertyChanged("State");
                }
            }
        }

        public DateTime DateModified
        {
            get
            {
                return m_DateModified;
            }

            set
            {
                // DateTime equality compares ticks only, so changing just the Kind raises no
                // event.
                if (m_DateModified != value)
                {
                    m_DateModified = value;
                    OnPropertyChanged("DateModified");
                }
            }
        }

        public GlobalDeviceVersionId GlobalDeviceVersionId
        {
            get
            {
                return m_GlobalDeviceVersionId;
            }

            set
            {
                if (m_GlobalDeviceVersionId != value)
                {
                    m_GlobalDeviceVersionId = value;
                    OnPropertyChanged("GlobalDeviceVersionId");
                }
            }
        }
        #endregion
    }
}
