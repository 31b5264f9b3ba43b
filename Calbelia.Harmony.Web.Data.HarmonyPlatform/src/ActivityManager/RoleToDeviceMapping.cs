namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RoleToDeviceMapping", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Service" +
        "s.DataContract.Activity")]
    public partial class RoleToDeviceMapping : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.Dictionary<AbstractActivityRole, System.Collections.ObjectModel.ObservableCollection<DeviceId>> MappingField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<AbstractActivityRole, System.Collections.ObjectModel.ObservableCollection<DeviceId>> Mapping {
            get {
                return this.MappingField;
            }
            set {
                if ((object.ReferenceEquals(this.MappingField, value) != true)) {
                    this.MappingField = value;
                    this.RaisePropertyChanged("Mapping");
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
