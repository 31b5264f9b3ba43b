namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DetectLanguageForMultiCodeDeviceResult", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class DetectLanguageForMultiCodeDeviceResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId GlobalLanguageVersionIdField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageStatus StatusField;

        
        private System.Collections.ObjectModel.ObservableCollection<CommandToLearn> DetectLanguageCommandsField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CommandToLearn> DetectLanguageCommands {
            get {
                return this.DetectLanguageCommandsField;
            }
            set {
                if (object.ReferenceEquals(this.DetectLanguageCommandsField, value) != true) {
                    this.DetectLanguageCommandsField = value;
                    this.RaisePropertyChanged("DetectLanguageCommands");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DetectLanguageStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId GlobalLanguageVersionId {
            get {
                return this.GlobalLanguageVersionIdField;
            }
            set {
                if (object.ReferenceEquals(this.GlobalLanguageVersionIdField, value) != true) {
                    this.GlobalLanguageVersionIdField = value;
                    this.RaisePropertyChanged("GlobalLanguageVersionId");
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
