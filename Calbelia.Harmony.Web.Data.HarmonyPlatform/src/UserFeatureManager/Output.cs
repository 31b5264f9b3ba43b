namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Output", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class Output : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private bool IsActiveOutputField;
        
        private int NoOfPortsField;
        
        private string OutputNameField;
        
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
        public bool IsActiveOutput {
            get {
                return this.IsActiveOutputField;
            }
            set {
                if ((this.IsActiveOutputField.Equals(value) != true)) {
                    this.IsActiveOutputField = value;
                    this.RaisePropertyChanged("IsActiveOutput");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoOfPorts {
            get {
                return this.NoOfPortsField;
            }
            set {
                if ((this.NoOfPortsField.Equals(value) != true)) {
                    this.NoOfPortsField = value;
                    this.RaisePropertyChanged("NoOfPorts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutputName {
            get {
                return this.OutputNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputNameField, value) != true)) {
                    this.OutputNameField = value;
                    this.RaisePropertyChanged("OutputName");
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
