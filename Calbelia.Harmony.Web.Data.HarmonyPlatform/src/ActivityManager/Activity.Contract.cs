namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Activity", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class Activity : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AbstractActivityRole> RolesField;

        
        private int ActivityOrderField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityType TypeField;

        
        private string SuggestedDisplayField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityState StateField;

        
        private string NameField;

        
        private bool IsDefaultField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityId IdField;

        
        private string IconField;

        
        private System.DateTime DateModifiedField;

        
        private System.DateTime DateCreatedField;

        
        private string ActivityDisplayNameField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId AccountIdField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AccountId AccountId {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityId Id {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityState State {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.ActivityType Type {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.AbstractActivityRole> Roles {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
