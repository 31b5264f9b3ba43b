namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Remote", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Remote : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ComputedProductSerialField;
        
        private string DateCreatedField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Dongle> DonglesField;
        
        private System.Nullable<System.DateTime> FirstConnectDateField;
        
        private string FirstSyncDateField;
        
        private long GlobalRemoteIdField;
        
        private System.Nullable<System.DateTime> GlobalRemoteRefurbishedDateField;
        
        private System.Nullable<short> GlobalRemoteRefurbishedStatusField;
        
        private int GlobalRemoteSkinIdField;
        
        private System.Nullable<short> GlobalRemoteStatusField;
        
        private System.Nullable<long> HubRemoteIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId IdField;
        
        private bool IsAcceptLicenseField;
        
        private bool IsActiveRemoteField;
        
        private bool IsGlobalRemoteLockedField;
        
        private bool IsProSKUField;
        
        private bool IsSyncRequiredField;
        
        private string JabberIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.KeyboardLayoutType KeyboardLayoutField;
        
        private string KeyboardLocaleField;
        
        private string LastProductIdentifierField;
        
        private string LastSyncDateField;
        
        private System.Nullable<long> CalbeliaProductIdField;
        
        private string CalbeliaSerialField;
        
        private int ModeField;
        
        private string OriginalProductIdentifierField;
        
        private string RFEquadIDField;
        
        private string RFIDField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteProperties RemotePropertiesField;
        
        private string SerialNumberField;
        
        private int SkinIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Surface> SurfacesField;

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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Dongle> Dongles {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId Id {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsProSKU {
            get {
                return this.IsProSKUField;
            }
            set {
                if ((this.IsProSKUField.Equals(value) != true)) {
                    this.IsProSKUField = value;
                    this.RaisePropertyChanged("IsProSKU");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.KeyboardLayoutType KeyboardLayout {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteProperties RemoteProperties {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Surface> Surfaces {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Dongle", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Dongle : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private System.Nullable<short> IndexField;
        
        private long RFIDField;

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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoteProperties", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RemoteProperties : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> GlobalRemoteRefurbishedDateField;
        
        private System.Nullable<short> GlobalRemoteRefurbishedStatusField;
        
        private System.Nullable<bool> IsActiveRemoteField;
        
        private System.Nullable<bool> IsLockedField;
        
        private string KeyboardLocaleField;
        
        private string RemoteNameField;
        
        private System.Nullable<short> StatusField;
        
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Surface", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Surface : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<long> EquadIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId IdField;
        
        private long RemoteIdField;
        
        private System.Nullable<long> RfSurfaceIdField;
        
        private int SkinIdField;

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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId Id {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetupSession", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SetupSession : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ClientField;
        
        private bool IsStaleField;
        
        private string SetupTypeField;
        
        private long TypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Client {
            get {
                return this.ClientField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientField, value) != true)) {
                    this.ClientField = value;
                    this.RaisePropertyChanged("Client");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsStale {
            get {
                return this.IsStaleField;
            }
            set {
                if ((this.IsStaleField.Equals(value) != true)) {
                    this.IsStaleField = value;
                    this.RaisePropertyChanged("IsStale");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SetupType {
            get {
                return this.SetupTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SetupTypeField, value) != true)) {
                    this.SetupTypeField = value;
                    this.RaisePropertyChanged("SetupType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoteInfo", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RemoteInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId AccountIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.KeyboardLayoutType KeyPadLayoutField;
        
        private string LatestFirmwareVersionField;
        
        private System.Nullable<int> ModeField;
        
        private string NameField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductId ProductIdField;
        
        private string ProductIdentifierField;
        
        private string RFEquadIDField;
        
        private string RFIDField;
        
        private string SerialNumberField;
        
        private int SkinIdField;
        
        private string UsbPidField;
        
        private string UsbVidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountIdField, value) != true)) {
                    this.AccountIdField = value;
                    this.RaisePropertyChanged("AccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.KeyboardLayoutType KeyPadLayout {
            get {
                return this.KeyPadLayoutField;
            }
            set {
                if ((this.KeyPadLayoutField.Equals(value) != true)) {
                    this.KeyPadLayoutField = value;
                    this.RaisePropertyChanged("KeyPadLayout");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LatestFirmwareVersion {
            get {
                return this.LatestFirmwareVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.LatestFirmwareVersionField, value) != true)) {
                    this.LatestFirmwareVersionField = value;
                    this.RaisePropertyChanged("LatestFirmwareVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Mode {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ProductId ProductId {
            get {
                return this.ProductIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductIdField, value) != true)) {
                    this.ProductIdField = value;
                    this.RaisePropertyChanged("ProductId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductIdentifier {
            get {
                return this.ProductIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductIdentifierField, value) != true)) {
                    this.ProductIdentifierField = value;
                    this.RaisePropertyChanged("ProductIdentifier");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UsbPid {
            get {
                return this.UsbPidField;
            }
            set {
                if ((object.ReferenceEquals(this.UsbPidField, value) != true)) {
                    this.UsbPidField = value;
                    this.RaisePropertyChanged("UsbPid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UsbVid {
            get {
                return this.UsbVidField;
            }
            set {
                if ((object.ReferenceEquals(this.UsbVidField, value) != true)) {
                    this.UsbVidField = value;
                    this.RaisePropertyChanged("UsbVid");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoteSettings", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RemoteSettings : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Uri DefaultImageBucketUriField;
        
        private string RemoteNameField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSetting> SettingsField;
        
        private System.Uri UserImageBucketUriField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri DefaultImageBucketUri {
            get {
                return this.DefaultImageBucketUriField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultImageBucketUriField, value) != true)) {
                    this.DefaultImageBucketUriField = value;
                    this.RaisePropertyChanged("DefaultImageBucketUri");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteSetting> Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri UserImageBucketUri {
            get {
                return this.UserImageBucketUriField;
            }
            set {
                if ((object.ReferenceEquals(this.UserImageBucketUriField, value) != true)) {
                    this.UserImageBucketUriField = value;
                    this.RaisePropertyChanged("UserImageBucketUri");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
