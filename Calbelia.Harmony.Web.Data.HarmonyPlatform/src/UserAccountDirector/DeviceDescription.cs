namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceDescription", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class DeviceDescription : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool PowerCustomizationDroppedField;

        
        private bool InputCustomizationDroppedField;

        
        private bool ChannelCustomizationDroppedField;

        
        private string ManufacturerNameField;

        
        private string ModelNameField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModelName {
            get {
                return this.ModelNameField;
            }
            set {
                if (object.ReferenceEquals(this.ModelNameField, value) != true) {
                    this.ModelNameField = value;
                    this.RaisePropertyChanged("ModelName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ManufacturerName {
            get {
                return this.ManufacturerNameField;
            }
            set {
                if (object.ReferenceEquals(this.ManufacturerNameField, value) != true) {
                    this.ManufacturerNameField = value;
                    this.RaisePropertyChanged("ManufacturerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChannelCustomizationDropped {
            get {
                return this.ChannelCustomizationDroppedField;
            }
            set {
                if (this.ChannelCustomizationDroppedField.Equals(value) != true) {
                    this.ChannelCustomizationDroppedField = value;
                    this.RaisePropertyChanged("ChannelCustomizationDropped");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InputCustomizationDropped {
            get {
                return this.InputCustomizationDroppedField;
            }
            set {
                if (this.InputCustomizationDroppedField.Equals(value) != true) {
                    this.InputCustomizationDroppedField = value;
                    this.RaisePropertyChanged("InputCustomizationDropped");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PowerCustomizationDropped {
            get {
                return this.PowerCustomizationDroppedField;
            }
            set {
                if (this.PowerCustomizationDroppedField.Equals(value) != true) {
                    this.PowerCustomizationDroppedField = value;
                    this.RaisePropertyChanged("PowerCustomizationDropped");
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
