namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Remote", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class Remote : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string ComputedProductSerialField;
        
        private string DateCreatedField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Dongle> DonglesField;
        
        private System.Nullable<System.DateTime> FirstConnectDateField;
        
        private string FirstSyncDateField;
        
        private long GlobalRemoteIdField;
        
        private System.Nullable<System.DateTime> GlobalRemoteRefurbishedDateField;
        
        private System.Nullable<short> GlobalRemoteRefurbishedStatusField;
        
        private int GlobalRemoteSkinIdField;
        
        private System.Nullable<short> GlobalRemoteStatusField;
        
        private System.Nullable<long> HubRemoteIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoteId IdField;
        
        private bool IsAcceptLicenseField;
        
        private bool IsActiveRemoteField;
        
        private bool IsGlobalRemoteLockedField;
        
        private bool IsProSKUField;
        
        private bool IsSyncRequiredField;
        
        private string JabberIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.KeyboardLayoutType KeyboardLayoutField;
        
        private string KeyboardLocaleField;
        
        private string LastProductIdentifierField;
        
        private string LastSyncDateField;
        
        private System.Nullable<long> CalbeliaProductIdField;
        
        private string CalbeliaSerialField;
        
        private int ModeField;
        
        private string OriginalProductIdentifierField;
        
        private string RFEquadIDField;
        
        private string RFIDField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoteProperties RemotePropertiesField;
        
        private string SerialNumberField;
        
        private int SkinIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Surface> SurfacesField;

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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Dongle> Dongles {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoteId Id {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.KeyboardLayoutType KeyboardLayout {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.RemoteProperties RemoteProperties {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Surface> Surfaces {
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
}
