namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.RemoteManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoteProperties", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account" +
        "")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RemoteProperties : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<System.DateTime> GlobalRemoteRefurbishedDateField;
        
        private System.Nullable<short> GlobalRemoteRefurbishedStatusField;
        
        private System.Nullable<bool> IsActiveRemoteField;
        
        private System.Nullable<bool> IsLockedField;
        
        private string KeyboardLocaleField;
        
        private string RemoteNameField;
        
        private System.Nullable<short> StatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> GlobalRemoteRefurbishedDate {
            get {
                return this.GlobalRemoteRefurbishedDateField;
            }
            set {
                if ((this.GlobalRemoteRefurbishedDateField.Equals(value) != true)) {
                    this.GlobalRemoteRefurbishedDateField = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> GlobalRemoteRefurbishedStatus {
            get {
                return this.GlobalRemoteRefurbishedStatusField;
            }
            set {
                if ((this.GlobalRemoteRefurbishedStatusField.Equals(value) != true)) {
                    this.GlobalRemoteRefurbishedStatusField = value;
                    this.RaisePropertyChanged("GlobalRemoteRefurbishedStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsActiveRemote {
            get {
                return this.IsActiveRemoteField;
            }
            set {
                if ((this.IsActiveRemoteField.Equals(value) != true)) {
                    this.IsActiveRemoteField = value;
                    this.RaisePropertyChanged("IsActiveRemote");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsLocked {
            get {
                return this.IsLockedField;
            }
            set {
                if ((this.IsLockedField.Equals(value) != true)) {
                    this.IsLockedField = value;
                    this.RaisePropertyChanged("IsLocked");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeyboardLocale {
            get {
                return this.KeyboardLocaleField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyboardLocaleField, value) != true)) {
                    this.KeyboardLocaleField = value;
                    this.RaisePropertyChanged("KeyboardLocale");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RemoteName {
            get {
                return this.RemoteNameField;
            }
            set {
                if ((object.ReferenceEquals(this.RemoteNameField, value) != true)) {
                    this.RemoteNameField = value;
                    this.RaisePropertyChanged("RemoteName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> Status {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
