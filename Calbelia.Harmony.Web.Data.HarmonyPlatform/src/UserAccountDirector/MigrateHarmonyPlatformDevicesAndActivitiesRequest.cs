namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MigrateHarmonyPlatformDevicesAndActivitiesRequest", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class MigrateHarmonyPlatformDevicesAndActivitiesRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId>> sourceAccountIdDeviceIdsCollectionField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HouseholdId targetHouseholdIdField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId sourceAccountIdField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId targetAccountIdField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId sourceAccountId {
            get {
                return this.sourceAccountIdField;
            }
            set {
                if ((object.ReferenceEquals(this.sourceAccountIdField, value) != true)) {
                    this.sourceAccountIdField = value;
                    this.RaisePropertyChanged("sourceAccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId, System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId>> sourceAccountIdDeviceIdsCollection {
            get {
                return this.sourceAccountIdDeviceIdsCollectionField;
            }
            set {
                if ((object.ReferenceEquals(this.sourceAccountIdDeviceIdsCollectionField, value) != true)) {
                    this.sourceAccountIdDeviceIdsCollectionField = value;
                    this.RaisePropertyChanged("sourceAccountIdDeviceIdsCollection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId targetAccountId {
            get {
                return this.targetAccountIdField;
            }
            set {
                if ((object.ReferenceEquals(this.targetAccountIdField, value) != true)) {
                    this.targetAccountIdField = value;
                    this.RaisePropertyChanged("targetAccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HouseholdId targetHouseholdId {
            get {
                return this.targetHouseholdIdField;
            }
            set {
                if ((object.ReferenceEquals(this.targetHouseholdIdField, value) != true)) {
                    this.targetHouseholdIdField = value;
                    this.RaisePropertyChanged("targetHouseholdId");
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
