namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonMap", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class ButtonMap : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId ButtonMapIdField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId PrimaryDeviceReferenceIdField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType ButtonMapTypeField;

        
        private System.Collections.ObjectModel.ObservableCollection<AbstractButton> ButtonsField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<AbstractButton> Buttons {
            get {
                return this.ButtonsField;
            }
            set {
                if (object.ReferenceEquals(this.ButtonsField, value) != true) {
                    this.ButtonsField = value;
                    this.RaisePropertyChanged("Buttons");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapType ButtonMapType {
            get {
                return this.ButtonMapTypeField;
            }
            set {
                if ((this.ButtonMapTypeField.Equals(value) != true)) {
                    this.ButtonMapTypeField = value;
                    this.RaisePropertyChanged("ButtonMapType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceId PrimaryDeviceReferenceId {
            get {
                return this.PrimaryDeviceReferenceIdField;
            }
            set {
                if (object.ReferenceEquals(this.PrimaryDeviceReferenceIdField, value) != true) {
                    this.PrimaryDeviceReferenceIdField = value;
                    this.RaisePropertyChanged("PrimaryDeviceReferenceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId ButtonMapId {
            get {
                return this.ButtonMapIdField;
            }
            set {
                if (object.ReferenceEquals(this.ButtonMapIdField, value) != true) {
                    this.ButtonMapIdField = value;
                    this.RaisePropertyChanged("ButtonMapId");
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
