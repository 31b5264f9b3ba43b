namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StateValue", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class StateValue : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.GlobalStateValueActionSetType ActionSetTypeField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> ActionsField;
        
        private System.Nullable<bool> IsAutoSwitchField;
        
        private int OrderField;
        
        private string StateValueNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.GlobalStateValueActionSetType ActionSetType {
            get {
                return this.ActionSetTypeField;
            }
            set {
                if ((this.ActionSetTypeField.Equals(value) != true)) {
                    this.ActionSetTypeField = value;
                    this.RaisePropertyChanged("ActionSetType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> Actions {
            get {
                return this.ActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ActionsField, value) != true)) {
                    this.ActionsField = value;
                    this.RaisePropertyChanged("Actions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsAutoSwitch {
            get {
                return this.IsAutoSwitchField;
            }
            set {
                if ((this.IsAutoSwitchField.Equals(value) != true)) {
                    this.IsAutoSwitchField = value;
                    this.RaisePropertyChanged("IsAutoSwitch");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateValueName {
            get {
                return this.StateValueNameField;
            }
            set {
                if ((object.ReferenceEquals(this.StateValueNameField, value) != true)) {
                    this.StateValueNameField = value;
                    this.RaisePropertyChanged("StateValueName");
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
