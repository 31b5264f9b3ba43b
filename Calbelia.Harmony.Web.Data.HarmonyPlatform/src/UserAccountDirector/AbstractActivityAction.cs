namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractActivityAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ChannelActivityAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.CommandActivityAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DelayActivityAction))]
    public partial class AbstractActivityAction : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int ActionOrderField;
        
        private object IdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActionOrder {
            get {
                return this.ActionOrderField;
            }
            set {
                if ((this.ActionOrderField.Equals(value) != true)) {
                    this.ActionOrderField = value;
                    this.RaisePropertyChanged("ActionOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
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
