namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Account", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class Account : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<Remote> RemotesField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountProperties PropertiesField;

        
        private System.DateTime CreateDateField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId IdField;

        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Device> DevicesField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Device> Devices {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountId Id {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AccountProperties Properties {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
