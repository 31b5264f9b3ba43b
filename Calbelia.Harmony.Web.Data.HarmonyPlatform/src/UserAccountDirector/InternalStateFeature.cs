namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InternalStateFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract." +
        "UserFeature")]
    public partial class InternalStateFeature : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceFeature {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> FinishActionsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> NextActionsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> PreviousActionsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> ResetActionsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> StartActionsField;

        private string StateNameField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.StateValue> StateValuesField;

        private System.Nullable<int> ValueDelayField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractIRAction> ResetActions {
            get {
                return this.ResetActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ResetActionsField, value) != true)) {
                    this.ResetActionsField = value;
                    this.RaisePropertyChanged("ResetActions");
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.StateValue> StateValues {
            get {
                return this.StateValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.StateValuesField, value) != true)) {
                    this.StateValuesField = value;
                    this.RaisePropertyChanged("StateValues");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ValueDelay {
            get {
                return this.ValueDelayField;
            }
            set {
                if ((this.ValueDelayField.Equals(value) != true)) {
                    this.ValueDelayField = value;
                    this.RaisePropertyChanged("ValueDelay");
                }
            }
        }
    }
}
