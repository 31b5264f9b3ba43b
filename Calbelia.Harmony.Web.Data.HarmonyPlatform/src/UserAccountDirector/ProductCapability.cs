namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductCapability", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class ProductCapability : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int CapabilityIdField;
        
        private System.Nullable<int> CountryIdField;
        
        private string DataField;
        
        private string FWFeatureDependenciesField;
        
        private System.Nullable<bool> IsDenyField;
        
        private string NameField;
        
        private System.Nullable<int> ParentCapabilityIdField;
        
        private string RequiredForField;
        
        private string StatusField;
        
        private int TypeField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CapabilityId {
            get {
                return this.CapabilityIdField;
            }
            set {
                if ((this.CapabilityIdField.Equals(value) != true)) {
                    this.CapabilityIdField = value;
                    this.RaisePropertyChanged("CapabilityId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CountryId {
            get {
                return this.CountryIdField;
            }
            set {
                if ((this.CountryIdField.Equals(value) != true)) {
                    this.CountryIdField = value;
                    this.RaisePropertyChanged("CountryId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Data {
            get {
                return this.DataField;
            }
            set {
                if ((object.ReferenceEquals(this.DataField, value) != true)) {
                    this.DataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FWFeatureDependencies {
            get {
                return this.FWFeatureDependenciesField;
            }
            set {
                if ((object.ReferenceEquals(this.FWFeatureDependenciesField, value) != true)) {
                    this.FWFeatureDependenciesField = value;
                    this.RaisePropertyChanged("FWFeatureDependencies");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsDeny {
            get {
                return this.IsDenyField;
            }
            set {
                if ((this.IsDenyField.Equals(value) != true)) {
                    this.IsDenyField = value;
                    this.RaisePropertyChanged("IsDeny");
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
        public System.Nullable<int> ParentCapabilityId {
            get {
                return this.ParentCapabilityIdField;
            }
            set {
                if ((this.ParentCapabilityIdField.Equals(value) != true)) {
                    this.ParentCapabilityIdField = value;
                    this.RaisePropertyChanged("ParentCapabilityId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RequiredFor {
            get {
                return this.RequiredForField;
            }
            set {
                if ((object.ReferenceEquals(this.RequiredForField, value) != true)) {
                    this.RequiredForField = value;
                    this.RaisePropertyChanged("RequiredFor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
