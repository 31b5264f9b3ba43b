namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractRemoteButton", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContract.Us" +
        "erButtonMapping")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.GestureRemoteButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SoftRemoteButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.HardRemoteButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.SlideOutKeypadButton))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.KeyboardButton))]
    public partial class AbstractRemoteButton : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction ButtonActionField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction ButtonDoublePressActionField;
        
        private long ButtonIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction ButtonLongPressActionField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonState ButtonStateField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.FunctionGroupType FunctionGroupTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction ButtonAction {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction ButtonDoublePressAction {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction ButtonLongPressAction {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.ButtonState ButtonState {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager.FunctionGroupType FunctionGroupType {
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
}
