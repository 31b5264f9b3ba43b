using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InputFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract." +
        "UserFeature")]
    public class InputFeature : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature {
        
        private int CanSkipInputsField;

        private int DefaultInputDelayField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> FinishActionsField;

        private bool HasAdditionalActionsField;

        private long IdField;

        private int InputDelayField;

        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.InputType InputTypeField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.UserInput> InputsField;

        private System.Nullable<bool> IsActiveInputField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> NextActionsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PreviousActionsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> StartActionsField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> FinishActions {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.InputType InputType {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.UserInput> Inputs {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> NextActions {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> PreviousActions {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> StartActions {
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
}
