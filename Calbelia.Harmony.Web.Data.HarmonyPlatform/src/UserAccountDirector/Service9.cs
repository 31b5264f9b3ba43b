namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductInfo", Namespace="")]
    public class ProductInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Product RemoteProductInfoField;
        
        private System.Collections.ObjectModel.ObservableCollection<Product> SurfacesProductInfoField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Product RemoteProductInfo {
            get {
                return this.RemoteProductInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.RemoteProductInfoField, value) != true)) {
                    this.RemoteProductInfoField = value;
                    this.RaisePropertyChanged("RemoteProductInfo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Product> SurfacesProductInfo {
            get {
                return this.SurfacesProductInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.SurfacesProductInfoField, value) != true)) {
                    this.SurfacesProductInfoField = value;
                    this.RaisePropertyChanged("SurfacesProductInfo");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerSupportPolicy", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services" +
        ".Product.DataContract")]
    public class CustomerSupportPolicy : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int ChatSupportRemainingDaysField;
        
        private bool ChatSupportStatusField;
        
        private int EmailSupportRemainingDaysField;
        
        private bool EmailSupportStatusField;
        
        private int HardwareSupportRemainingDaysField;
        
        private bool HardwareSupportStatusField;
        
        private bool IsAmrField;
        
        private int PhoneSupportRemainingDaysField;
        
        private bool PhoneSupportStatusField;
        
        private int SkinIdField;
        
        private string DiscountField;
        
        private string EOLDateField;
        
        private string PromoCodeField;
        
        private string WarrantyFormLinkField;
        
        private VendorSerial VendorSerialField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ChatSupportRemainingDays {
            get {
                return this.ChatSupportRemainingDaysField;
            }
            set {
                if ((this.ChatSupportRemainingDaysField.Equals(value) != true)) {
                    this.ChatSupportRemainingDaysField = value;
                    this.RaisePropertyChanged("ChatSupportRemainingDays");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChatSupportStatus {
            get {
                return this.ChatSupportStatusField;
            }
            set {
                if ((this.ChatSupportStatusField.Equals(value) != true)) {
                    this.ChatSupportStatusField = value;
                    this.RaisePropertyChanged("ChatSupportStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int EmailSupportRemainingDays {
            get {
                return this.EmailSupportRemainingDaysField;
            }
            set {
                if ((this.EmailSupportRemainingDaysField.Equals(value) != true)) {
                    this.EmailSupportRemainingDaysField = value;
                    this.RaisePropertyChanged("EmailSupportRemainingDays");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EmailSupportStatus {
            get {
                return this.EmailSupportStatusField;
            }
            set {
                if ((this.EmailSupportStatusField.Equals(value) != true)) {
                    this.EmailSupportStatusField = value;
                    this.RaisePropertyChanged("EmailSupportStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HardwareSupportRemainingDays {
            get {
                return this.HardwareSupportRemainingDaysField;
            }
            set {
                if ((this.HardwareSupportRemainingDaysField.Equals(value) != true)) {
                    this.HardwareSupportRemainingDaysField = value;
                    this.RaisePropertyChanged("HardwareSupportRemainingDays");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HardwareSupportStatus {
            get {
                return this.HardwareSupportStatusField;
            }
            set {
                if ((this.HardwareSupportStatusField.Equals(value) != true)) {
                    this.HardwareSupportStatusField = value;
                    this.RaisePropertyChanged("HardwareSupportStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAmr {
            get {
                return this.IsAmrField;
            }
            set {
                if ((this.IsAmrField.Equals(value) != true)) {
                    this.IsAmrField = value;
                    this.RaisePropertyChanged("IsAmr");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PhoneSupportRemainingDays {
            get {
                return this.PhoneSupportRemainingDaysField;
            }
            set {
                if ((this.PhoneSupportRemainingDaysField.Equals(value) != true)) {
                    this.PhoneSupportRemainingDaysField = value;
                    this.RaisePropertyChanged("PhoneSupportRemainingDays");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool PhoneSupportStatus {
            get {
                return this.PhoneSupportStatusField;
            }
            set {
                if ((this.PhoneSupportStatusField.Equals(value) != true)) {
                    this.PhoneSupportStatusField = value;
                    this.RaisePropertyChanged("PhoneSupportStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SkinId {
            get {
                return this.SkinIdField;
            }
            set {
                if ((this.SkinIdField.Equals(value) != true)) {
                    this.SkinIdField = value;
                    this.RaisePropertyChanged("SkinId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public VendorSerial VendorSerial {
            get {
                return this.VendorSerialField;
            }
            set {
                if ((object.ReferenceEquals(this.VendorSerialField, value) != true)) {
                    this.VendorSerialField = value;
                    this.RaisePropertyChanged("VendorSerial");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Discount {
            get {
                return this.DiscountField;
            }
            set {
                if ((object.ReferenceEquals(this.DiscountField, value) != true)) {
                    this.DiscountField = value;
                    this.RaisePropertyChanged("Discount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EOLDate {
            get {
                return this.EOLDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EOLDateField, value) != true)) {
                    this.EOLDateField = value;
                    this.RaisePropertyChanged("EOLDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PromoCode {
            get {
                return this.PromoCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PromoCodeField, value) != true)) {
                    this.PromoCodeField = value;
                    this.RaisePropertyChanged("PromoCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string WarrantyFormLink {
            get {
                return this.WarrantyFormLinkField;
            }
            set {
                if ((object.ReferenceEquals(this.WarrantyFormLinkField, value) != true)) {
                    this.WarrantyFormLinkField = value;
                    this.RaisePropertyChanged("WarrantyFormLink");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Product", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services" +
        ".Product.DataContract")]
    public class Product : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CompilerArchitecture CompilerArchitectureField;
        
        private int DefaultModeField;
        
        private string DisplayNameField;
        
        private System.Collections.ObjectModel.ObservableCollection<Display> DisplaysField;
        
        private bool IsAlwaysConnectedField;
        
        private bool IsEnabledField;
        
        private bool IsHostedField;
        
        private bool IsStaticLocationField;
        
        private System.Collections.ObjectModel.ObservableCollection<Keyboard> KeyboardsField;
        
        private Manufacturer ManufacturerField;
        
        private System.Nullable<int> MaxActivitiesField;
        
        private int MaxDevicesPerAccountField;
        
        private System.Nullable<int> MaxDevicesPerTimePeriodField;
        
        private int MaxFavoriteChannelsField;
        
        private System.Nullable<int> MinutesPerTimePeriodField;
        
        private string NameField;
        
        private int NumOfAddDeviceField;
        
        private System.Collections.Generic.Dictionary<int, string> PairingsField;
        
        private string ProSKUDisplayNameField;
        
        private string ProductFamilyField;
        
        private int ProductIdField;
        
        private string ProductIdentifierField;
        
        private System.Collections.ObjectModel.ObservableCollection<ProductSetting> ProductSettingsField;
        
        private Region RegionField;
        
        private int SkinIdField;
        
        private System.Collections.ObjectModel.ObservableCollection<ProductCapability> SupportedCapabilitiesField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CompilerArchitecture CompilerArchitecture {
            get {
                return this.CompilerArchitectureField;
            }
            set {
                if ((object.ReferenceEquals(this.CompilerArchitectureField, value) != true)) {
                    this.CompilerArchitectureField = value;
                    this.RaisePropertyChanged("CompilerArchitecture");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultMode {
            get {
                return this.DefaultModeField;
            }
            set {
                if ((this.DefaultModeField.Equals(value) != true)) {
                    this.DefaultModeField = value;
                    this.RaisePropertyChanged("DefaultMode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Display> Displays {
            get {
                return this.DisplaysField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplaysField, value) != true)) {
                    this.DisplaysField = value;
                    this.RaisePropertyChanged("Displays");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAlwaysConnected {
            get {
                return this.IsAlwaysConnectedField;
            }
            set {
                if ((this.IsAlwaysConnectedField.Equals(value) != true)) {
                    this.IsAlwaysConnectedField = value;
                    this.RaisePropertyChanged("IsAlwaysConnected");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                if ((this.IsEnabledField.Equals(value) != true)) {
                    this.IsEnabledField = value;
                    this.RaisePropertyChanged("IsEnabled");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsHosted {
            get {
                return this.IsHostedField;
            }
            set {
                if ((this.IsHostedField.Equals(value) != true)) {
                    this.IsHostedField = value;
                    this.RaisePropertyChanged("IsHosted");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsStaticLocation {
            get {
                return this.IsStaticLocationField;
            }
            set {
                if ((this.IsStaticLocationField.Equals(value) != true)) {
                    this.IsStaticLocationField = value;
                    this.RaisePropertyChanged("IsStaticLocation");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Keyboard> Keyboards {
            get {
                return this.KeyboardsField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyboardsField, value) != true)) {
                    this.KeyboardsField = value;
                    this.RaisePropertyChanged("Keyboards");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Manufacturer Manufacturer {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MaxActivities {
            get {
                return this.MaxActivitiesField;
            }
            set {
                if ((this.MaxActivitiesField.Equals(value) != true)) {
                    this.MaxActivitiesField = value;
                    this.RaisePropertyChanged("MaxActivities");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxDevicesPerAccount {
            get {
                return this.MaxDevicesPerAccountField;
            }
            set {
                if ((this.MaxDevicesPerAccountField.Equals(value) != true)) {
                    this.MaxDevicesPerAccountField = value;
                    this.RaisePropertyChanged("MaxDevicesPerAccount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MaxDevicesPerTimePeriod {
            get {
                return this.MaxDevicesPerTimePeriodField;
            }
            set {
                if ((this.MaxDevicesPerTimePeriodField.Equals(value) != true)) {
                    this.MaxDevicesPerTimePeriodField = value;
                    this.RaisePropertyChanged("MaxDevicesPerTimePeriod");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxFavoriteChannels {
            get {
                return this.MaxFavoriteChannelsField;
            }
            set {
                if ((this.MaxFavoriteChannelsField.Equals(value) != true)) {
                    this.MaxFavoriteChannelsField = value;
                    this.RaisePropertyChanged("MaxFavoriteChannels");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MinutesPerTimePeriod {
            get {
                return this.MinutesPerTimePeriodField;
            }
            set {
                if ((this.MinutesPerTimePeriodField.Equals(value) != true)) {
                    this.MinutesPerTimePeriodField = value;
                    this.RaisePropertyChanged("MinutesPerTimePeriod");
                }
            }
        }
        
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumOfAddDevice {
            get {
                return this.NumOfAddDeviceField;
            }
            set {
                if ((this.NumOfAddDeviceField.Equals(value) != true)) {
                    this.NumOfAddDeviceField = value;
                    this.RaisePropertyChanged("NumOfAddDevice");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<int, string> Pairings {
            get {
                return this.PairingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PairingsField, value) != true)) {
                    this.PairingsField = value;
                    this.RaisePropertyChanged("Pairings");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProSKUDisplayName {
            get {
                return this.ProSKUDisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProSKUDisplayNameField, value) != true)) {
                    this.ProSKUDisplayNameField = value;
                    this.RaisePropertyChanged("ProSKUDisplayName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductFamily {
            get {
                return this.ProductFamilyField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductFamilyField, value) != true)) {
                    this.ProductFamilyField = value;
                    this.RaisePropertyChanged("ProductFamily");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductId {
            get {
                return this.ProductIdField;
            }
            set {
                if ((this.ProductIdField.Equals(value) != true)) {
                    this.ProductIdField = value;
                    this.RaisePropertyChanged("ProductId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductIdentifier {
            get {
                return this.ProductIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductIdentifierField, value) != true)) {
                    this.ProductIdentifierField = value;
                    this.RaisePropertyChanged("ProductIdentifier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ProductSetting> ProductSettings {
            get {
                return this.ProductSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductSettingsField, value) != true)) {
                    this.ProductSettingsField = value;
                    this.RaisePropertyChanged("ProductSettings");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Region Region {
            get {
                return this.RegionField;
            }
            set {
                if ((this.RegionField.Equals(value) != true)) {
                    this.RegionField = value;
                    this.RaisePropertyChanged("Region");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SkinId {
            get {
                return this.SkinIdField;
            }
            set {
                if ((this.SkinIdField.Equals(value) != true)) {
                    this.SkinIdField = value;
                    this.RaisePropertyChanged("SkinId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<ProductCapability> SupportedCapabilities {
            get {
                return this.SupportedCapabilitiesField;
            }
            set {
                if ((object.ReferenceEquals(this.SupportedCapabilitiesField, value) != true)) {
                    this.SupportedCapabilitiesField = value;
                    this.RaisePropertyChanged("SupportedCapabilities");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="RoleToDeviceMapping", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Service" +
        "s.DataContract.Activity")]
    public class RoleToDeviceMapping : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.Dictionary<AbstractActivityRole, System.Collections.ObjectModel.ObservableCollection<DeviceId>> MappingField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<AbstractActivityRole, System.Collections.ObjectModel.ObservableCollection<DeviceId>> Mapping {
            get {
                return this.MappingField;
            }
            set {
                if ((object.ReferenceEquals(this.MappingField, value) != true)) {
                    this.MappingField = value;
                    this.RaisePropertyChanged("Mapping");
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
