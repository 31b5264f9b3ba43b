namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountProperties", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services.Common.Contracts.Data")]
    public partial class AccountProperties : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.CountryType CountryTypeField;

        
        private bool ContactMeField;

        
        private string EmailField;

        
        private string LastNameField;

        
        private string FirstNameField;

        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                if (object.ReferenceEquals(this.FirstNameField, value) != true) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                if (object.ReferenceEquals(this.LastNameField, value) != true) {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if (object.ReferenceEquals(this.EmailField, value) != true) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ContactMe {
            get {
                return this.ContactMeField;
            }
            set {
                if (this.ContactMeField.Equals(value) != true) {
                    this.ContactMeField = value;
                    this.RaisePropertyChanged("ContactMe");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector.CountryType CountryType {
            get {
                return this.CountryTypeField;
            }
            set {
                if ((this.CountryTypeField.Equals(value) != true)) {
                    this.CountryTypeField = value;
                    this.RaisePropertyChanged("CountryType");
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
