namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PairingInfo", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Service" +
        "s.Common.Contracts.Data")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PairingInfo : object, System.ComponentModel.INotifyPropertyChanged {
        private string EquadIDField;

        private string RFIDField;

        private string SkinIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EquadID {
            get {
                return this.EquadIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EquadIDField, value) != true)) {
                    this.EquadIDField = value;
                    this.RaisePropertyChanged("EquadID");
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
        public string SkinId {
            get {
                return this.SkinIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SkinIdField, value) != true)) {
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
}
