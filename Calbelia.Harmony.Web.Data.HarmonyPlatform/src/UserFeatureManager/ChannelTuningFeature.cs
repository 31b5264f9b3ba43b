using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChannelTuningFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract" +
        ".UserFeature")]
    public class ChannelTuningFeature : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.DeviceFeature {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> FinishActionsField;

        private System.Nullable<int> FixedDigitsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> GreaterHundredActionsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> GreaterTenActionsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> StartActionsField;
        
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> GreaterHundredActions {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserFeatureManager.AbstractIRAction> GreaterTenActions {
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
