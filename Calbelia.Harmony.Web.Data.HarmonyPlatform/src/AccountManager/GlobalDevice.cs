namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GlobalDevice", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Manager.Devic" +
        "eManager.Contracts.Data")]
    public partial class GlobalDevice : Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.AbstractDevice

    {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.ChannelTuningFeature ChannelTuningFeatureField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Country> CountriesField;

        private System.Nullable<long> DefaultGlobalLanguageVersionIdField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.PrioritizedDeviceCapability> DeviceCapabilitiesWithPriorityField;

        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GlobalDeviceVersionId GlobalDeviceVersionIdField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GlobalDeviceVersionId> GlobalDeviceVersionIdsField;

        private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GlobalDeviceGlobalLanguage> GlobalLanguagesField;

        private long IdField;

        private bool IsFirmwareRevisionField;

        private System.Nullable<bool> IsInterKeyDelayOptimizedField;

        private bool IsMultiCodeField;

        private bool IsRegionalRevisionField;

        private System.Nullable<int> MinRepeatsField;

        private System.Nullable<long> PrimaryBrandIdField;

        private string PrimaryManufacturerAliasField;

        private string PrimaryModelAliasField;

        private System.Nullable<long> UserDeviceCountField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.ChannelTuningFeature ChannelTuningFeature
        {
            get
            {
                return this.ChannelTuningFeatureField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ChannelTuningFeatureField, value) != true))
                {
                    this.ChannelTuningFeatureField = value;
                    this.RaisePropertyChanged("ChannelTuningFeature");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.Country> Countries
        {
            get
            {
                return this.CountriesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CountriesField, value) != true))
                {
                    this.CountriesField = value;
                    this.RaisePropertyChanged("Countries");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> DefaultGlobalLanguageVersionId
        {
            get
            {
                return this.DefaultGlobalLanguageVersionIdField;
            }
            set
            {
                if ((this.DefaultGlobalLanguageVersionIdField.Equals(value) != true))
                {
                    this.DefaultGlobalLanguageVersionIdField = value;
                    this.RaisePropertyChanged("DefaultGlobalLanguageVersionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.PrioritizedDeviceCapability> DeviceCapabilitiesWithPriority
        {
            get
            {
                return this.DeviceCapabilitiesWithPriorityField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DeviceCapabilitiesWithPriorityField, value) != true))
                {
                    this.DeviceCapabilitiesWithPriorityField = value;
                    this.RaisePropertyChanged("DeviceCapabilitiesWithPriority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GlobalDeviceVersionId GlobalDeviceVersionId
        {
            get
            {
                return this.GlobalDeviceVersionIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GlobalDeviceVersionIdField, value) != true))
                {
                    this.GlobalDeviceVersionIdField = value;
                    this.RaisePropertyChanged("GlobalDeviceVersionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GlobalDeviceVersionId> GlobalDeviceVersionIds
        {
            get
            {
                return this.GlobalDeviceVersionIdsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GlobalDeviceVersionIdsField, value) != true))
                {
                    this.GlobalDeviceVersionIdsField = value;
                    this.RaisePropertyChanged("GlobalDeviceVersionIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.HarmonyPlatform.AccountManager.GlobalDeviceGlobalLanguage> GlobalLanguages
        {
            get
            {
                return this.GlobalLanguagesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.GlobalLanguagesField, value) != true))
                {
                    this.GlobalLanguagesField = value;
                    this.RaisePropertyChanged("GlobalLanguages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFirmwareRevision
        {
            get
            {
                return this.IsFirmwareRevisionField;
            }
            set
            {
                if ((this.IsFirmwareRevisionField.Equals(value) != true))
                {
                    this.IsFirmwareRevisionField = value;
                    this.RaisePropertyChanged("IsFirmwareRevision");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsInterKeyDelayOptimized
        {
            get
            {
                return this.IsInterKeyDelayOptimizedField;
            }
            set
            {
                if ((this.IsInterKeyDelayOptimizedField.Equals(value) != true))
                {
                    this.IsInterKeyDelayOptimizedField = value;
                    this.RaisePropertyChanged("IsInterKeyDelayOptimized");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMultiCode
        {
            get
            {
                return this.IsMultiCodeField;
            }
            set
            {
                if ((this.IsMultiCodeField.Equals(value) != true))
                {
                    this.IsMultiCodeField = value;
                    this.RaisePropertyChanged("IsMultiCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRegionalRevision
        {
            get
            {
                return this.IsRegionalRevisionField;
            }
            set
            {
                if ((this.IsRegionalRevisionField.Equals(value) != true))
                {
                    this.IsRegionalRevisionField = value;
                    this.RaisePropertyChanged("IsRegionalRevision");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> MinRepeats
        {
            get
            {
                return this.MinRepeatsField;
            }
            set
            {
                if ((this.MinRepeatsField.Equals(value) != true))
                {
                    this.MinRepeatsField = value;
                    this.RaisePropertyChanged("MinRepeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> PrimaryBrandId
        {
            get
            {
                return this.PrimaryBrandIdField;
            }
            set
            {
                if ((this.PrimaryBrandIdField.Equals(value) != true))
                {
                    this.PrimaryBrandIdField = value;
                    this.RaisePropertyChanged("PrimaryBrandId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimaryManufacturerAlias
        {
            get
            {
                return this.PrimaryManufacturerAliasField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PrimaryManufacturerAliasField, value) != true))
                {
                    this.PrimaryManufacturerAliasField = value;
                    this.RaisePropertyChanged("PrimaryManufacturerAlias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimaryModelAlias
        {
            get
            {
                return this.PrimaryModelAliasField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PrimaryModelAliasField, value) != true))
                {
                    this.PrimaryModelAliasField = value;
                    this.RaisePropertyChanged("PrimaryModelAlias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> UserDeviceCount
        {
            get
            {
                return this.UserDeviceCountField;
            }
            set
            {
                if ((this.UserDeviceCountField.Equals(value) != true))
                {
                    this.UserDeviceCountField = value;
                    this.RaisePropertyChanged("UserDeviceCount");
                }
            }
        }
    }
}
