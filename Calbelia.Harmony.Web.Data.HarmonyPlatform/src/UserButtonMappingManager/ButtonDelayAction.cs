namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonDelayAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class ButtonDelayAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction {
        
        private int DurationField;

        
        private int OrderField;

        
        private long IdField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if (this.IdField.Equals(value) != true) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if (this.OrderField.Equals(value) != true) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Duration {
            get {
                return this.DurationField;
            }
            set {
                if (this.DurationField.Equals(value) != true) {
                    this.DurationField = value;
                    this.RaisePropertyChanged("Duration");
                }
            }
        }
    }
}
