namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoteSettings", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RemoteSettings : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Uri DefaultImageBucketUriField;
        
        private string RemoteNameField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.RemoteSetting> SettingsField;
        
        private System.Uri UserImageBucketUriField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri DefaultImageBucketUri {
            get {
                return this.DefaultImageBucketUriField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultImageBucketUriField, value) != true)) {
                    this.DefaultImageBucketUriField = value;
                    this.RaisePropertyChanged("DefaultImageBucketUri");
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.RemoteSetting> Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri UserImageBucketUri {
            get {
                return this.UserImageBucketUriField;
            }
            set {
                if ((object.ReferenceEquals(this.UserImageBucketUriField, value) != true)) {
                    this.UserImageBucketUriField = value;
                    this.RaisePropertyChanged("UserImageBucketUri");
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
