namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Device", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Dev" +
        "iceManager.Contracts.Data")]
    public partial class Device : Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AbstractDevice {
        private System.Collections.ObjectModel.ObservableCollection<ActivityId> ActivityIdsField;
        private ControlType AdditionalControlTypeField;
        private AutoDetectedDevice AutoDetectedDeviceField;
        private string BTAddressField;
        private System.Nullable<int> CharacterizationField;
        private System.Nullable<long> ContentProfileKeyField;
        private int ControlPortField;
        private System.Nullable<short> CopiedDeviceSourceField;
        private System.Nullable<System.DateTime> DeviceAddedDateField;
        private System.Collections.ObjectModel.ObservableCollection<PrioritizedDeviceCapability> DeviceCapabilitiesWithPriorityField;
        private DeviceCategory DeviceClassificationField;
        private System.Uri DeviceProfileUriField;
        private System.Nullable<int> DeviceSearchTypeField;
        private string DeviceTypeDisplayNameField;
        private int DongleIndexField;
        private long DongleRFIDField;
        private GlobalDeviceVersionId GlobalDeviceVersionIdField;
        private GlobalLanguageVersionId GlobalLanguageVersionIdField;
        private Icon IconField;
        private DeviceId IdField;
        private bool IsInterKeyDelayOptimizedField;
        private bool IsKeyboardAssociatedField;
        private bool IsMultiCodeField;
        private bool IsScartCableSupportedField;
        private PublicGlobalDeviceId ParentDeviceField;
        private System.Nullable<long> ParentDeviceIdField;
        private string ParentDeviceManufacturerField;
        private string ParentDeviceModelField;
        private System.Nullable<int> PrivateAddTypeField;
        private string RegionalCharsetField;
        private System.Nullable<int> SetupStateField;
        private System.Nullable<int> StateField;
        private string SuggestedDisplayField;
        private int TransportField;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ActivityId> ActivityIds {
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
        public ControlType AdditionalControlType {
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
        public AutoDetectedDevice AutoDetectedDevice {
            get {
                return this.AutoDetectedDeviceField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceField, value) != true)) {
                    this.AutoDetectedDeviceField = value;
                    this.RaisePropertyChanged("AutoDetectedDevice");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BTAddress {
            get {
                return this.BTAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.BTAddressField, value) != true)) {
                    this.BTAddressField = value;
                    this.RaisePropertyChanged("BTAddress");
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
        public System.Nullable<long> ContentProfileKey {
            get {
                return this.ContentProfileKeyField;
            }
            set {
                if ((this.ContentProfileKeyField.Equals(value) != true)) {
                    this.ContentProfileKeyField = value;
                    this.RaisePropertyChanged("ContentProfileKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ControlPort {
            get {
                return this.ControlPortField;
            }
            set {
                if ((this.ControlPortField.Equals(value) != true)) {
                    this.ControlPortField = value;
                    this.RaisePropertyChanged("ControlPort");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> CopiedDeviceSource {
            get {
                return this.CopiedDeviceSourceField;
            }
            set {
                if ((this.CopiedDeviceSourceField.Equals(value) != true)) {
                    this.CopiedDeviceSourceField = value;
                    this.RaisePropertyChanged("CopiedDeviceSource");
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
        public System.Collections.ObjectModel.ObservableCollection<PrioritizedDeviceCapability> DeviceCapabilitiesWithPriority {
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
        public DeviceCategory DeviceClassification {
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
        public int DongleIndex {
            get {
                return this.DongleIndexField;
            }
            set {
                if ((this.DongleIndexField.Equals(value) != true)) {
                    this.DongleIndexField = value;
                    this.RaisePropertyChanged("DongleIndex");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DongleRFID {
            get {
                return this.DongleRFIDField;
            }
            set {
                if ((this.DongleRFIDField.Equals(value) != true)) {
                    this.DongleRFIDField = value;
                    this.RaisePropertyChanged("DongleRFID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public GlobalDeviceVersionId GlobalDeviceVersionId {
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
        public GlobalLanguageVersionId GlobalLanguageVersionId {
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Icon Icon {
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
        public DeviceId Id {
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
        public bool IsKeyboardAssociated {
            get {
                return this.IsKeyboardAssociatedField;
            }
            set {
                if ((this.IsKeyboardAssociatedField.Equals(value) != true)) {
                    this.IsKeyboardAssociatedField = value;
                    this.RaisePropertyChanged("IsKeyboardAssociated");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMultiCode {
            get {
                return this.IsMultiCodeField;
            }
            set {
                if ((this.IsMultiCodeField.Equals(value) != true)) {
                    this.IsMultiCodeField = value;
                    this.RaisePropertyChanged("IsMultiCode");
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
        public PublicGlobalDeviceId ParentDevice {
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

        // the account device whose zone this device is (a receiver's second zone names its main zone)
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
        public System.Nullable<int> SetupState {
            get {
                return this.SetupStateField;
            }
            set {
                if ((this.SetupStateField.Equals(value) != true)) {
                    this.SetupStateField = value;
                    this.RaisePropertyChanged("SetupState");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> State {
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Transport {
            get {
                return this.TransportField;
            }
            set {
                if ((this.TransportField.Equals(value) != true)) {
                    this.TransportField = value;
                    this.RaisePropertyChanged("Transport");
                }
            }
        }
    }
}
