namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MigrateHarmonyPlatformDevicesAndActivitiesResponse", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class MigrateHarmonyPlatformDevicesAndActivitiesResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Status StatusField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId SourceAccountIdField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HouseholdId HouseholdField;

        
        private System.Collections.Generic.Dictionary<string, string> LogCloneStatusField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId targetAccountIdField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HouseholdId targetHouseholdIdField;

        
        private int NoOfGatewaysAddedField;

        
        private int NoOfMigratedDevicesField;

        
        private int NoOfMigratedActivitiesField;

        
        private bool IsFavoritesMigratedField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HouseholdId Household {
            get {
                return this.HouseholdField;
            }
            set {
                if ((object.ReferenceEquals(this.HouseholdField, value) != true)) {
                    this.HouseholdField = value;
                    this.RaisePropertyChanged("Household");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFavoritesMigrated {
            get {
                return this.IsFavoritesMigratedField;
            }
            set {
                if ((this.IsFavoritesMigratedField.Equals(value) != true)) {
                    this.IsFavoritesMigratedField = value;
                    this.RaisePropertyChanged("IsFavoritesMigrated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> LogCloneStatus {
            get {
                return this.LogCloneStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.LogCloneStatusField, value) != true)) {
                    this.LogCloneStatusField = value;
                    this.RaisePropertyChanged("LogCloneStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoOfGatewaysAdded {
            get {
                return this.NoOfGatewaysAddedField;
            }
            set {
                if ((this.NoOfGatewaysAddedField.Equals(value) != true)) {
                    this.NoOfGatewaysAddedField = value;
                    this.RaisePropertyChanged("NoOfGatewaysAdded");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoOfMigratedActivities {
            get {
                return this.NoOfMigratedActivitiesField;
            }
            set {
                if ((this.NoOfMigratedActivitiesField.Equals(value) != true)) {
                    this.NoOfMigratedActivitiesField = value;
                    this.RaisePropertyChanged("NoOfMigratedActivities");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NoOfMigratedDevices {
            get {
                return this.NoOfMigratedDevicesField;
            }
            set {
                if ((this.NoOfMigratedDevicesField.Equals(value) != true)) {
                    this.NoOfMigratedDevicesField = value;
                    this.RaisePropertyChanged("NoOfMigratedDevices");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId SourceAccountId {
            get {
                return this.SourceAccountIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceAccountIdField, value) != true)) {
                    this.SourceAccountIdField = value;
                    this.RaisePropertyChanged("SourceAccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Status Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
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
