namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Operation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data.Operation")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.CreateOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddDeviceOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddNewDeviceOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddDeviceBySearchResultOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GroupCommandOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddCommandOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateUserDeviceOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateScartCableOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateDeviceNameOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateLanguageOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeleteOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeleteUserDeviceOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeleteCommandOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.OperationBag))]
    public class Operation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AccountId ParentAccountField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AccountId ParentAccount {
            get {
                return this.ParentAccountField;
            }
            set {
                if ((object.ReferenceEquals(this.ParentAccountField, value) != true)) {
                    this.ParentAccountField = value;
                    this.RaisePropertyChanged("ParentAccount");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public class AccountId : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddDeviceOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddNewDeviceOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddDeviceBySearchResultOperation))]
    public class AddDeviceOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.CreateOperation {
        
        private int ControlPortField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory DeviceClassificationField;
        
        private string DeviceNameField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.HouseholdId HouseholdAccountField;
        
        private bool IsScartCableSupportedField;
        
        private System.Nullable<int> SetupStateField;
        
        private System.Nullable<int> StateField;
        
        private int TransportField;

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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCategory DeviceClassification {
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
        public string DeviceName {
            get {
                return this.DeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceNameField, value) != true)) {
                    this.DeviceNameField = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.HouseholdId HouseholdAccount {
            get {
                return this.HouseholdAccountField;
            }
            set {
                if ((object.ReferenceEquals(this.HouseholdAccountField, value) != true)) {
                    this.HouseholdAccountField = value;
                    this.RaisePropertyChanged("HouseholdAccount");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddNewDeviceOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class AddNewDeviceOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddDeviceOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCharacterizationType CharacterizationTypeField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceType DeviceTypeField;
        
        private string ManufacturerField;
        
        private string ModelNameField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PrivateAddType PrivateAddTypeUsedField;
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractPropertyValue> PropertiesField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceCharacterizationType CharacterizationType {
            get {
                return this.CharacterizationTypeField;
            }
            set {
                if ((this.CharacterizationTypeField.Equals(value) != true)) {
                    this.CharacterizationTypeField = value;
                    this.RaisePropertyChanged("CharacterizationType");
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
        public string ModelName {
            get {
                return this.ModelNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ModelNameField, value) != true)) {
                    this.ModelNameField = value;
                    this.RaisePropertyChanged("ModelName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PrivateAddType PrivateAddTypeUsed {
            get {
                return this.PrivateAddTypeUsedField;
            }
            set {
                if ((this.PrivateAddTypeUsedField.Equals(value) != true)) {
                    this.PrivateAddTypeUsedField = value;
                    this.RaisePropertyChanged("PrivateAddTypeUsed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractPropertyValue> Properties {
            get {
                return this.PropertiesField;
            }
            set {
                if ((object.ReferenceEquals(this.PropertiesField, value) != true)) {
                    this.PropertiesField = value;
                    this.RaisePropertyChanged("Properties");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddDeviceBySearchResultOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class AddDeviceBySearchResultOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddDeviceOperation {
        
        private string AutoDetectedDeviceClassField;
        
        private string AutoDetectedDeviceIdField;
        
        private string AutoDetectedDeviceManufacturerField;
        
        private string AutoDetectedDeviceModelField;
        
        private string AutoDetectedDeviceNameField;
        
        private string AutoDetectedDeviceUSNField;
        
        private string BTAddressField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicDeviceSearchMatch MatchField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PrivateAddType PrivateAddTypeUsedField;
        
        private System.Nullable<long> m_ParentDeviceId;
        
        private string GroupNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceClass {
            get {
                return this.AutoDetectedDeviceClassField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceClassField, value) != true)) {
                    this.AutoDetectedDeviceClassField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceId {
            get {
                return this.AutoDetectedDeviceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceIdField, value) != true)) {
                    this.AutoDetectedDeviceIdField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceManufacturer {
            get {
                return this.AutoDetectedDeviceManufacturerField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceManufacturerField, value) != true)) {
                    this.AutoDetectedDeviceManufacturerField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceManufacturer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceModel {
            get {
                return this.AutoDetectedDeviceModelField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceModelField, value) != true)) {
                    this.AutoDetectedDeviceModelField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceModel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceName {
            get {
                return this.AutoDetectedDeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceNameField, value) != true)) {
                    this.AutoDetectedDeviceNameField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AutoDetectedDeviceUSN {
            get {
                return this.AutoDetectedDeviceUSNField;
            }
            set {
                if ((object.ReferenceEquals(this.AutoDetectedDeviceUSNField, value) != true)) {
                    this.AutoDetectedDeviceUSNField = value;
                    this.RaisePropertyChanged("AutoDetectedDeviceUSN");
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
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PublicDeviceSearchMatch Match {
            get {
                return this.MatchField;
            }
            set {
                if ((object.ReferenceEquals(this.MatchField, value) != true)) {
                    this.MatchField = value;
                    this.RaisePropertyChanged("Match");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.PrivateAddType PrivateAddTypeUsed {
            get {
                return this.PrivateAddTypeUsedField;
            }
            set {
                if ((this.PrivateAddTypeUsedField.Equals(value) != true)) {
                    this.PrivateAddTypeUsedField = value;
                    this.RaisePropertyChanged("PrivateAddTypeUsed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ParentDeviceId {
            get {
                return this.m_ParentDeviceId;
            }
            set {
                this.m_ParentDeviceId = value;
                RaisePropertyChanged("ParentDeviceId");
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupCommandOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class GroupCommandOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.CreateOperation {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddCommandOperation> AddLanguageField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AddCommandOperation> AddLanguage {
            get {
                return this.AddLanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.AddLanguageField, value) != true)) {
                    this.AddLanguageField = value;
                    this.RaisePropertyChanged("AddLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceId {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddCommandOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class AddCommandOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.CreateOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceIdField;
        
        private string KeyCodeField;
        
        private string NameField;
        
        private string RawInfraredField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceId {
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
        public string KeyCode {
            get {
                return this.KeyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyCodeField, value) != true)) {
                    this.KeyCodeField = value;
                    this.RaisePropertyChanged("KeyCode");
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
        public string RawInfrared {
            get {
                return this.RawInfraredField;
            }
            set {
                if ((object.ReferenceEquals(this.RawInfraredField, value) != true)) {
                    this.RawInfraredField = value;
                    this.RaisePropertyChanged("RawInfrared");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data.Operation")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateUserDeviceOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateScartCableOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateDeviceNameOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateLanguageOperation))]
    public class UpdateOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId ObjectField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId Object {
            get {
                return this.ObjectField;
            }
            set {
                if ((object.ReferenceEquals(this.ObjectField, value) != true)) {
                    this.ObjectField = value;
                    this.RaisePropertyChanged("Object");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateUserDeviceOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class UpdateUserDeviceOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device DeviceField;
        
        private string RegionalCharsetField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Device Device {
            get {
                return this.DeviceField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceField, value) != true)) {
                    this.DeviceField = value;
                    this.RaisePropertyChanged("Device");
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateScartCableOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class UpdateScartCableOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceIdField;
        
        private bool IsScartCableSupportedField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceId {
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateDeviceNameOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class UpdateDeviceNameOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceIdField;
        
        private string DeviceNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceId {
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
        public string DeviceName {
            get {
                return this.DeviceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceNameField, value) != true)) {
                    this.DeviceNameField = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateLanguageOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class UpdateLanguageOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.UpdateOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceIdField;
        
        private System.Nullable<int> DeviceSetupStateField;
        
        private System.Nullable<int> DeviceStateField;
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.GlobalLanguageVersionId GlobalLanguageVersionIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<string> RequiredCommandsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceId {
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
        public System.Nullable<int> DeviceSetupState {
            get {
                return this.DeviceSetupStateField;
            }
            set {
                if ((this.DeviceSetupStateField.Equals(value) != true)) {
                    this.DeviceSetupStateField = value;
                    this.RaisePropertyChanged("DeviceSetupState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> DeviceState {
            get {
                return this.DeviceStateField;
            }
            set {
                if ((this.DeviceStateField.Equals(value) != true)) {
                    this.DeviceStateField = value;
                    this.RaisePropertyChanged("DeviceState");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<string> RequiredCommands {
            get {
                return this.RequiredCommandsField;
            }
            set {
                if ((object.ReferenceEquals(this.RequiredCommandsField, value) != true)) {
                    this.RequiredCommandsField = value;
                    this.RaisePropertyChanged("RequiredCommands");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data.Operation")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeleteUserDeviceOperation))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeleteCommandOperation))]
    public class DeleteOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId ObjectIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId ObjectId {
            get {
                return this.ObjectIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ObjectIdField, value) != true)) {
                    this.ObjectIdField = value;
                    this.RaisePropertyChanged("ObjectId");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteUserDeviceOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class DeleteUserDeviceOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeleteOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceId {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteCommandOperation", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.DeviceManager.Contracts.Data.Operation")]
    public class DeleteCommandOperation : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeleteOperation {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<long> LanguageElementIdsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.DeviceId DeviceId {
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
        public System.Collections.ObjectModel.ObservableCollection<long> LanguageElementIds {
            get {
                return this.LanguageElementIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.LanguageElementIdsField, value) != true)) {
                    this.LanguageElementIdsField = value;
                    this.RaisePropertyChanged("LanguageElementIds");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationBag", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data.Operation")]
    public class OperationBag : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation {
        
        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation> ItemsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.Operation> Items {
            get {
                return this.ItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemsField, value) != true)) {
                    this.ItemsField = value;
                    this.RaisePropertyChanged("Items");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProtocolId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public class ProtocolId : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompilationId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public class CompilationId : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId {
        
        private string CompileQueueKeyField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompileQueueKey {
            get {
                return this.CompileQueueKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompileQueueKeyField, value) != true)) {
                    this.CompileQueueKeyField = value;
                    this.RaisePropertyChanged("CompileQueueKey");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceFeatureId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public class DeviceFeatureId : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HouseholdId", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public class HouseholdId : Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager.AbstractId {
    }
}
