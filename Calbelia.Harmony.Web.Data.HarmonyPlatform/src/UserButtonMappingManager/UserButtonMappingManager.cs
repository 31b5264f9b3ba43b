namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Diagnostics;
    using System.Windows;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System;
    
    
    /// <summary>
    /// The Remote data contract.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Remote", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    public partial class Remote : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ComputedProductSerialField;
        
        private string DateCreatedField;
        
        private System.Collections.ObjectModel.ObservableCollection<Dongle> DonglesField;
        
        private System.Nullable<System.DateTime> FirstConnectDateField;
        
        private string FirstSyncDateField;
        
        private long GlobalRemoteIdField;
        
        private System.Nullable<System.DateTime> GlobalRemoteRefurbishedDateField;
        
        private System.Nullable<short> GlobalRemoteRefurbishedStatusField;
        
        private int GlobalRemoteSkinIdField;
        
        private System.Nullable<short> GlobalRemoteStatusField;
        
        private System.Nullable<long> HubRemoteIdField;
        
        private RemoteId IdField;
        
        private bool IsAcceptLicenseField;
        
        private bool IsActiveRemoteField;
        
        private bool IsGlobalRemoteLockedField;
        
        private bool IsSyncRequiredField;
        
        private string JabberIdField;
        
        private KeyboardLayoutType KeyboardLayoutField;
        
        private string KeyboardLocaleField;
        
        private string LastProductIdentifierField;
        
        private string LastSyncDateField;
        
        private System.Nullable<long> CalbeliaProductIdField;
        
        private string CalbeliaSerialField;
        
        private int ModeField;
        
        private string OriginalProductIdentifierField;
        
        private string RFEquadIDField;
        
        private string RFIDField;
        
        private RemoteProperties RemotePropertiesField;

        private string SerialNumberField;
        
        private int SkinIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Surface> SurfacesField;
        
        /// <summary>
        /// The ComputedProductSerial field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComputedProductSerial {
            get {
                return this.ComputedProductSerialField;
            }
            set {
                if ((object.ReferenceEquals(this.ComputedProductSerialField, value) != true)) {
                    this.ComputedProductSerialField = value;
                    this.RaisePropertyChanged("ComputedProductSerial");
                }
            }
        }
        
        /// <summary>
        /// The DateCreated field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DateCreated {
            get {
                return this.DateCreatedField;
            }
            set {
                if ((object.ReferenceEquals(this.DateCreatedField, value) != true)) {
                    this.DateCreatedField = value;
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }
        
        /// <summary>
        /// The Dongles field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Dongle> Dongles {
            get {
                return this.DonglesField;
            }
            set {
                if ((object.ReferenceEquals(this.DonglesField, value) != true)) {
                    this.DonglesField = value;
                    this.RaisePropertyChanged("Dongles");
                }
            }
        }
        
        /// <summary>
        /// The FirstConnectDate field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FirstConnectDate {
            get {
                return this.FirstConnectDateField;
            }
            set {
                if ((this.FirstConnectDateField.Equals(value) != true)) {
                    this.FirstConnectDateField = value;
                    this.RaisePropertyChanged("FirstConnectDate");
                }
            }
        }
        
        /// <summary>
        /// The FirstSyncDate field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstSyncDate {
            get {
                return this.FirstSyncDateField;
            }
            set {
                if ((object.ReferenceEquals(this.FirstSyncDateField, value) != true)) {
                    this.FirstSyncDateField = value;
                    this.RaisePropertyChanged("FirstSyncDate");
                }
            }
        }
        
        /// <summary>
        /// The GlobalRemoteId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long GlobalRemoteId {
            get {
                return this.GlobalRemoteIdField;
            }
            set {
                if ((this.GlobalRemoteIdField.Equals(value) != true)) {
                    this.GlobalRemoteIdField = value;
                    this.RaisePropertyChanged("GlobalRemoteId");
                }
            }
        }
        
        /// <summary>
        /// The GlobalRemoteRefurbishedDate field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> GlobalRemoteRefurbishedDate {
            get {
                return this.GlobalRemoteRefurbishedDateField;
            }
            set {
                if ((this.GlobalRemoteRefurbishedDateField.Equals(value) != true)) {
                    this.GlobalRemoteRefurbishedDateField = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedDate");
                }
            }
        }
        
        /// <summary>
        /// The GlobalRemoteRefurbishedStatus field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> GlobalRemoteRefurbishedStatus {
            get {
                return this.GlobalRemoteRefurbishedStatusField;
            }
            set {
                if ((this.GlobalRemoteRefurbishedStatusField.Equals(value) != true)) {
                    this.GlobalRemoteRefurbishedStatusField = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedStatus");
                }
            }
        }
        
        /// <summary>
        /// The GlobalRemoteSkinId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GlobalRemoteSkinId {
            get {
                return this.GlobalRemoteSkinIdField;
            }
            set {
                if ((this.GlobalRemoteSkinIdField.Equals(value) != true)) {
                    this.GlobalRemoteSkinIdField = value;
                    this.RaisePropertyChanged("GlobalRemoteSkinId");
                }
            }
        }
        
        /// <summary>
        /// The GlobalRemoteStatus field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> GlobalRemoteStatus {
            get {
                return this.GlobalRemoteStatusField;
            }
            set {
                if ((this.GlobalRemoteStatusField.Equals(value) != true)) {
                    this.GlobalRemoteStatusField = value;
                    this.RaisePropertyChanged("GlobalRemoteStatus");
                }
            }
        }
        
        /// <summary>
        /// The HubRemoteId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> HubRemoteId {
            get {
                return this.HubRemoteIdField;
            }
            set {
                if ((this.HubRemoteIdField.Equals(value) != true)) {
                    this.HubRemoteIdField = value;
                    this.RaisePropertyChanged("HubRemoteId");
                }
            }
        }
        
        /// <summary>
        /// The Id field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RemoteId Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <summary>
        /// The IsAcceptLicense field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAcceptLicense {
            get {
                return this.IsAcceptLicenseField;
            }
            set {
                if ((this.IsAcceptLicenseField.Equals(value) != true)) {
                    this.IsAcceptLicenseField = value;
                    this.RaisePropertyChanged("IsAcceptLicense");
                }
            }
        }
        
        /// <summary>
        /// The IsActiveRemote field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActiveRemote {
            get {
                return this.IsActiveRemoteField;
            }
            set {
                if ((this.IsActiveRemoteField.Equals(value) != true)) {
                    this.IsActiveRemoteField = value;
                    this.RaisePropertyChanged("IsActiveRemote");
                }
            }
        }
        
        /// <summary>
        /// The IsGlobalRemoteLocked field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGlobalRemoteLocked {
            get {
                return this.IsGlobalRemoteLockedField;
            }
            set {
                if ((this.IsGlobalRemoteLockedField.Equals(value) != true)) {
                    this.IsGlobalRemoteLockedField = value;
                    this.RaisePropertyChanged("IsGlobalRemoteLocked");
                }
            }
        }
        
        /// <summary>
        /// The IsSyncRequired field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSyncRequired {
            get {
                return this.IsSyncRequiredField;
            }
            set {
                if ((this.IsSyncRequiredField.Equals(value) != true)) {
                    this.IsSyncRequiredField = value;
                    this.RaisePropertyChanged("IsSyncRequired");
                }
            }
        }
        
        /// <summary>
        /// The JabberId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JabberId {
            get {
                return this.JabberIdField;
            }
            set {
                if ((object.ReferenceEquals(this.JabberIdField, value) != true)) {
                    this.JabberIdField = value;
                    this.RaisePropertyChanged("JabberId");
                }
            }
        }
        
        /// <summary>
        /// The KeyboardLayout field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public KeyboardLayoutType KeyboardLayout {
            get {
                return this.KeyboardLayoutField;
            }
            set {
                if ((this.KeyboardLayoutField.Equals(value) != true)) {
                    this.KeyboardLayoutField = value;
                    this.RaisePropertyChanged("KeyboardLayout");
                }
            }
        }
        
        /// <summary>
        /// The KeyboardLocale field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeyboardLocale {
            get {
                return this.KeyboardLocaleField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyboardLocaleField, value) != true)) {
                    this.KeyboardLocaleField = value;
                    this.RaisePropertyChanged("KeyboardLocale");
                }
            }
        }
        
        /// <summary>
        /// The LastProductIdentifier field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastProductIdentifier {
            get {
                return this.LastProductIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.LastProductIdentifierField, value) != true)) {
                    this.LastProductIdentifierField = value;
                    this.RaisePropertyChanged("LastProductIdentifier");
                }
            }
        }
        
        /// <summary>
        /// The LastSyncDate field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastSyncDate {
            get {
                return this.LastSyncDateField;
            }
            set {
                if ((object.ReferenceEquals(this.LastSyncDateField, value) != true)) {
                    this.LastSyncDateField = value;
                    this.RaisePropertyChanged("LastSyncDate");
                }
            }
        }
        
        /// <summary>
        /// The CalbeliaProductId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> CalbeliaProductId {
            get {
                return this.CalbeliaProductIdField;
            }
            set {
                if ((this.CalbeliaProductIdField.Equals(value) != true)) {
                    this.CalbeliaProductIdField = value;
                    this.RaisePropertyChanged("CalbeliaProductId");
                }
            }
        }
        
        /// <summary>
        /// The CalbeliaSerial field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CalbeliaSerial {
            get {
                return this.CalbeliaSerialField;
            }
            set {
                if ((object.ReferenceEquals(this.CalbeliaSerialField, value) != true)) {
                    this.CalbeliaSerialField = value;
                    this.RaisePropertyChanged("CalbeliaSerial");
                }
            }
        }
        
        /// <summary>
        /// The Mode field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Mode {
            get {
                return this.ModeField;
            }
            set {
                if ((this.ModeField.Equals(value) != true)) {
                    this.ModeField = value;
                    this.RaisePropertyChanged("Mode");
                }
            }
        }
        
        /// <summary>
        /// The OriginalProductIdentifier field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalProductIdentifier {
            get {
                return this.OriginalProductIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalProductIdentifierField, value) != true)) {
                    this.OriginalProductIdentifierField = value;
                    this.RaisePropertyChanged("OriginalProductIdentifier");
                }
            }
        }

        /// <summary>
        /// The RFEquadID field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RFEquadID {
            get {
                return this.RFEquadIDField;
            }
            set {
                if ((object.ReferenceEquals(this.RFEquadIDField, value) != true)) {
                    this.RFEquadIDField = value;
                    this.RaisePropertyChanged("RFEquadID");
                }
            }
        }
        
        /// <summary>
        /// The RFID field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RFID {
            get {
                return this.RFIDField;
            }
            set {
                if ((object.ReferenceEquals(this.RFIDField, value) != true)) {
                    this.RFIDField = value;
                    this.RaisePropertyChanged("RFID");
                }
            }
        }
        
        /// <summary>
        /// The RemoteProperties field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RemoteProperties RemoteProperties {
            get {
                return this.RemotePropertiesField;
            }
            set {
                if ((object.ReferenceEquals(this.RemotePropertiesField, value) != true)) {
                    this.RemotePropertiesField = value;
                    this.RaisePropertyChanged("RemoteProperties");
                }
            }
        }
        
        /// <summary>
        /// The SerialNumber field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.SerialNumberField, value) != true)) {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }
        
        /// <summary>
        /// The SkinId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SkinId {
            get {
                return this.SkinIdField;
            }
            set {
                if ((this.SkinIdField.Equals(value) != true)) {
                    this.SkinIdField = value;
                    this.RaisePropertyChanged("SkinId");
                }
            }
        }

        /// <summary>
        /// The Surfaces field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Surface> Surfaces {
            get {
                return this.SurfacesField;
            }
            set {
                if ((object.ReferenceEquals(this.SurfacesField, value) != true)) {
                    this.SurfacesField = value;
                    this.RaisePropertyChanged("Surfaces");
                }
            }
        }

        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// The Dongle data contract.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Dongle", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    public partial class Dongle : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private System.Nullable<short> IndexField;
        
        private long RFIDField;
        
        /// <summary>
        /// The Id field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <summary>
        /// The Index field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> Index {
            get {
                return this.IndexField;
            }
            set {
                if ((this.IndexField.Equals(value) != true)) {
                    this.IndexField = value;
                    this.RaisePropertyChanged("Index");
                }
            }
        }
        
        /// <summary>
        /// The RFID field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RFID {
            get {
                return this.RFIDField;
            }
            set {
                if ((this.RFIDField.Equals(value) != true)) {
                    this.RFIDField = value;
                    this.RaisePropertyChanged("RFID");
                }
            }
        }

        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// The RemoteProperties data contract.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoteProperties", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    public partial class RemoteProperties : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> GlobalRemoteRefurbishedDateField;
        
        private System.Nullable<short> GlobalRemoteRefurbishedStatusField;
        
        private System.Nullable<bool> IsActiveRemoteField;
        
        private System.Nullable<bool> IsLockedField;
        
        private string KeyboardLocaleField;
        
        private string RemoteNameField;
        
        private System.Nullable<short> StatusField;
        
        /// <summary>
        /// The GlobalRemoteRefurbishedDate field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> GlobalRemoteRefurbishedDate {
            get {
                return this.GlobalRemoteRefurbishedDateField;
            }
            set {
                if ((this.GlobalRemoteRefurbishedDateField.Equals(value) != true)) {
                    this.GlobalRemoteRefurbishedDateField = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedDate");
                }
            }
        }
        
        /// <summary>
        /// The GlobalRemoteRefurbishedStatus field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> GlobalRemoteRefurbishedStatus {
            get {
                return this.GlobalRemoteRefurbishedStatusField;
            }
            set {
                if ((this.GlobalRemoteRefurbishedStatusField.Equals(value) != true)) {
                    this.GlobalRemoteRefurbishedStatusField = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedStatus");
                }
            }
        }
        
        /// <summary>
        /// The IsActiveRemote field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsActiveRemote {
            get {
                return this.IsActiveRemoteField;
            }
            set {
                if ((this.IsActiveRemoteField.Equals(value) != true)) {
                    this.IsActiveRemoteField = value;
                    this.RaisePropertyChanged("IsActiveRemote");
                }
            }
        }
        
        /// <summary>
        /// The IsLocked field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsLocked {
            get {
                return this.IsLockedField;
            }
            set {
                if ((this.IsLockedField.Equals(value) != true)) {
                    this.IsLockedField = value;
                    this.RaisePropertyChanged("IsLocked");
                }
            }
        }
        
        /// <summary>
        /// The KeyboardLocale field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeyboardLocale {
            get {
                return this.KeyboardLocaleField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyboardLocaleField, value) != true)) {
                    this.KeyboardLocaleField = value;
                    this.RaisePropertyChanged("KeyboardLocale");
                }
            }
        }
        
        /// <summary>
        /// The RemoteName field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RemoteName {
            get {
                return this.RemoteNameField;
            }
            set {
                if ((object.ReferenceEquals(this.RemoteNameField, value) != true)) {
                    this.RemoteNameField = value;
                    this.RaisePropertyChanged("RemoteName");
                }
            }
        }
        
        /// <summary>
        /// The Status field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
    
    /// <summary>
    /// The Surface data contract.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Surface", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    public partial class Surface : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<long> EquadIdField;
        
        private SurfaceId IdField;
        
        private long RemoteIdField;
        
        private System.Nullable<long> RfSurfaceIdField;
        
        private int SkinIdField;
        
        /// <summary>
        /// The EquadId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> EquadId {
            get {
                return this.EquadIdField;
            }
            set {
                if ((this.EquadIdField.Equals(value) != true)) {
                    this.EquadIdField = value;
                    this.RaisePropertyChanged("EquadId");
                }
            }
        }
        
        /// <summary>
        /// The Id field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SurfaceId Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        /// <summary>
        /// The RemoteId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RemoteId {
            get {
                return this.RemoteIdField;
            }
            set {
                if ((this.RemoteIdField.Equals(value) != true)) {
                    this.RemoteIdField = value;
                    this.RaisePropertyChanged("RemoteId");
                }
            }
        }
        
        /// <summary>
        /// The RfSurfaceId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> RfSurfaceId {
            get {
                return this.RfSurfaceIdField;
            }
            set {
                if ((this.RfSurfaceIdField.Equals(value) != true)) {
                    this.RfSurfaceIdField = value;
                    this.RaisePropertyChanged("RfSurfaceId");
                }
            }
        }

        /// <summary>
        /// The SkinId field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SkinId {
            get {
                return this.SkinIdField;
            }
            set {
                if ((this.SkinIdField.Equals(value) != true)) {
                    this.SkinIdField = value;
                    this.RaisePropertyChanged("SkinId");
                }
            }
        }

        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
