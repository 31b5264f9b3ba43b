namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InputInformation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class InputInformation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType InputTypeField;

        
        private System.Collections.ObjectModel.ObservableCollection<Input> InputsField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Input> Inputs {
            get {
                return this.InputsField;
            }
            set {
                if (object.ReferenceEquals(this.InputsField, value) != true) {
                    this.InputsField = value;
                    this.RaisePropertyChanged("Inputs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.InputType InputType {
            get {
                return this.InputTypeField;
            }
            set {
                if ((this.InputTypeField.Equals(value) != true)) {
                    this.InputTypeField = value;
                    this.RaisePropertyChanged("InputType");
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
