namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractButtonMap", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RootButtonMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityButtonMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceButtonMap))]
    public class AbstractButtonMap : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonMapId ButtonMapIdField;
        
        private string ButtonMapIdentifierField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId ButtonMapSurfaceIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractRemoteButton> ButtonsField;
        
        private System.Nullable<System.DateTime> DateModifiedField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId RemoteIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Sequence> SequencesField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId SurfaceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonMapId ButtonMapId {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId ButtonMapSurfaceId {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractRemoteButton> Buttons {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.RemoteId RemoteId {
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
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.Sequence> Sequences {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SurfaceId SurfaceId {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractRemoteButton", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.GestureRemoteButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SoftRemoteButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.HardRemoteButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.SlideOutKeypadButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.KeyboardButton))]
    public class AbstractRemoteButton : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction ButtonActionField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction ButtonDoublePressActionField;
        
        private long ButtonIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction ButtonLongPressActionField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonState ButtonStateField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.FunctionGroupType FunctionGroupTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction ButtonAction {
            get {
                return this.ButtonActionField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonActionField, value) != true)) {
                    this.ButtonActionField = value;
                    this.RaisePropertyChanged("ButtonAction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction ButtonDoublePressAction {
            get {
                return this.ButtonDoublePressActionField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonDoublePressActionField, value) != true)) {
                    this.ButtonDoublePressActionField = value;
                    this.RaisePropertyChanged("ButtonDoublePressAction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ButtonId {
            get {
                return this.ButtonIdField;
            }
            set {
                if ((this.ButtonIdField.Equals(value) != true)) {
                    this.ButtonIdField = value;
                    this.RaisePropertyChanged("ButtonId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction ButtonLongPressAction {
            get {
                return this.ButtonLongPressActionField;
            }
            set {
                if ((object.ReferenceEquals(this.ButtonLongPressActionField, value) != true)) {
                    this.ButtonLongPressActionField = value;
                    this.RaisePropertyChanged("ButtonLongPressAction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonState ButtonState {
            get {
                return this.ButtonStateField;
            }
            set {
                if ((this.ButtonStateField.Equals(value) != true)) {
                    this.ButtonStateField = value;
                    this.RaisePropertyChanged("ButtonState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.FunctionGroupType FunctionGroupType {
            get {
                return this.FunctionGroupTypeField;
            }
            set {
                if ((this.FunctionGroupTypeField.Equals(value) != true)) {
                    this.FunctionGroupTypeField = value;
                    this.RaisePropertyChanged("FunctionGroupType");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractButtonAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonActivityAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonCommandAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonSequenceAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonProgramAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonChannelAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonHomeControlAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonDelayAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ButtonClientAction))]
    public class AbstractButtonAction : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int EventTypeField;
        
        private long IdField;
        
        private int OrderField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EventType {
            get {
                return this.EventTypeField;
            }
            set {
                if ((this.EventTypeField.Equals(value) != true)) {
                    this.EventTypeField = value;
                    this.RaisePropertyChanged("EventType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonActivityAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    public class ButtonActivityAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityId ActivityIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.ActivityId ActivityId {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonCommandAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    public class ButtonCommandAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction {
        
        private string CommandNameField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.FunctionId FunctionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.FunctionId FunctionId {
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonSequenceAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    public class ButtonSequenceAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction {
        
        private long SequenceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SequenceId {
            get {
                return this.SequenceIdField;
            }
            set {
                if ((this.SequenceIdField.Equals(value) != true)) {
                    this.SequenceIdField = value;
                    this.RaisePropertyChanged("SequenceId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonProgramAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    public class ButtonProgramAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction {
        
        private string ProgramIdField;
        
        private string RuleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgramId {
            get {
                return this.ProgramIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ProgramIdField, value) != true)) {
                    this.ProgramIdField = value;
                    this.RaisePropertyChanged("ProgramId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rule {
            get {
                return this.RuleField;
            }
            set {
                if ((object.ReferenceEquals(this.RuleField, value) != true)) {
                    this.RuleField = value;
                    this.RaisePropertyChanged("Rule");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonChannelAction", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    public class ButtonChannelAction : Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.AbstractButtonAction {
        
        private string ChannelNumberField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ChannelNumber {
            get {
                return this.ChannelNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ChannelNumberField, value) != true)) {
                    this.ChannelNumberField = value;
                    this.RaisePropertyChanged("ChannelNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.DeviceId DeviceId {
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
