namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PublicDeviceSearchMatch", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class PublicDeviceSearchMatch : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool IsMultiCodeField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType GlobalDeviceSearchTypeField;

        
        private string DisplayTextField;

        
        private string DescriptionField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType DeviceTypeField;

        
        private string DeviceModelField;

        
        private string ManufacturerField;

        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId IdField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicGlobalDeviceId Id {
            get {
                return this.IdField;
            }
            set {
                if (object.ReferenceEquals(this.IdField, value) != true) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Manufacturer {
            get {
                return this.ManufacturerField;
            }
            set {
                if (object.ReferenceEquals(this.ManufacturerField, value) != true) {
                    this.ManufacturerField = value;
                    this.RaisePropertyChanged("Manufacturer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceModel {
            get {
                return this.DeviceModelField;
            }
            set {
                if (object.ReferenceEquals(this.DeviceModelField, value) != true) {
                    this.DeviceModelField = value;
                    this.RaisePropertyChanged("DeviceModel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType DeviceType {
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
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if (object.ReferenceEquals(this.DescriptionField, value) != true) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayText {
            get {
                return this.DisplayTextField;
            }
            set {
                if (object.ReferenceEquals(this.DisplayTextField, value) != true) {
                    this.DisplayTextField = value;
                    this.RaisePropertyChanged("DisplayText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalDeviceSearchType GlobalDeviceSearchType {
            get {
                return this.GlobalDeviceSearchTypeField;
            }
            set {
                if ((this.GlobalDeviceSearchTypeField.Equals(value) != true)) {
                    this.GlobalDeviceSearchTypeField = value;
                    this.RaisePropertyChanged("GlobalDeviceSearchType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMultiCode {
            get {
                return this.IsMultiCodeField;
            }
            set {
                if (this.IsMultiCodeField.Equals(value) != true) {
                    this.IsMultiCodeField = value;
                    this.RaisePropertyChanged("IsMultiCode");
                }
            }
        }
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId GlobalLanguageVersionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId GlobalLanguageVersionId {
            get {
                return this.GlobalLanguageVersionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.GlobalLanguageVersionIdField, value) != true)) {
                    this.GlobalLanguageVersionIdField = value;
                    this.RaisePropertyChanged("GlobalLanguageVersionId");
                }
            }
        }
        
        private string TypedDeviceModelField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypedDeviceModel {
            get {
                return this.TypedDeviceModelField;
            }
            set {
                if ((object.ReferenceEquals(this.TypedDeviceModelField, value) != true)) {
                    this.TypedDeviceModelField = value;
                    this.RaisePropertyChanged("TypedDeviceModel");
                }
            }
        }
        
        private string TypedManufacturerField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypedManufacturer {
            get {
                return this.TypedManufacturerField;
            }
            set {
                if ((object.ReferenceEquals(this.TypedManufacturerField, value) != true)) {
                    this.TypedManufacturerField = value;
                    this.RaisePropertyChanged("TypedManufacturer");
                }
            }
        }
        
        private string SelectedTextField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SelectedText {
            get {
                return this.SelectedTextField;
            }
            set {
                if ((object.ReferenceEquals(this.SelectedTextField, value) != true)) {
                    this.SelectedTextField = value;
                    this.RaisePropertyChanged("SelectedText");
                }
            }
        }
        
        private System.Nullable<long> ParentDeviceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ParentDeviceId {
            get {
                return this.ParentDeviceIdField;
            }
            set {
                if ((this.ParentDeviceIdField.Equals(value) != true)) {
                    this.ParentDeviceIdField = value;
                    this.RaisePropertyChanged("ParentDeviceId");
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
