namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EasyZapperAccountDetailsResponse", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class EasyZapperAccountDetailsResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UnitDescription UnitField;

        
        private int DevicesCountField;

        
        private int ActivitiesCountField;

        
        private bool AccountAvailableField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AccountAvailable {
            get {
                return this.AccountAvailableField;
            }
            set {
                if (this.AccountAvailableField.Equals(value) != true) {
                    this.AccountAvailableField = value;
                    this.RaisePropertyChanged("AccountAvailable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActivitiesCount {
            get {
                return this.ActivitiesCountField;
            }
            set {
                if (this.ActivitiesCountField.Equals(value) != true) {
                    this.ActivitiesCountField = value;
                    this.RaisePropertyChanged("ActivitiesCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DevicesCount {
            get {
                return this.DevicesCountField;
            }
            set {
                if (this.DevicesCountField.Equals(value) != true) {
                    this.DevicesCountField = value;
                    this.RaisePropertyChanged("DevicesCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UnitDescription Unit {
            get {
                return this.UnitField;
            }
            set {
                if (object.ReferenceEquals(this.UnitField, value) != true) {
                    this.UnitField = value;
                    this.RaisePropertyChanged("Unit");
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
