namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.DeviceManager {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Base criteria for searching Global devices.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractSearchGlobalDeviceCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByModelAliasCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByVersionIdCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByLanguageIdCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByGlobalDeviceIdCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByBrandAliasCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByPromotableCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByVersionIdsCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByMultipleGroupCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByLanguageVersionIdsCriteria))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SearchGlobalDeviceByGlobalDeviceIdsCriteria))]
    public class AbstractSearchGlobalDeviceCriteria : AbstractGlobalDataSearchCriteria {
    }
    
    /// <summary>
    /// Criteria to search for a global device by model alias
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByModelAliasCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByModelAliasCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private bool IsPublicField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPublic {
            get {
                return this.IsPublicField;
            }
            set {
                if ((this.IsPublicField.Equals(value) != true)) {
                    this.IsPublicField = value;
                    this.RaisePropertyChanged("IsPublic");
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
    }
    
    /// <summary>
    /// Criteria to search for a global device by specific global device version.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByVersionIdCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByVersionIdCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private long GlobalDeviceVersionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long GlobalDeviceVersionId {
            get {
                return this.GlobalDeviceVersionIdField;
            }
            set {
                if ((this.GlobalDeviceVersionIdField.Equals(value) != true)) {
                    this.GlobalDeviceVersionIdField = value;
                    this.RaisePropertyChanged("GlobalDeviceVersionId");
                }
            }
        }
    }
    
    /// <summary>
    /// Criteria to search for a global device by specific global language.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByLanguageIdCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByLanguageIdCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private long LanguageIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LanguageId {
            get {
                return this.LanguageIdField;
            }
            set {
                if ((this.LanguageIdField.Equals(value) != true)) {
                    this.LanguageIdField = value;
                    this.RaisePropertyChanged("LanguageId");
                }
            }
        }
    }
    
    /// <summary>
    /// Criteria to search for a global device by a specific global device id.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByGlobalDeviceIdCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByGlobalDeviceIdCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private long GlobalDeviceIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long GlobalDeviceId {
            get {
                return this.GlobalDeviceIdField;
            }
            set {
                if ((this.GlobalDeviceIdField.Equals(value) != true)) {
                    this.GlobalDeviceIdField = value;
                    this.RaisePropertyChanged("GlobalDeviceId");
                }
            }
        }
    }
    
    /// <summary>
    /// Criteria to search for a global device by brand alias
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByBrandAliasCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByBrandAliasCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private string NameField;
        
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByPromotableCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByPromotableCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private System.Collections.ObjectModel.ObservableCollection<DeviceType> DeviceTypeFilterField;
        
        private BrandId ManufacturerField;
        
        private GlobalDeviceOrder OrderResultsField;
        
        private bool RequirePublicModelAliasField;
        
        private bool SearchAllDeviceTypesField;
        
        private int TopResultsField;
        
        private System.Nullable<int> UserDeviceMaximumField;
        
        private System.Nullable<int> UserDeviceMinimumField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<DeviceType> DeviceTypeFilter {
            get {
                return this.DeviceTypeFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceTypeFilterField, value) != true)) {
                    this.DeviceTypeFilterField = value;
                    this.RaisePropertyChanged("DeviceTypeFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrandId Manufacturer {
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
        public GlobalDeviceOrder OrderResults {
            get {
                return this.OrderResultsField;
            }
            set {
                if ((this.OrderResultsField.Equals(value) != true)) {
                    this.OrderResultsField = value;
                    this.RaisePropertyChanged("OrderResults");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequirePublicModelAlias {
            get {
                return this.RequirePublicModelAliasField;
            }
            set {
                if ((this.RequirePublicModelAliasField.Equals(value) != true)) {
                    this.RequirePublicModelAliasField = value;
                    this.RaisePropertyChanged("RequirePublicModelAlias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SearchAllDeviceTypes {
            get {
                return this.SearchAllDeviceTypesField;
            }
            set {
                if ((this.SearchAllDeviceTypesField.Equals(value) != true)) {
                    this.SearchAllDeviceTypesField = value;
                    this.RaisePropertyChanged("SearchAllDeviceTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TopResults {
            get {
                return this.TopResultsField;
            }
            set {
                if ((this.TopResultsField.Equals(value) != true)) {
                    this.TopResultsField = value;
                    this.RaisePropertyChanged("TopResults");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> UserDeviceMaximum {
            get {
                return this.UserDeviceMaximumField;
            }
            set {
                if ((this.UserDeviceMaximumField.Equals(value) != true)) {
                    this.UserDeviceMaximumField = value;
                    this.RaisePropertyChanged("UserDeviceMaximum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> UserDeviceMinimum {
            get {
                return this.UserDeviceMinimumField;
            }
            set {
                if ((this.UserDeviceMinimumField.Equals(value) != true)) {
                    this.UserDeviceMinimumField = value;
                    this.RaisePropertyChanged("UserDeviceMinimum");
                }
            }
        }
    }
    
    /// <summary>
    /// Criteria to search by multiple versions
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByVersionIdsCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByVersionIdsCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private System.Collections.ObjectModel.ObservableCollection<long> GlobalDeviceVersionIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<long> GlobalDeviceVersionIds {
            get {
                return this.GlobalDeviceVersionIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.GlobalDeviceVersionIdsField, value) != true)) {
                    this.GlobalDeviceVersionIdsField = value;
                    this.RaisePropertyChanged("GlobalDeviceVersionIds");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByMultipleGroupCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByMultipleGroupCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private System.Collections.ObjectModel.ObservableCollection<DeviceType> DeviceTypeFilterField;
        
        private BrandId ManufacturerField;
        
        private string ModelNameField;
        
        private GlobalDeviceOrder OrderResultsField;
        
        private bool RequirePublicModelAliasField;
        
        private bool SearchAllDeviceTypesField;
        
        private int TopResultsField;
        
        private System.Nullable<int> UserDeviceMaximumField;
        
        private System.Nullable<int> UserDeviceMinimumField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<DeviceType> DeviceTypeFilter {
            get {
                return this.DeviceTypeFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceTypeFilterField, value) != true)) {
                    this.DeviceTypeFilterField = value;
                    this.RaisePropertyChanged("DeviceTypeFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrandId Manufacturer {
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
        public GlobalDeviceOrder OrderResults {
            get {
                return this.OrderResultsField;
            }
            set {
                if ((this.OrderResultsField.Equals(value) != true)) {
                    this.OrderResultsField = value;
                    this.RaisePropertyChanged("OrderResults");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequirePublicModelAlias {
            get {
                return this.RequirePublicModelAliasField;
            }
            set {
                if ((this.RequirePublicModelAliasField.Equals(value) != true)) {
                    this.RequirePublicModelAliasField = value;
                    this.RaisePropertyChanged("RequirePublicModelAlias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SearchAllDeviceTypes {
            get {
                return this.SearchAllDeviceTypesField;
            }
            set {
                if ((this.SearchAllDeviceTypesField.Equals(value) != true)) {
                    this.SearchAllDeviceTypesField = value;
                    this.RaisePropertyChanged("SearchAllDeviceTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TopResults {
            get {
                return this.TopResultsField;
            }
            set {
                if ((this.TopResultsField.Equals(value) != true)) {
                    this.TopResultsField = value;
                    this.RaisePropertyChanged("TopResults");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> UserDeviceMaximum {
            get {
                return this.UserDeviceMaximumField;
            }
            set {
                if ((this.UserDeviceMaximumField.Equals(value) != true)) {
                    this.UserDeviceMaximumField = value;
                    this.RaisePropertyChanged("UserDeviceMaximum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> UserDeviceMinimum {
            get {
                return this.UserDeviceMinimumField;
            }
            set {
                if ((this.UserDeviceMinimumField.Equals(value) != true)) {
                    this.UserDeviceMinimumField = value;
                    this.RaisePropertyChanged("UserDeviceMinimum");
                }
            }
        }
    }
    
    /// <summary>
    /// Search for a global device, using multiple global language version ids
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByLanguageVersionIdsCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByLanguageVersionIdsCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private System.Collections.ObjectModel.ObservableCollection<long> GlobalLanguageVersionIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<long> GlobalLanguageVersionIds {
            get {
                return this.GlobalLanguageVersionIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.GlobalLanguageVersionIdsField, value) != true)) {
                    this.GlobalLanguageVersionIdsField = value;
                    this.RaisePropertyChanged("GlobalLanguageVersionIds");
                }
            }
        }
    }
    
    /// <summary>
    /// Search for a global device by a set of device ids
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchGlobalDeviceByGlobalDeviceIdsCriteria", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Search")]
    public class SearchGlobalDeviceByGlobalDeviceIdsCriteria : AbstractSearchGlobalDeviceCriteria {
        
        private System.Collections.ObjectModel.ObservableCollection<long> GlobalDeviceIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<long> GlobalDeviceIds {
            get {
                return this.GlobalDeviceIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.GlobalDeviceIdsField, value) != true)) {
                    this.GlobalDeviceIdsField = value;
                    this.RaisePropertyChanged("GlobalDeviceIds");
                }
            }
        }
    }
    
    /// <summary>
    /// RF based protocol
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RfProtocol", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.DataContrac" +
        "t.GlobalDeviceData.Data.Protocol.RF")]
    public class RfProtocol : AbstractProtocol {
        
        private long DataRateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DataRate {
            get {
                return this.DataRateField;
            }
            set {
                if ((this.DataRateField.Equals(value) != true)) {
                    this.DataRateField = value;
                    this.RaisePropertyChanged("DataRate");
                }
            }
        }
    }
}
