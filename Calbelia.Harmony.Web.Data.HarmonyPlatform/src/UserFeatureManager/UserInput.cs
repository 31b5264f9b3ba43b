namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    // The members of the web UserInput, which the platform's inputs carry (an input's name, order, state and actions).
    [System.Runtime.Serialization.DataContractAttribute(Name="UserInput", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class UserInput : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int ActionIdField;
        
        private int DevActionTypeField;
        
        private string ActionNameField;
        
        private string StateNameField;
        
        private string StateValueField;
        
        private int PressDurationField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> ActionsField;
        
        private bool HasAdditionalActionsField;
        
        private int ActionSetTypeIdField;
        
        private int InputOrderField;
        
        private bool IsActiveInputField;
        
        private bool IsOnlineField;
        
        private string InputNameField;
        
        private long IdField;
        
        private System.Nullable<bool> IsAutoSwitchField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActionId {
            get {
                return this.ActionIdField;
            }
            set {
                this.ActionIdField = value;
                this.RaisePropertyChanged("ActionId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DevActionType {
            get {
                return this.DevActionTypeField;
            }
            set {
                this.DevActionTypeField = value;
                this.RaisePropertyChanged("DevActionType");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActionName {
            get {
                return this.ActionNameField;
            }
            set {
                this.ActionNameField = value;
                this.RaisePropertyChanged("ActionName");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateName {
            get {
                return this.StateNameField;
            }
            set {
                this.StateNameField = value;
                this.RaisePropertyChanged("StateName");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateValue {
            get {
                return this.StateValueField;
            }
            set {
                this.StateValueField = value;
                this.RaisePropertyChanged("StateValue");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PressDuration {
            get {
                return this.PressDurationField;
            }
            set {
                this.PressDurationField = value;
                this.RaisePropertyChanged("PressDuration");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> Actions {
            get {
                return this.ActionsField;
            }
            set {
                this.ActionsField = value;
                this.RaisePropertyChanged("Actions");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasAdditionalActions {
            get {
                return this.HasAdditionalActionsField;
            }
            set {
                this.HasAdditionalActionsField = value;
                this.RaisePropertyChanged("HasAdditionalActions");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActionSetTypeId {
            get {
                return this.ActionSetTypeIdField;
            }
            set {
                this.ActionSetTypeIdField = value;
                this.RaisePropertyChanged("ActionSetTypeId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InputOrder {
            get {
                return this.InputOrderField;
            }
            set {
                this.InputOrderField = value;
                this.RaisePropertyChanged("InputOrder");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActiveInput {
            get {
                return this.IsActiveInputField;
            }
            set {
                this.IsActiveInputField = value;
                this.RaisePropertyChanged("IsActiveInput");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOnline {
            get {
                return this.IsOnlineField;
            }
            set {
                this.IsOnlineField = value;
                this.RaisePropertyChanged("IsOnline");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputName {
            get {
                return this.InputNameField;
            }
            set {
                this.InputNameField = value;
                this.RaisePropertyChanged("InputName");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsAutoSwitch {
            get {
                return this.IsAutoSwitchField;
            }
            set {
                this.IsAutoSwitchField = value;
                this.RaisePropertyChanged("IsAutoSwitch");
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
