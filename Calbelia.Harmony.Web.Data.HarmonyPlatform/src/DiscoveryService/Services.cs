namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Services", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class Services : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService.ServiceDescription> Json2ServicesField;

        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService.ServiceDescription> SoapServicesField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService.ServiceDescription> SoapServices {
            get {
                return this.SoapServicesField;
            }
            set {
                if (object.ReferenceEquals(this.SoapServicesField, value) != true) {
                    this.SoapServicesField = value;
                    this.RaisePropertyChanged("SoapServices");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DiscoveryService.ServiceDescription> Json2Services {
            get {
                return this.Json2ServicesField;
            }
            set {
                if (object.ReferenceEquals(this.Json2ServicesField, value) != true) {
                    this.Json2ServicesField = value;
                    this.RaisePropertyChanged("Json2Services");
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
