namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAllTeachingCommandsResult", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class GetAllTeachingCommandsResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsStatus StatusField;

        
        private System.Collections.ObjectModel.ObservableCollection<CommandToLearn> CommandsToLearnField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CommandToLearn> CommandsToLearn {
            get {
                return this.CommandsToLearnField;
            }
            set {
                if (object.ReferenceEquals(this.CommandsToLearnField, value) != true) {
                    this.CommandsToLearnField = value;
                    this.RaisePropertyChanged("CommandsToLearn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GetAllTeachingCommandsStatus Status {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
