namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Dongle", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class Dongle : object, System.ComponentModel.INotifyPropertyChanged {
        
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
}
