namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Surface", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Account")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class Surface : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<long> EquadIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SurfaceId IdField;
        
        private long RemoteIdField;
        
        private System.Nullable<long> RfSurfaceIdField;
        
        private int SkinIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> EquadId {
            get {
                return this.EquadIdField;
            }
            set {
                if ((this.EquadIdField.Equals(value) != true)) {
                    this.EquadIdField = value;
                    this.RaisePropertyChanged("EquadId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.SurfaceId Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RemoteId {
            get {
                return this.RemoteIdField;
            }
            set {
                if ((this.RemoteIdField.Equals(value) != true)) {
                    this.RemoteIdField = value;
                    this.RaisePropertyChanged("RemoteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> RfSurfaceId {
            get {
                return this.RfSurfaceIdField;
            }
            set {
                if ((this.RfSurfaceIdField.Equals(value) != true)) {
                    this.RfSurfaceIdField = value;
                    this.RaisePropertyChanged("RfSurfaceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SkinId {
            get {
                return this.SkinIdField;
            }
            set {
                if ((this.SkinIdField.Equals(value) != true)) {
                    this.SkinIdField = value;
                    this.RaisePropertyChanged("SkinId");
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
