namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractDevice", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Devi" +
        "ceManager.Contracts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.Device))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDevice))]
    public class AbstractDevice : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string DecodedEdidField;
        
        private int DefaultInterDeviceDelayField;
        
        private int DefaultInterKeyDelayField;
        
        private int DeviceOrderField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceType DeviceTypeField;
        
        private byte[] EncodedEdidField;
        
        private int HoldInterDeviceDelayField;
        
        private int HoldInterKeyDelayField;
        
        private int HoldMinRepeatsField;
        
        private int InterDeviceDelayField;
        
        private int InterKeyDelayField;
        
        private string ManufacturerField;
        
        private string ModelField;
        
        private string NameField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.PictureId PictureIdField;
        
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceType DeviceType {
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.PictureId PictureId {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Device", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Devi" +
        "ceManager.Contracts.Data")]
    public class Device : Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.AbstractDevice {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.ActivityId> ActivityIdsField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.ControlType AdditionalControlTypeField;
        
        private System.Nullable<int> CharacterizationField;
        
        private System.Nullable<System.DateTime> DeviceAddedDateField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.PrioritizedDeviceCapability> DeviceCapabilitiesWithPriorityField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceCategory DeviceClassificationField;
        
        private System.Uri DeviceProfileUriField;
        
        private System.Nullable<int> DeviceSearchTypeField;
        
        private string DeviceTypeDisplayNameField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId GlobalDeviceVersionIdField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.Icon IconField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId IdField;
        
        private bool IsInterKeyDelayOptimizedField;
        
        private bool IsScartCableSupportedField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.PublicGlobalDeviceId ParentDeviceField;
        
        private string ParentDeviceManufacturerField;
        
        private string ParentDeviceModelField;
        
        private System.Nullable<int> PrivateAddTypeField;
        
        private string RegionalCharsetField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceSetupState StateField;
        
        private string SuggestedDisplayField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.ActivityId> ActivityIds {
            get {
                return this.ActivityIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.ActivityIdsField, value) != true)) {
                    this.ActivityIdsField = value;
                    this.RaisePropertyChanged("ActivityIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.ControlType AdditionalControlType {
            get {
                return this.AdditionalControlTypeField;
            }
            set {
                if ((this.AdditionalControlTypeField.Equals(value) != true)) {
                    this.AdditionalControlTypeField = value;
                    this.RaisePropertyChanged("AdditionalControlType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Characterization {
            get {
                return this.CharacterizationField;
            }
            set {
                if ((this.CharacterizationField.Equals(value) != true)) {
                    this.CharacterizationField = value;
                    this.RaisePropertyChanged("Characterization");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DeviceAddedDate {
            get {
                return this.DeviceAddedDateField;
            }
            set {
                if ((this.DeviceAddedDateField.Equals(value) != true)) {
                    this.DeviceAddedDateField = value;
                    this.RaisePropertyChanged("DeviceAddedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.PrioritizedDeviceCapability> DeviceCapabilitiesWithPriority {
            get {
                return this.DeviceCapabilitiesWithPriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceCapabilitiesWithPriorityField, value) != true)) {
                    this.DeviceCapabilitiesWithPriorityField = value;
                    this.RaisePropertyChanged("DeviceCapabilitiesWithPriority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceCategory DeviceClassification {
            get {
                return this.DeviceClassificationField;
            }
            set {
                if ((this.DeviceClassificationField.Equals(value) != true)) {
                    this.DeviceClassificationField = value;
                    this.RaisePropertyChanged("DeviceClassification");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Uri DeviceProfileUri {
            get {
                return this.DeviceProfileUriField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceProfileUriField, value) != true)) {
                    this.DeviceProfileUriField = value;
                    this.RaisePropertyChanged("DeviceProfileUri");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> DeviceSearchType {
            get {
                return this.DeviceSearchTypeField;
            }
            set {
                if ((this.DeviceSearchTypeField.Equals(value) != true)) {
                    this.DeviceSearchTypeField = value;
                    this.RaisePropertyChanged("DeviceSearchType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceTypeDisplayName {
            get {
                return this.DeviceTypeDisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceTypeDisplayNameField, value) != true)) {
                    this.DeviceTypeDisplayNameField = value;
                    this.RaisePropertyChanged("DeviceTypeDisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalDeviceVersionId GlobalDeviceVersionId {
            get {
                return this.GlobalDeviceVersionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.GlobalDeviceVersionIdField, value) != true)) {
                    this.GlobalDeviceVersionIdField = value;
                    this.RaisePropertyChanged("GlobalDeviceVersionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.Icon Icon {
            get {
                return this.IconField;
            }
            set {
                if ((this.IconField.Equals(value) != true)) {
                    this.IconField = value;
                    this.RaisePropertyChanged("Icon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId Id {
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
        public bool IsInterKeyDelayOptimized {
            get {
                return this.IsInterKeyDelayOptimizedField;
            }
            set {
                if ((this.IsInterKeyDelayOptimizedField.Equals(value) != true)) {
                    this.IsInterKeyDelayOptimizedField = value;
                    this.RaisePropertyChanged("IsInterKeyDelayOptimized");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsScartCableSupported {
            get {
                return this.IsScartCableSupportedField;
            }
            set {
                if ((this.IsScartCableSupportedField.Equals(value) != true)) {
                    this.IsScartCableSupportedField = value;
                    this.RaisePropertyChanged("IsScartCableSupported");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.PublicGlobalDeviceId ParentDevice {
            get {
                return this.ParentDeviceField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentDeviceField, value) != true)) {
                    this.ParentDeviceField = value;
                    this.RaisePropertyChanged("ParentDevice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentDeviceManufacturer {
            get {
                return this.ParentDeviceManufacturerField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentDeviceManufacturerField, value) != true)) {
                    this.ParentDeviceManufacturerField = value;
                    this.RaisePropertyChanged("ParentDeviceManufacturer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentDeviceModel {
            get {
                return this.ParentDeviceModelField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentDeviceModelField, value) != true)) {
                    this.ParentDeviceModelField = value;
                    this.RaisePropertyChanged("ParentDeviceModel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PrivateAddType {
            get {
                return this.PrivateAddTypeField;
            }
            set {
                if ((this.PrivateAddTypeField.Equals(value) != true)) {
                    this.PrivateAddTypeField = value;
                    this.RaisePropertyChanged("PrivateAddType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RegionalCharset {
            get {
                return this.RegionalCharsetField;
            }
            set {
                if ((object.ReferenceEquals(this.RegionalCharsetField, value) != true)) {
                    this.RegionalCharsetField = value;
                    this.RaisePropertyChanged("RegionalCharset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceSetupState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuggestedDisplay {
            get {
                return this.SuggestedDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.SuggestedDisplayField, value) != true)) {
                    this.SuggestedDisplayField = value;
                    this.RaisePropertyChanged("SuggestedDisplay");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChannelTuningFeature", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Devi" +
        "ceManager.Contracts.Data")]
    public class ChannelTuningFeature : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId DeviceIdField;
        
        private int FixedDigitsField;
        
        private long IdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceId DeviceId {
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
        public int FixedDigits {
            get {
                return this.FixedDigitsField;
            }
            set {
                if ((this.FixedDigitsField.Equals(value) != true)) {
                    this.FixedDigitsField = value;
                    this.RaisePropertyChanged("FixedDigits");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalDeviceGlobalLanguage", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Devi" +
        "ceManager.Contracts.Data")]
    public class GlobalDeviceGlobalLanguage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalLanguages GlobalLanguageField;
        
        private bool IsDefaultField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalLanguages GlobalLanguage {
            get {
                return this.GlobalLanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.GlobalLanguageField, value) != true)) {
                    this.GlobalLanguageField = value;
                    this.RaisePropertyChanged("GlobalLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalLanguages", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Devi" +
        "ceManager.Contracts.Data")]
    public class GlobalLanguages : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalLanguageVersionId IdField;
        
        private string NameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.GlobalLanguageVersionId Id {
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
    [System.Runtime.Serialization.DataContractAttribute(Name="PrioritizedDeviceCapability", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Con" +
        "tracts.Data")]
    public class PrioritizedDeviceCapability : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceCapabilityType DeviceCapabilityField;
        
        private int PriorityField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.GlobalDeviceManager.DeviceCapabilityType DeviceCapability {
            get {
                return this.DeviceCapabilityField;
            }
            set {
                if ((this.DeviceCapabilityField.Equals(value) != true)) {
                    this.DeviceCapabilityField = value;
                    this.RaisePropertyChanged("DeviceCapability");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Priority {
            get {
                return this.PriorityField;
            }
            set {
                if ((this.PriorityField.Equals(value) != true)) {
                    this.PriorityField = value;
                    this.RaisePropertyChanged("Priority");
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
