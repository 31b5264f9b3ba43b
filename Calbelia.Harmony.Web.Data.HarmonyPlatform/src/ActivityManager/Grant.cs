namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Grant", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class Grant : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.Grantee GranteeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.Permission PermissionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.Grantee Grantee {
            get {
                return this.GranteeField;
            }
            set {
                this.GranteeField = value;
                this.RaisePropertyChanged("Grantee");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager.Permission Permission {
            get {
                return this.PermissionField;
            }
            set {
                this.PermissionField = value;
                this.RaisePropertyChanged("Permission");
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
