namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Activity", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class Activity : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityAction> LeaveActionsField;

        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityAction> EnterActionsField;

        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityRole> RolesField;

        
        private bool IsMultiZoneField;

        
        private string DefaultStationNameField;

        
        private string DefaultStationField;

        
        private string DefaultChannelField;

        
        private bool IsTuningDefaultField;

        
        private string ImageKeyField;

        
        private int ActivityOrderField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityType TypeField;

        
        private string SuggestedDisplayField;

        
        private string StartScreenField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityState StateField;

        
        private string NameField;

        
        private bool IsDefaultField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityId IdField;

        
        private string IconField;

        
        private System.DateTime DateModifiedField;

        
        private System.DateTime DateCreatedField;

        
        private string ActivityDisplayNameField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId AccountIdField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                if (object.ReferenceEquals(this.AccountIdField, value) != true) {
                    this.AccountIdField = value;
                    this.RaisePropertyChanged("AccountId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActivityDisplayName {
            get {
                return this.ActivityDisplayNameField;
            }
            set {
                if (object.ReferenceEquals(this.ActivityDisplayNameField, value) != true) {
                    this.ActivityDisplayNameField = value;
                    this.RaisePropertyChanged("ActivityDisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateCreated {
            get {
                return this.DateCreatedField;
            }
            set {
                if (this.DateCreatedField.Equals(value) != true) {
                    this.DateCreatedField = value;
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateModified {
            get {
                return this.DateModifiedField;
            }
            set {
                if (this.DateModifiedField.Equals(value) != true) {
                    this.DateModifiedField = value;
                    this.RaisePropertyChanged("DateModified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Icon {
            get {
                return this.IconField;
            }
            set {
                if (object.ReferenceEquals(this.IconField, value) != true) {
                    this.IconField = value;
                    this.RaisePropertyChanged("Icon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityId Id {
            get {
                return this.IdField;
            }
            set {
                if (object.ReferenceEquals(this.IdField, value) != true) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if (this.IsDefaultField.Equals(value) != true) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if (object.ReferenceEquals(this.NameField, value) != true) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StartScreen {
            get {
                return this.StartScreenField;
            }
            set {
                if (object.ReferenceEquals(this.StartScreenField, value) != true) {
                    this.StartScreenField = value;
                    this.RaisePropertyChanged("StartScreen");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuggestedDisplay {
            get {
                return this.SuggestedDisplayField;
            }
            set {
                if (object.ReferenceEquals(this.SuggestedDisplayField, value) != true) {
                    this.SuggestedDisplayField = value;
                    this.RaisePropertyChanged("SuggestedDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActivityOrder {
            get {
                return this.ActivityOrderField;
            }
            set {
                if (this.ActivityOrderField.Equals(value) != true) {
                    this.ActivityOrderField = value;
                    this.RaisePropertyChanged("ActivityOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageKey {
            get {
                return this.ImageKeyField;
            }
            set {
                if (object.ReferenceEquals(this.ImageKeyField, value) != true) {
                    this.ImageKeyField = value;
                    this.RaisePropertyChanged("ImageKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTuningDefault {
            get {
                return this.IsTuningDefaultField;
            }
            set {
                if (this.IsTuningDefaultField.Equals(value) != true) {
                    this.IsTuningDefaultField = value;
                    this.RaisePropertyChanged("IsTuningDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultChannel {
            get {
                return this.DefaultChannelField;
            }
            set {
                if (object.ReferenceEquals(this.DefaultChannelField, value) != true) {
                    this.DefaultChannelField = value;
                    this.RaisePropertyChanged("DefaultChannel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultStation {
            get {
                return this.DefaultStationField;
            }
            set {
                if (object.ReferenceEquals(this.DefaultStationField, value) != true) {
                    this.DefaultStationField = value;
                    this.RaisePropertyChanged("DefaultStation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultStationName {
            get {
                return this.DefaultStationNameField;
            }
            set {
                if (object.ReferenceEquals(this.DefaultStationNameField, value) != true) {
                    this.DefaultStationNameField = value;
                    this.RaisePropertyChanged("DefaultStationName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMultiZone {
            get {
                return this.IsMultiZoneField;
            }
            set {
                if (this.IsMultiZoneField.Equals(value) != true) {
                    this.IsMultiZoneField = value;
                    this.RaisePropertyChanged("IsMultiZone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityRole> Roles {
            get {
                return this.RolesField;
            }
            set {
                if (object.ReferenceEquals(this.RolesField, value) != true) {
                    this.RolesField = value;
                    this.RaisePropertyChanged("Roles");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityAction> EnterActions {
            get {
                return this.EnterActionsField;
            }
            set {
                if (object.ReferenceEquals(this.EnterActionsField, value) != true) {
                    this.EnterActionsField = value;
                    this.RaisePropertyChanged("EnterActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractActivityAction> LeaveActions {
            get {
                return this.LeaveActionsField;
            }
            set {
                if (object.ReferenceEquals(this.LeaveActionsField, value) != true) {
                    this.LeaveActionsField = value;
                    this.RaisePropertyChanged("LeaveActions");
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
