namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClientUserDataLog", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class ClientUserDataLog : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.TargetType UserTargetTypeField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserTargetOperation UserTargetOperationField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SubType UserSubTypeField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserEventType UserEventTypeField;

        
        private System.DateTime UserEventDateField;

        
        private System.Collections.Generic.Dictionary<string, string> ParametersField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Parameters {
            get {
                return this.ParametersField;
            }
            set {
                if (object.ReferenceEquals(this.ParametersField, value) != true) {
                    this.ParametersField = value;
                    this.RaisePropertyChanged("Parameters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UserEventDate {
            get {
                return this.UserEventDateField;
            }
            set {
                if (this.UserEventDateField.Equals(value) != true) {
                    this.UserEventDateField = value;
                    this.RaisePropertyChanged("UserEventDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserEventType UserEventType {
            get {
                return this.UserEventTypeField;
            }
            set {
                if ((this.UserEventTypeField.Equals(value) != true)) {
                    this.UserEventTypeField = value;
                    this.RaisePropertyChanged("UserEventType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SubType UserSubType {
            get {
                return this.UserSubTypeField;
            }
            set {
                if ((this.UserSubTypeField.Equals(value) != true)) {
                    this.UserSubTypeField = value;
                    this.RaisePropertyChanged("UserSubType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UserTargetOperation UserTargetOperation {
            get {
                return this.UserTargetOperationField;
            }
            set {
                if ((this.UserTargetOperationField.Equals(value) != true)) {
                    this.UserTargetOperationField = value;
                    this.RaisePropertyChanged("UserTargetOperation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.TargetType UserTargetType {
            get {
                return this.UserTargetTypeField;
            }
            set {
                if ((this.UserTargetTypeField.Equals(value) != true)) {
                    this.UserTargetTypeField = value;
                    this.RaisePropertyChanged("UserTargetType");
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
