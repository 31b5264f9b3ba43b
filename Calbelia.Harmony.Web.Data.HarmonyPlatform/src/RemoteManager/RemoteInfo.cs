namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoteInfo", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RemoteInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager.AccountId AccountIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager.KeyboardLayoutType KeyPadLayoutField;
        
        private string LatestFirmwareVersionField;
        
        private System.Nullable<int> ModeField;
        
        private string NameField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager.ProductId ProductIdField;
        
        private string ProductIdentifierField;
        
        private string RFEquadIDField;
        
        private string RFIDField;
        
        private string SerialNumberField;
        
        private int SkinIdField;
        
        private string UsbPidField;
        
        private string UsbVidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager.AccountId AccountId {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager.KeyboardLayoutType KeyPadLayout {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager.ProductId ProductId {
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
}
