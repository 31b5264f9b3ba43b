namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractFunctionMap", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Da" +
        "taContract.FunctionMapping")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ActivityFunctionMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DeviceFunctionMap))]
    public class AbstractFunctionMap : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<FunctionGroup> FunctionGroupsField;
        
        private string UIModeNameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<FunctionGroup> FunctionGroups {
            get {
                return this.FunctionGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionGroupsField, value) != true)) {
                    this.FunctionGroupsField = value;
                    this.RaisePropertyChanged("FunctionGroups");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UIModeName {
            get {
                return this.UIModeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UIModeNameField, value) != true)) {
                    this.UIModeNameField = value;
                    this.RaisePropertyChanged("UIModeName");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FunctionGroup", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Da" +
        "taContract.FunctionMapping")]
    public class FunctionGroup : FunctionBase {
        
        private System.Collections.ObjectModel.ObservableCollection<FunctionBase> FunctionsField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<FunctionBase> Functions {
            get {
                return this.FunctionsField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionsField, value) != true)) {
                    this.FunctionsField = value;
                    this.RaisePropertyChanged("Functions");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FunctionBase", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Da" +
        "taContract.FunctionMapping")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FunctionAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FunctionGroup))]
    public class FunctionBase : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string NameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FunctionAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Da" +
        "taContract.FunctionMapping")]
    public class FunctionAction : FunctionBase {
        
        private string CommandNameField;
        
        private DeviceId DeviceIdField;
        
        private FunctionId FunctionIdField;
        
        private string LabelField;
        
        private int TransportTypeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CommandName {
            get {
                return this.CommandNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CommandNameField, value) != true)) {
                    this.CommandNameField = value;
                    this.RaisePropertyChanged("CommandName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DeviceId DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceIdField, value) != true)) {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FunctionId FunctionId {
            get {
                return this.FunctionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionIdField, value) != true)) {
                    this.FunctionIdField = value;
                    this.RaisePropertyChanged("FunctionId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Label {
            get {
                return this.LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.LabelField, value) != true)) {
                    this.LabelField = value;
                    this.RaisePropertyChanged("Label");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TransportType {
            get {
                return this.TransportTypeField;
            }
            set {
                if ((this.TransportTypeField.Equals(value) != true)) {
                    this.TransportTypeField = value;
                    this.RaisePropertyChanged("TransportType");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActivityFunctionMap", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Da" +
        "taContract.FunctionMapping")]
    public class ActivityFunctionMap : AbstractFunctionMap {
        
        private ActivityId ActivityIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ActivityId ActivityId {
            get {
                return this.ActivityIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ActivityIdField, value) != true)) {
                    this.ActivityIdField = value;
                    this.RaisePropertyChanged("ActivityId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceFunctionMap", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Da" +
        "taContract.FunctionMapping")]
    public class DeviceFunctionMap : AbstractFunctionMap {
        
        private DeviceId DeviceIdField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DeviceId DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceIdField, value) != true)) {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
    }
}
