namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MigrateEasyZapperAccountResponse", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class MigrateEasyZapperAccountResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.UnitDescription UnitField;

        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityDescription> DiscardedActivitiesField;

        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityDescription> MigratedActivitiesField;

        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceDescription> MigratedDevicesField;

        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceDescription> DiscardedDevicesField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountMigrationStatus AccountMigrationStatusField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountMigrationStatus AccountMigrationStatus {
            get {
                return this.AccountMigrationStatusField;
            }
            set {
                if ((this.AccountMigrationStatusField.Equals(value) != true)) {
                    this.AccountMigrationStatusField = value;
                    this.RaisePropertyChanged("AccountMigrationStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceDescription> DiscardedDevices {
            get {
                return this.DiscardedDevicesField;
            }
            set {
                if (object.ReferenceEquals(this.DiscardedDevicesField, value) != true) {
                    this.DiscardedDevicesField = value;
                    this.RaisePropertyChanged("DiscardedDevices");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceDescription> MigratedDevices {
            get {
                return this.MigratedDevicesField;
            }
            set {
                if (object.ReferenceEquals(this.MigratedDevicesField, value) != true) {
                    this.MigratedDevicesField = value;
                    this.RaisePropertyChanged("MigratedDevices");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityDescription> MigratedActivities {
            get {
                return this.MigratedActivitiesField;
            }
            set {
                if (object.ReferenceEquals(this.MigratedActivitiesField, value) != true) {
                    this.MigratedActivitiesField = value;
                    this.RaisePropertyChanged("MigratedActivities");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityDescription> DiscardedActivities {
            get {
                return this.DiscardedActivitiesField;
            }
            set {
                if (object.ReferenceEquals(this.DiscardedActivitiesField, value) != true) {
                    this.DiscardedActivitiesField = value;
                    this.RaisePropertyChanged("DiscardedActivities");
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
