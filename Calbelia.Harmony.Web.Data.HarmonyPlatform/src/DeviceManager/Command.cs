namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Command", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class Command : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string NameField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.CommandId IdField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.CommandId Id {
            get {
                return this.IdField;
            }
            set {
                if (object.ReferenceEquals(this.IdField, value) != true) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if (object.ReferenceEquals(this.NameField, value) != true) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        // Whether the user taught the command, and its transport as the platform names it
        // ("ir", "mcws", "unknown"): the web LanguageCommand's members of those names.
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLearned { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransportType { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
