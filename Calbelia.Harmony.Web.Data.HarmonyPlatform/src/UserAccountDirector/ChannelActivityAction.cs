namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChannelActivityAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class ChannelActivityAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityAction {
        
        private string ChannelNumberField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                if (object.ReferenceEquals(this.DeviceIdField, value) != true) {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ChannelNumber {
            get {
                return this.ChannelNumberField;
            }
            set {
                if (object.ReferenceEquals(this.ChannelNumberField, value) != true) {
                    this.ChannelNumberField = value;
                    this.RaisePropertyChanged("ChannelNumber");
                }
            }
        }
    }
}
