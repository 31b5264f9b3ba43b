namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProtocolList", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.GlobalDeviceData.Data.Protocol")]
    public partial class ProtocolList : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<AbstractProtocol> ProtocolsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<AbstractProtocol> Protocols {
            get {
                return this.ProtocolsField;
            }
            set {
                if ((object.ReferenceEquals(this.ProtocolsField, value) != true)) {
                    this.ProtocolsField = value;
                    this.RaisePropertyChanged("Protocols");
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
