namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractDevice", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manage" +
        "r.DeviceManager.Contracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GlobalDevice))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Device))]
    public class AbstractDevice : object, System.ComponentModel.INotifyPropertyChanged {
        private string DecodedEdidField;
        
        private int DefaultInterDeviceDelayField;
        
        private int DefaultInterKeyDelayField;
        
        private int DefaultPressMinRepeatsField;
        
        private int DeviceOrderField;
        
        private DeviceType DeviceTypeField;
        
        private byte[] EncodedEdidField;
        
        private int HoldInterDeviceDelayField;
        
        private int HoldInterKeyDelayField;
        
        private int HoldMinRepeatsField;
        
        private int InterDeviceDelayField;
        
        private int InterKeyDelayField;
        
        private string ManufacturerField;
        
        private string ModelField;
        
        private string NameField;
        
        private PictureId PictureIdField;
        
        private int PressMinRepeatsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DecodedEdid {
            get {
                return this.DecodedEdidField;
            }
            set {
                if ((object.ReferenceEquals(this.DecodedEdidField, value) != true)) {
                    this.DecodedEdidField = value;
                    this.RaisePropertyChanged("DecodedEdid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultInterDeviceDelay {
            get {
                return this.DefaultInterDeviceDelayField;
            }
            set {
                if ((this.DefaultInterDeviceDelayField.Equals(value) != true)) {
                    this.DefaultInterDeviceDelayField = value;
                    this.RaisePropertyChanged("DefaultInterDeviceDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultInterKeyDelay {
            get {
                return this.DefaultInterKeyDelayField;
            }
            set {
                if ((this.DefaultInterKeyDelayField.Equals(value) != true)) {
                    this.DefaultInterKeyDelayField = value;
                    this.RaisePropertyChanged("DefaultInterKeyDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultPressMinRepeats {
            get {
                return this.DefaultPressMinRepeatsField;
            }
            set {
                if ((this.DefaultPressMinRepeatsField.Equals(value) != true)) {
                    this.DefaultPressMinRepeatsField = value;
                    this.RaisePropertyChanged("DefaultPressMinRepeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DeviceOrder {
            get {
                return this.DeviceOrderField;
            }
            set {
                if ((this.DeviceOrderField.Equals(value) != true)) {
                    this.DeviceOrderField = value;
                    this.RaisePropertyChanged("DeviceOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DeviceType DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                if ((this.DeviceTypeField.Equals(value) != true)) {
                    this.DeviceTypeField = value;
                    this.RaisePropertyChanged("DeviceType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] EncodedEdid {
            get {
                return this.EncodedEdidField;
            }
            set {
                if ((object.ReferenceEquals(this.EncodedEdidField, value) != true)) {
                    this.EncodedEdidField = value;
                    this.RaisePropertyChanged("EncodedEdid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HoldInterDeviceDelay {
            get {
                return this.HoldInterDeviceDelayField;
            }
            set {
                if ((this.HoldInterDeviceDelayField.Equals(value) != true)) {
                    this.HoldInterDeviceDelayField = value;
                    this.RaisePropertyChanged("HoldInterDeviceDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HoldInterKeyDelay {
            get {
                return this.HoldInterKeyDelayField;
            }
            set {
                if ((this.HoldInterKeyDelayField.Equals(value) != true)) {
                    this.HoldInterKeyDelayField = value;
                    this.RaisePropertyChanged("HoldInterKeyDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HoldMinRepeats {
            get {
                return this.HoldMinRepeatsField;
            }
            set {
                if ((this.HoldMinRepeatsField.Equals(value) != true)) {
                    this.HoldMinRepeatsField = value;
                    this.RaisePropertyChanged("HoldMinRepeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InterDeviceDelay {
            get {
                return this.InterDeviceDelayField;
            }
            set {
                if ((this.InterDeviceDelayField.Equals(value) != true)) {
                    this.InterDeviceDelayField = value;
                    this.RaisePropertyChanged("InterDeviceDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InterKeyDelay {
            get {
                return this.InterKeyDelayField;
            }
            set {
                if ((this.InterKeyDelayField.Equals(value) != true)) {
                    this.InterKeyDelayField = value;
                    this.RaisePropertyChanged("InterKeyDelay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Manufacturer {
            get {
                return this.ManufacturerField;
            }
            set {
                if ((object.ReferenceEquals(this.ManufacturerField, value) != true)) {
                    this.ManufacturerField = value;
                    this.RaisePropertyChanged("Manufacturer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Model {
            get {
                return this.ModelField;
            }
            set {
                if ((object.ReferenceEquals(this.ModelField, value) != true)) {
                    this.ModelField = value;
                    this.RaisePropertyChanged("Model");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PictureId PictureId {
            get {
                return this.PictureIdField;
            }
            set {
                if ((object.ReferenceEquals(this.PictureIdField, value) != true)) {
                    this.PictureIdField = value;
                    this.RaisePropertyChanged("PictureId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PressMinRepeats {
            get {
                return this.PressMinRepeatsField;
            }
            set {
                if ((this.PressMinRepeatsField.Equals(value) != true)) {
                    this.PressMinRepeatsField = value;
                    this.RaisePropertyChanged("PressMinRepeats");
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
