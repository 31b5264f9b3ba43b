namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Input", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class Input : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int ActionIdField;
        
        private string ActionNameField;
        
        private int ActionSetTypeIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.AbstractIRAction> ActionsField;
        
        private int DevActionTypeField;
        
        private bool HasAdditionalActionsField;
        
        private long IdField;
        
        private string InputNameField;
        
        private int InputOrderField;
        
        private bool IsActiveInputField;
        
        private System.Nullable<bool> IsAutoSwitchField;
        
        private bool IsOnlineField;
        
        private int PressDurationField;
        
        private string StateNameField;
        
        private string StateValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActionId {
            get {
                return this.ActionIdField;
            }
            set {
                if ((this.ActionIdField.Equals(value) != true)) {
                    this.ActionIdField = value;
                    this.RaisePropertyChanged("ActionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActionName {
            get {
                return this.ActionNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ActionNameField, value) != true)) {
                    this.ActionNameField = value;
                    this.RaisePropertyChanged("ActionName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActionSetTypeId {
            get {
                return this.ActionSetTypeIdField;
            }
            set {
                if ((this.ActionSetTypeIdField.Equals(value) != true)) {
                    this.ActionSetTypeIdField = value;
                    this.RaisePropertyChanged("ActionSetTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.AbstractIRAction> Actions {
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
        public int DevActionType {
            get {
                return this.DevActionTypeField;
            }
            set {
                if ((this.DevActionTypeField.Equals(value) != true)) {
                    this.DevActionTypeField = value;
                    this.RaisePropertyChanged("DevActionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasAdditionalActions {
            get {
                return this.HasAdditionalActionsField;
            }
            set {
                if ((this.HasAdditionalActionsField.Equals(value) != true)) {
                    this.HasAdditionalActionsField = value;
                    this.RaisePropertyChanged("HasAdditionalActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputName {
            get {
                return this.InputNameField;
            }
            set {
                if ((object.ReferenceEquals(this.InputNameField, value) != true)) {
                    this.InputNameField = value;
                    this.RaisePropertyChanged("InputName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InputOrder {
            get {
                return this.InputOrderField;
            }
            set {
                if ((this.InputOrderField.Equals(value) != true)) {
                    this.InputOrderField = value;
                    this.RaisePropertyChanged("InputOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActiveInput {
            get {
                return this.IsActiveInputField;
            }
            set {
                if ((this.IsActiveInputField.Equals(value) != true)) {
                    this.IsActiveInputField = value;
                    this.RaisePropertyChanged("IsActiveInput");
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
        public bool IsOnline {
            get {
                return this.IsOnlineField;
            }
            set {
                if ((this.IsOnlineField.Equals(value) != true)) {
                    this.IsOnlineField = value;
                    this.RaisePropertyChanged("IsOnline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PressDuration {
            get {
                return this.PressDurationField;
            }
            set {
                if ((this.PressDurationField.Equals(value) != true)) {
                    this.PressDurationField = value;
                    this.RaisePropertyChanged("PressDuration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateName {
            get {
                return this.StateNameField;
            }
            set {
                if ((object.ReferenceEquals(this.StateNameField, value) != true)) {
                    this.StateNameField = value;
                    this.RaisePropertyChanged("StateName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateValue {
            get {
                return this.StateValueField;
            }
            set {
                if ((object.ReferenceEquals(this.StateValueField, value) != true)) {
                    this.StateValueField = value;
                    this.RaisePropertyChanged("StateValue");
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
