namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageStoreInfo", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class ImageStoreInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime TimeStampField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.StorageClass StorageClassField;

        
        private System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.OperationType, string> SignaturesField;

        
        private string BucketField;

        
        private string AccessKeyField;

        
        private System.Collections.Generic.List<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.Grant> AccessControlListField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.Grant> AccessControlList {
            get {
                return this.AccessControlListField;
            }
            set {
                if (object.ReferenceEquals(this.AccessControlListField, value) != true) {
                    this.AccessControlListField = value;
                    this.RaisePropertyChanged("AccessControlList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccessKey {
            get {
                return this.AccessKeyField;
            }
            set {
                if (object.ReferenceEquals(this.AccessKeyField, value) != true) {
                    this.AccessKeyField = value;
                    this.RaisePropertyChanged("AccessKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                if (object.ReferenceEquals(this.BucketField, value) != true) {
                    this.BucketField = value;
                    this.RaisePropertyChanged("Bucket");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.OperationType, string> Signatures {
            get {
                return this.SignaturesField;
            }
            set {
                if (object.ReferenceEquals(this.SignaturesField, value) != true) {
                    this.SignaturesField = value;
                    this.RaisePropertyChanged("Signatures");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.StorageClass StorageClass {
            get {
                return this.StorageClassField;
            }
            set {
                if ((this.StorageClassField.Equals(value) != true)) {
                    this.StorageClassField = value;
                    this.RaisePropertyChanged("StorageClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                if (this.TimeStampField.Equals(value) != true) {
                    this.TimeStampField = value;
                    this.RaisePropertyChanged("TimeStamp");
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
