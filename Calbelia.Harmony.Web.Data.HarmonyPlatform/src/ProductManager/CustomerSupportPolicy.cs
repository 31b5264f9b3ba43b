namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.ProductManager {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerSupportPolicy", Namespace="http://schemas.datacontract.org/2004/07/Calbelia.Harmony.Services" +
        ".Product.DataContract")]
    public partial class CustomerSupportPolicy : object, System.ComponentModel.INotifyPropertyChanged {
        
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
}
