namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IRDevAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class IRDevAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DevActionType DevActionTypeField;
        
        private string StateNameField;
        
        private string StateValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DevActionType DevActionType {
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
    }

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IRPressAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class IRPressAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction {
        
        private System.Nullable<int> DurationField;
        
        private string IRCommandNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Duration {
            get {
                return this.DurationField;
            }
            set {
                if ((this.DurationField.Equals(value) != true)) {
                    this.DurationField = value;
                    this.RaisePropertyChanged("Duration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IRCommandName {
            get {
                return this.IRCommandNameField;
            }
            set {
                if ((object.ReferenceEquals(this.IRCommandNameField, value) != true)) {
                    this.IRCommandNameField = value;
                    this.RaisePropertyChanged("IRCommandName");
                }
            }
        }
    }

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IRHoldAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class IRHoldAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction {
        
        private string IRCommandNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IRCommandName {
            get {
                return this.IRCommandNameField;
            }
            set {
                if ((object.ReferenceEquals(this.IRCommandNameField, value) != true)) {
                    this.IRCommandNameField = value;
                    this.RaisePropertyChanged("IRCommandName");
                }
            }
        }
    }

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StateValue", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class StateValue : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GlobalStateValueActionSetType ActionSetTypeField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> ActionsField;
        
        private System.Nullable<bool> IsAutoSwitchField;
        
        private int OrderField;
        
        private string StateValueNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GlobalStateValueActionSetType ActionSetType {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> Actions {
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

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OutputFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class OutputFeature : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceFeature {
        
        private long IdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Output> OutputsField;
        
        private System.Nullable<bool> IsConfirmedField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Output> Outputs {
            get {
                return this.OutputsField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputsField, value) != true)) {
                    this.OutputsField = value;
                    this.RaisePropertyChanged("Outputs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsConfirmed {
            get {
                return this.IsConfirmedField;
            }
            set {
                if ((this.IsConfirmedField.Equals(value) != true)) {
                    this.IsConfirmedField = value;
                    this.RaisePropertyChanged("IsConfirmed");
                }
            }
        }
    }

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Output", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class Output : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private bool IsActiveOutputField;
        
        private int NoOfPortsField;
        
        private string OutputNameField;
        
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
        public bool IsActiveOutput {
            get {
                return this.IsActiveOutputField;
            }
            set {
                if ((this.IsActiveOutputField.Equals(value) != true)) {
                    this.IsActiveOutputField = value;
                    this.RaisePropertyChanged("IsActiveOutput");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoOfPorts {
            get {
                return this.NoOfPortsField;
            }
            set {
                if ((this.NoOfPortsField.Equals(value) != true)) {
                    this.NoOfPortsField = value;
                    this.RaisePropertyChanged("NoOfPorts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutputName {
            get {
                return this.OutputNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputNameField, value) != true)) {
                    this.OutputNameField = value;
                    this.RaisePropertyChanged("OutputName");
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

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChannelTuningFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class ChannelTuningFeature1 : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceFeature {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> FinishActionsField;
        
        private System.Nullable<int> FixedDigitsField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> GreaterHundredActionsField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> GreaterTenActionsField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> StartActionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> FinishActions {
            get {
                return this.FinishActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.FinishActionsField, value) != true)) {
                    this.FinishActionsField = value;
                    this.RaisePropertyChanged("FinishActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> FixedDigits {
            get {
                return this.FixedDigitsField;
            }
            set {
                if ((this.FixedDigitsField.Equals(value) != true)) {
                    this.FixedDigitsField = value;
                    this.RaisePropertyChanged("FixedDigits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> GreaterHundredActions {
            get {
                return this.GreaterHundredActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.GreaterHundredActionsField, value) != true)) {
                    this.GreaterHundredActionsField = value;
                    this.RaisePropertyChanged("GreaterHundredActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> GreaterTenActions {
            get {
                return this.GreaterTenActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.GreaterTenActionsField, value) != true)) {
                    this.GreaterTenActionsField = value;
                    this.RaisePropertyChanged("GreaterTenActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> StartActions {
            get {
                return this.StartActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.StartActionsField, value) != true)) {
                    this.StartActionsField = value;
                    this.RaisePropertyChanged("StartActions");
                }
            }
        }
    }

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PowerFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class PowerFeature : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceFeature {
        
        private int ConnectedAppPowerOnDelayField;
        
        private int DefaultPowerOnDelayField;
        
        private bool HasAdditionalActionsField;
        
        private long IdField;
        
        private bool IsPowerAlwaysOnField;
        
        private bool IsPoweredOnBetweenActivitiesField;
        
        private int PowerOffActionIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PowerOffActionsField;
        
        private int PowerOnActionIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PowerOnActionsField;
        
        private System.Nullable<int> PowerOnDelayField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PowerOnResetActionsField;
        
        private string PowerOnResetInputNameField;
        
        private int PowerToggleActionIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PowerToggleActionsField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PowerType PowerTypeIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ConnectedAppPowerOnDelay {
            get {
                return this.ConnectedAppPowerOnDelayField;
            }
            set {
                if ((this.ConnectedAppPowerOnDelayField.Equals(value) != true)) {
                    this.ConnectedAppPowerOnDelayField = value;
                    this.RaisePropertyChanged("ConnectedAppPowerOnDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultPowerOnDelay {
            get {
                return this.DefaultPowerOnDelayField;
            }
            set {
                if ((this.DefaultPowerOnDelayField.Equals(value) != true)) {
                    this.DefaultPowerOnDelayField = value;
                    this.RaisePropertyChanged("DefaultPowerOnDelay");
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
        public bool IsPowerAlwaysOn {
            get {
                return this.IsPowerAlwaysOnField;
            }
            set {
                if ((this.IsPowerAlwaysOnField.Equals(value) != true)) {
                    this.IsPowerAlwaysOnField = value;
                    this.RaisePropertyChanged("IsPowerAlwaysOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPoweredOnBetweenActivities {
            get {
                return this.IsPoweredOnBetweenActivitiesField;
            }
            set {
                if ((this.IsPoweredOnBetweenActivitiesField.Equals(value) != true)) {
                    this.IsPoweredOnBetweenActivitiesField = value;
                    this.RaisePropertyChanged("IsPoweredOnBetweenActivities");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PowerOffActionId {
            get {
                return this.PowerOffActionIdField;
            }
            set {
                if ((this.PowerOffActionIdField.Equals(value) != true)) {
                    this.PowerOffActionIdField = value;
                    this.RaisePropertyChanged("PowerOffActionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PowerOffActions {
            get {
                return this.PowerOffActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PowerOffActionsField, value) != true)) {
                    this.PowerOffActionsField = value;
                    this.RaisePropertyChanged("PowerOffActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PowerOnActionId {
            get {
                return this.PowerOnActionIdField;
            }
            set {
                if ((this.PowerOnActionIdField.Equals(value) != true)) {
                    this.PowerOnActionIdField = value;
                    this.RaisePropertyChanged("PowerOnActionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PowerOnActions {
            get {
                return this.PowerOnActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PowerOnActionsField, value) != true)) {
                    this.PowerOnActionsField = value;
                    this.RaisePropertyChanged("PowerOnActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PowerOnDelay {
            get {
                return this.PowerOnDelayField;
            }
            set {
                if ((this.PowerOnDelayField.Equals(value) != true)) {
                    this.PowerOnDelayField = value;
                    this.RaisePropertyChanged("PowerOnDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PowerOnResetActions {
            get {
                return this.PowerOnResetActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PowerOnResetActionsField, value) != true)) {
                    this.PowerOnResetActionsField = value;
                    this.RaisePropertyChanged("PowerOnResetActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PowerOnResetInputName {
            get {
                return this.PowerOnResetInputNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PowerOnResetInputNameField, value) != true)) {
                    this.PowerOnResetInputNameField = value;
                    this.RaisePropertyChanged("PowerOnResetInputName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PowerToggleActionId {
            get {
                return this.PowerToggleActionIdField;
            }
            set {
                if ((this.PowerToggleActionIdField.Equals(value) != true)) {
                    this.PowerToggleActionIdField = value;
                    this.RaisePropertyChanged("PowerToggleActionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PowerToggleActions {
            get {
                return this.PowerToggleActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PowerToggleActionsField, value) != true)) {
                    this.PowerToggleActionsField = value;
                    this.RaisePropertyChanged("PowerToggleActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.PowerType PowerTypeId {
            get {
                return this.PowerTypeIdField;
            }
            set {
                if ((this.PowerTypeIdField.Equals(value) != true)) {
                    this.PowerTypeIdField = value;
                    this.RaisePropertyChanged("PowerTypeId");
                }
            }
        }
    }

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InputFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class InputFeature : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceFeature {
        
        private int CanSkipInputsField;
        
        private int DefaultInputDelayField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> FinishActionsField;
        
        private bool HasAdditionalActionsField;
        
        private long IdField;
        
        private int InputDelayField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.InputType InputTypeField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Input> InputsField;
        
        private System.Nullable<bool> IsActiveInputField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> NextActionsField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PreviousActionsField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> StartActionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CanSkipInputs {
            get {
                return this.CanSkipInputsField;
            }
            set {
                if ((this.CanSkipInputsField.Equals(value) != true)) {
                    this.CanSkipInputsField = value;
                    this.RaisePropertyChanged("CanSkipInputs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultInputDelay {
            get {
                return this.DefaultInputDelayField;
            }
            set {
                if ((this.DefaultInputDelayField.Equals(value) != true)) {
                    this.DefaultInputDelayField = value;
                    this.RaisePropertyChanged("DefaultInputDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> FinishActions {
            get {
                return this.FinishActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.FinishActionsField, value) != true)) {
                    this.FinishActionsField = value;
                    this.RaisePropertyChanged("FinishActions");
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
        public int InputDelay {
            get {
                return this.InputDelayField;
            }
            set {
                if ((this.InputDelayField.Equals(value) != true)) {
                    this.InputDelayField = value;
                    this.RaisePropertyChanged("InputDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.InputType InputType {
            get {
                return this.InputTypeField;
            }
            set {
                if ((this.InputTypeField.Equals(value) != true)) {
                    this.InputTypeField = value;
                    this.RaisePropertyChanged("InputType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Input> Inputs {
            get {
                return this.InputsField;
            }
            set {
                if ((object.ReferenceEquals(this.InputsField, value) != true)) {
                    this.InputsField = value;
                    this.RaisePropertyChanged("Inputs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsActiveInput {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> NextActions {
            get {
                return this.NextActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.NextActionsField, value) != true)) {
                    this.NextActionsField = value;
                    this.RaisePropertyChanged("NextActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PreviousActions {
            get {
                return this.PreviousActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.PreviousActionsField, value) != true)) {
                    this.PreviousActionsField = value;
                    this.RaisePropertyChanged("PreviousActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> StartActions {
            get {
                return this.StartActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.StartActionsField, value) != true)) {
                    this.StartActionsField = value;
                    this.RaisePropertyChanged("StartActions");
                }
            }
        }
    }

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Input", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Servi" +
        "ces.DataContract.UserFeature")]
    public partial class Input : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int ActionIdField;
        
        private string ActionNameField;
        
        private int ActionSetTypeIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> ActionsField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> Actions {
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
