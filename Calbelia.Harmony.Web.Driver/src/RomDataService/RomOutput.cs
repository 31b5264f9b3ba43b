namespace Calbelia.Harmony.Web.Driver.RomDataService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RomOutput", Namespace="http://www.calbelia.com/harmony/services/romdata/")]
    public partial class RomOutput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string RomTemplateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RomTemplate {
            get {
                return this.RomTemplateField;
            }
            set {
                if ((object.ReferenceEquals(this.RomTemplateField, value) != true)) {
                    this.RomTemplateField = value;
                    this.RaisePropertyChanged("RomTemplate");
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
