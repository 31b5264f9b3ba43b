namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractButtonMap", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RootButtonMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ActivityButtonMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.DeviceButtonMap))]
    public partial class AbstractButtonMap : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId ButtonMapIdField;
        
        private string ButtonMapIdentifierField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId ButtonMapSurfaceIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> ButtonsField;
        
        private System.Nullable<System.DateTime> DateModifiedField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId RemoteIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence> SequencesField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId SurfaceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonMapId ButtonMapId {
            get {
                return this.ButtonMapIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonMapIdField, value) != true)) {
                    this.ButtonMapIdField = value;
                    this.RaisePropertyChanged("ButtonMapId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ButtonMapIdentifier {
            get {
                return this.ButtonMapIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonMapIdentifierField, value) != true)) {
                    this.ButtonMapIdentifierField = value;
                    this.RaisePropertyChanged("ButtonMapIdentifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId ButtonMapSurfaceId {
            get {
                return this.ButtonMapSurfaceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonMapSurfaceIdField, value) != true)) {
                    this.ButtonMapSurfaceIdField = value;
                    this.RaisePropertyChanged("ButtonMapSurfaceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractRemoteButton> Buttons {
            get {
                return this.ButtonsField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonsField, value) != true)) {
                    this.ButtonsField = value;
                    this.RaisePropertyChanged("Buttons");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateModified {
            get {
                return this.DateModifiedField;
            }
            set {
                if ((this.DateModifiedField.Equals(value) != true)) {
                    this.DateModifiedField = value;
                    this.RaisePropertyChanged("DateModified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.RemoteId RemoteId {
            get {
                return this.RemoteIdField;
            }
            set {
                if ((object.ReferenceEquals(this.RemoteIdField, value) != true)) {
                    this.RemoteIdField = value;
                    this.RaisePropertyChanged("RemoteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.Sequence> Sequences {
            get {
                return this.SequencesField;
            }
            set {
                if ((object.ReferenceEquals(this.SequencesField, value) != true)) {
                    this.SequencesField = value;
                    this.RaisePropertyChanged("Sequences");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SurfaceId SurfaceId {
            get {
                return this.SurfaceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SurfaceIdField, value) != true)) {
                    this.SurfaceIdField = value;
                    this.RaisePropertyChanged("SurfaceId");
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
