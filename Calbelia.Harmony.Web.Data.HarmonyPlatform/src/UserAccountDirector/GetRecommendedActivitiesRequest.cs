namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetRecommendedActivitiesRequest", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class GetRecommendedActivitiesRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities> DevicesWithCapabilitiesField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId AccountIdField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                if (object.ReferenceEquals(this.AccountIdField, value) != true) {
                    this.AccountIdField = value;
                    this.RaisePropertyChanged("AccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceWithCapabilities> DevicesWithCapabilities {
            get {
                return this.DevicesWithCapabilitiesField;
            }
            set {
                if (object.ReferenceEquals(this.DevicesWithCapabilitiesField, value) != true) {
                    this.DevicesWithCapabilitiesField = value;
                    this.RaisePropertyChanged("DevicesWithCapabilities");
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
