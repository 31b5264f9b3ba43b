namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SlideOutKeypadButton", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class SlideOutKeypadButton : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractRemoteButton {
        
        private string ButtonKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ButtonKey {
            get {
                return this.ButtonKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonKeyField, value) != true)) {
                    this.ButtonKeyField = value;
                    this.RaisePropertyChanged("ButtonKey");
                }
            }
        }
        
    }
}
