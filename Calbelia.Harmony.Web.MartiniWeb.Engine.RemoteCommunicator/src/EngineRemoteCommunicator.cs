/*
 * Presents an existing IUnit through a wrapper that also declares INotifyPropertyChanged, and
 * defines an exception type for remote initialization failures. The wrapper keeps no data of its
 * own. Every read goes to the wrapped unit. Writes to ListOfProperties, Properties,
 * HubFirmwareVersion and OperationDataUri go through to that unit. Architecture and FirmwareType
 * refuse writes.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Collections.Generic;

using Calbelia.Harmony.Web.Driver.Unit;
using Calbelia.Harmony.Web.Driver.Operation;
    
#endregion Using Directives

namespace Calbelia.Harmony.Web.MartiniWeb.Engine.RemoteCommunicator
{
    /// <summary>
    /// Carries a message and, through the second constructor, the exception that caused the
    /// failure.
    /// </summary>
    public class RemoteInitializationException : Exception
    {
        public RemoteInitializationException(string message) : base(message) { }
        public RemoteInitializationException(string message, Exception innerException) : base(message, innerException) { }
    }
    
    public class RemoteUnit : INotifyPropertyChanged, IUnit
    {
        /// <summary>
        /// The only state the wrapper holds; no value is cached, so each read reflects the wrapped
        /// unit's current state.
        /// </summary>
        private IUnit m_Unit;

        /// <summary>
        /// The unit is stored as given without a check, so a null unit only surfaces when a member
        /// first dereferences it.
        /// </summary>
        public RemoteUnit(IUnit unit)
        {
            m_Unit = unit;
        }

        #region IUnit properties as Getters

        public string ProductId { get { return m_Unit.ProductId; } }
        public string VendorId { get { return m_Unit.VendorId; } }
        public string Skin { get { return m_Unit.Skin; } }
        public string FirmwareVersion { get { return m_Unit.FirmwareVersion; } }
        public string FlashId { get { return m_Unit.FlashId; } }
        public string FlashMfgId { get { return m_Unit.FlashMfgId; } }
        public string Guid { get { return m_Unit.Guid; } }
        public string HardwareRev { get { return m_Unit.HardwareRev; } }
        public string Name { get { return m_Unit.Name;} }
        public bool IsMemberWebRemote { get { return m_Unit.IsMemberWebRemote;} }
        /// <summary>
        /// Assigning here changes the DataUri on the wrapped unit's OperationData object itself, so
        /// anyone holding that unit or that object sees the new value; no PropertyChanged is
        /// raised.
        /// </summary>
        public Uri OperationDataUri
        {
            get { return m_Unit.OperationData.DataUri; }
            set { m_Unit.OperationData.DataUri = value; }
        }
        
        #endregion IUnit properties as Getters

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null test, so a handler removed between
            // the test and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion INotifyPropertyChanged Members
       
        #region PassThroughTo_Unit

        #region IUnit Properties as Setters

        public string Architecture 
        {
            get 
            { 
                return m_Unit.Architecture; 
            } 
            // Any assignment throws NotSupportedException, so the value can only be read.
            set 
            { 
                throw new NotSupportedException(); 
            } 
        }
        public FirmwareType FirmwareType 
        {
            get 
            { 
                return m_Unit.FirmwareType; 
            } 
            set
            {
                throw new NotSupportedException();
            } 
        }

        #endregion IUnit Properties as Setters

        public OperationData OperationData
        {
            get 
            { 
                return m_Unit.OperationData; 
            }
        }

        public string GetAttribute(string key)
        {
            return m_Unit.GetAttribute(key);
        }

        #endregion PassThroughTo_Unit

        #region to_be_cleaned_up 

        /// <summary>
        /// The explicit interface implementation returns the same object as the public
        /// OperationData property.
        /// </summary>
        OperationData IUnit.OperationData
        {
            get { return m_Unit.OperationData; }
        }

        public List<IDictionary<string, string>> ListOfProperties 
        { 
            get 
            { 
                return m_Unit.ListOfProperties; 
            } 
            // Replaces the list reference on the wrapped unit rather than copying entries into it.
            set 
            {
                m_Unit.ListOfProperties = value; 
            } 
        }

        public Dictionary<string, string> Properties
        {
            get
            {
                return m_Unit.Properties;
            }
            set
            {
                m_Unit.Properties = value;
            }
        }

        public string HubFirmwareVersion 
        { 
            get 
            { 
                return m_Unit.HubFirmwareVersion; 
            } 
            set 
            { 
                m_Unit.HubFirmwareVersion = value; 
            } 
        }
        #endregion to_be_cleaned_up
    }
}
