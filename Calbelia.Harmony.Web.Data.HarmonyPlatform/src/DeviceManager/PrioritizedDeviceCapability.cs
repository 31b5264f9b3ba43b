namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrioritizedDeviceCapability", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Con" +
        "tracts.Data")]
    public partial class PrioritizedDeviceCapability : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType DeviceCapabilityField;
        
        private int PriorityField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCapabilityType DeviceCapability {
            get {
                return this.DeviceCapabilityField;
            }
            set {
                if ((this.DeviceCapabilityField.Equals(value) != true)) {
                    this.DeviceCapabilityField = value;
                    this.RaisePropertyChanged("DeviceCapability");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Priority {
            get {
                return this.PriorityField;
            }
            set {
                if ((this.PriorityField.Equals(value) != true)) {
                    this.PriorityField = value;
                    this.RaisePropertyChanged("Priority");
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
