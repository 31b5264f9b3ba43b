namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Account", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class Account : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<Remote> RemotesField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountProperties PropertiesField;

        
        private System.DateTime CreateDateField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountId IdField;

        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device> DevicesField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Device> Devices {
            get {
                return this.DevicesField;
            }
            set {
                if (object.ReferenceEquals(this.DevicesField, value) != true) {
                    this.DevicesField = value;
                    this.RaisePropertyChanged("Devices");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountId Id {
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
        public System.DateTime CreateDate {
            get {
                return this.CreateDateField;
            }
            set {
                if (this.CreateDateField.Equals(value) != true) {
                    this.CreateDateField = value;
                    this.RaisePropertyChanged("CreateDate");
                }
            }
        }
        
        private System.Uri AccountUriField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri AccountUri {
            get {
                return this.AccountUriField;
            }
            set {
                if ((object.ReferenceEquals(this.AccountUriField, value) != true)) {
                    this.AccountUriField = value;
                    this.RaisePropertyChanged("AccountUri");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AccountProperties Properties {
            get {
                return this.PropertiesField;
            }
            set {
                if (object.ReferenceEquals(this.PropertiesField, value) != true) {
                    this.PropertiesField = value;
                    this.RaisePropertyChanged("Properties");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Remote> Remotes {
            get {
                return this.RemotesField;
            }
            set {
                if (object.ReferenceEquals(this.RemotesField, value) != true) {
                    this.RemotesField = value;
                    this.RaisePropertyChanged("Remotes");
                }
            }
        }
        
        private string ProductIdentifierField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductIdentifier {
            get {
                return this.ProductIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductIdentifierField, value) != true)) {
                    this.ProductIdentifierField = value;
                    this.RaisePropertyChanged("ProductIdentifier");
                }
            }
        }
        
        private string OriginalProductIdentifierField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalProductIdentifier {
            get {
                return this.OriginalProductIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalProductIdentifierField, value) != true)) {
                    this.OriginalProductIdentifierField = value;
                    this.RaisePropertyChanged("OriginalProductIdentifier");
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
