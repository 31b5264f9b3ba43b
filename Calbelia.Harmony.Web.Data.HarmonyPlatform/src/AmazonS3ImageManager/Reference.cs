namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateBucketRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class CreateBucketRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList {
            get {
                return this.AccessControlListField;
            }
            set {
                this.AccessControlListField = value;
                this.RaisePropertyChanged("AccessControlList");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Grant", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class Grant : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grantee GranteeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Permission PermissionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grantee Grantee {
            get {
                return this.GranteeField;
            }
            set {
                this.GranteeField = value;
                this.RaisePropertyChanged("Grantee");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Permission Permission {
            get {
                return this.PermissionField;
            }
            set {
                this.PermissionField = value;
                this.RaisePropertyChanged("Permission");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Grantee", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class Grantee : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string URIField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                this.DisplayNameField = value;
                this.RaisePropertyChanged("DisplayName");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public string EmailAddress {
            get {
                return this.EmailAddressField;
            }
            set {
                this.EmailAddressField = value;
                this.RaisePropertyChanged("EmailAddress");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0, IsRequired=true)]
        public string ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public string URI {
            get {
                return this.URIField;
            }
            set {
                this.URIField = value;
                this.RaisePropertyChanged("URI");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Permission", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public enum Permission : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        READ = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WRITE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        READ_ACP = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WRITE_ACP = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FULL_CONTROL = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateBucketResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class CreateBucketResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResult CreateBucketReturnField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResult CreateBucketReturn {
            get {
                return this.CreateBucketReturnField;
            }
            set {
                this.CreateBucketReturnField = value;
                this.RaisePropertyChanged("CreateBucketReturn");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateBucketResult", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class CreateBucketResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LocationField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string BucketName {
            get {
                return this.BucketNameField;
            }
            set {
                this.BucketNameField = value;
                this.RaisePropertyChanged("BucketName");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                this.LocationField = value;
                this.RaisePropertyChanged("Location");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Status", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class Status : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
                this.RaisePropertyChanged("Description");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessControlPolicy", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class AccessControlPolicy : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CanonicalUser OwnerField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList {
            get {
                return this.AccessControlListField;
            }
            set {
                this.AccessControlListField = value;
                this.RaisePropertyChanged("AccessControlList");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CanonicalUser Owner {
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
                this.RaisePropertyChanged("Owner");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CanonicalUser", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class CanonicalUser : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IDField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                this.DisplayNameField = value;
                this.RaisePropertyChanged("DisplayName");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string ID {
            get {
                return this.IDField;
            }
            set {
                this.IDField = value;
                this.RaisePropertyChanged("ID");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GrantArray", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class GrantArray : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] GrantField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] Grant {
            get {
                return this.GrantField;
            }
            set {
                this.GrantField = value;
                this.RaisePropertyChanged("Grant");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetObjectAccessControlPolicyRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class SetObjectAccessControlPolicyRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList {
            get {
                return this.AccessControlListField;
            }
            set {
                this.AccessControlListField = value;
                this.RaisePropertyChanged("AccessControlList");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public string Credential {
            get {
                return this.CredentialField;
            }
            set {
                this.CredentialField = value;
                this.RaisePropertyChanged("Credential");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                this.KeyField = value;
                this.RaisePropertyChanged("Key");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetObjectAccessControlPolicyResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class SetObjectAccessControlPolicyResponse : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetBucketAccessControlPolicyRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class SetBucketAccessControlPolicyRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList {
            get {
                return this.AccessControlListField;
            }
            set {
                this.AccessControlListField = value;
                this.RaisePropertyChanged("AccessControlList");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, IsRequired=true)]
        public string Credential {
            get {
                return this.CredentialField;
            }
            set {
                this.CredentialField = value;
                this.RaisePropertyChanged("Credential");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetBucketAccessControlPolicyResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class SetBucketAccessControlPolicyResponse : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetObjectResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class GetObjectResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult GetObjectResponse1Field;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="GetObjectResponse", Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult GetObjectResponse1 {
            get {
                return this.GetObjectResponse1Field;
            }
            set {
                this.GetObjectResponse1Field = value;
                this.RaisePropertyChanged("GetObjectResponse1");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetObjectResult", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class GetObjectResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status CodeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
                this.RaisePropertyChanged("Code");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetObjectExtendedRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class GetObjectExtendedRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ByteRangeEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ByteRangeStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GetDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GetMetadataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] IfMatchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime IfModifiedSinceField;
        
        private bool IfModifiedSinceFieldSpecified;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] IfNoneMatchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime IfUnmodifiedSinceField;
        
        private bool IfUnmodifiedSinceFieldSpecified;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InlineDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReturnCompleteObjectOnConditionFailureField;
        
        private bool ReturnCompleteObjectOnConditionFailureFieldSpecified;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public long ByteRangeEnd {
            get {
                return this.ByteRangeEndField;
            }
            set {
                this.ByteRangeEndField = value;
                this.RaisePropertyChanged("ByteRangeEnd");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public long ByteRangeStart {
            get {
                return this.ByteRangeStartField;
            }
            set {
                this.ByteRangeStartField = value;
                this.RaisePropertyChanged("ByteRangeStart");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14, IsRequired=true)]
        public string Credential {
            get {
                return this.CredentialField;
            }
            set {
                this.CredentialField = value;
                this.RaisePropertyChanged("Credential");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public bool GetData {
            get {
                return this.GetDataField;
            }
            set {
                this.GetDataField = value;
                this.RaisePropertyChanged("GetData");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public bool GetMetadata {
            get {
                return this.GetMetadataField;
            }
            set {
                this.GetMetadataField = value;
                this.RaisePropertyChanged("GetMetadata");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string[] IfMatch {
            get {
                return this.IfMatchField;
            }
            set {
                this.IfMatchField = value;
                this.RaisePropertyChanged("IfMatch");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.DateTime IfModifiedSince {
            get {
                return this.IfModifiedSinceField;
            }
            set {
                this.IfModifiedSinceField = value;
                this.RaisePropertyChanged("IfModifiedSince");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IfModifiedSinceSpecified {
            get {
                return this.IfModifiedSinceFieldSpecified;
            }
            set {
                this.IfModifiedSinceFieldSpecified = value;
                this.RaisePropertyChanged("IfModifiedSinceSpecified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string[] IfNoneMatch {
            get {
                return this.IfNoneMatchField;
            }
            set {
                this.IfNoneMatchField = value;
                this.RaisePropertyChanged("IfNoneMatch");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.DateTime IfUnmodifiedSince {
            get {
                return this.IfUnmodifiedSinceField;
            }
            set {
                this.IfUnmodifiedSinceField = value;
                this.RaisePropertyChanged("IfUnmodifiedSince");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IfUnmodifiedSinceSpecified {
            get {
                return this.IfUnmodifiedSinceFieldSpecified;
            }
            set {
                this.IfUnmodifiedSinceFieldSpecified = value;
                this.RaisePropertyChanged("IfUnmodifiedSinceSpecified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public bool InlineData {
            get {
                return this.InlineDataField;
            }
            set {
                this.InlineDataField = value;
                this.RaisePropertyChanged("InlineData");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                this.KeyField = value;
                this.RaisePropertyChanged("Key");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool ReturnCompleteObjectOnConditionFailure {
            get {
                return this.ReturnCompleteObjectOnConditionFailureField;
            }
            set {
                this.ReturnCompleteObjectOnConditionFailureField = value;
                this.RaisePropertyChanged("ReturnCompleteObjectOnConditionFailure");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnCompleteObjectOnConditionFailureSpecified {
            get {
                return this.ReturnCompleteObjectOnConditionFailureFieldSpecified;
            }
            set {
                this.ReturnCompleteObjectOnConditionFailureFieldSpecified = value;
                this.RaisePropertyChanged("ReturnCompleteObjectOnConditionFailureSpecified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetObjectExtendedResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class GetObjectExtendedResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult GetObjectResponseField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult GetObjectResponse {
            get {
                return this.GetObjectResponseField;
            }
            set {
                this.GetObjectResponseField = value;
                this.RaisePropertyChanged("GetObjectResponse");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MetadataEntry", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class MetadataEntry : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
                this.RaisePropertyChanged("Value");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PutObjectRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class PutObjectRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ContentLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] MetadataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClassField;
        
        private bool StorageClassFieldSpecified;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList {
            get {
                return this.AccessControlListField;
            }
            set {
                this.AccessControlListField = value;
                this.RaisePropertyChanged("AccessControlList");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public long ContentLength {
            get {
                return this.ContentLengthField;
            }
            set {
                this.ContentLengthField = value;
                this.RaisePropertyChanged("ContentLength");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8, IsRequired=true)]
        public string Credential {
            get {
                return this.CredentialField;
            }
            set {
                this.CredentialField = value;
                this.RaisePropertyChanged("Credential");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                this.KeyField = value;
                this.RaisePropertyChanged("Key");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
                this.RaisePropertyChanged("Metadata");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass {
            get {
                return this.StorageClassField;
            }
            set {
                this.StorageClassField = value;
                this.RaisePropertyChanged("StorageClass");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StorageClassSpecified {
            get {
                return this.StorageClassFieldSpecified;
            }
            set {
                this.StorageClassFieldSpecified = value;
                this.RaisePropertyChanged("StorageClassSpecified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StorageClass", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public enum StorageClass : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        STANDARD = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REDUCED_REDUNDANCY = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PutObjectResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class PutObjectResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult PutObjectResponse1Field;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="PutObjectResponse", Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult PutObjectResponse1 {
            get {
                return this.PutObjectResponse1Field;
            }
            set {
                this.PutObjectResponse1Field = value;
                this.RaisePropertyChanged("PutObjectResponse1");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PutObjectResult", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class PutObjectResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ETagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status StatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string ETag {
            get {
                return this.ETagField;
            }
            set {
                this.ETagField = value;
                this.RaisePropertyChanged("ETag");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
                this.RaisePropertyChanged("Status");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PutObjectInlineRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class PutObjectInlineRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] DataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ContentLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] MetadataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClassField;
        
        private bool StorageClassFieldSpecified;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList {
            get {
                return this.AccessControlListField;
            }
            set {
                this.AccessControlListField = value;
                this.RaisePropertyChanged("AccessControlList");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true, EmitDefaultValue=false)]
        public byte[] Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
                this.RaisePropertyChanged("Data");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public long ContentLength {
            get {
                return this.ContentLengthField;
            }
            set {
                this.ContentLengthField = value;
                this.RaisePropertyChanged("ContentLength");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8, IsRequired=true)]
        public string Credential {
            get {
                return this.CredentialField;
            }
            set {
                this.CredentialField = value;
                this.RaisePropertyChanged("Credential");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                this.KeyField = value;
                this.RaisePropertyChanged("Key");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
                this.RaisePropertyChanged("Metadata");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass {
            get {
                return this.StorageClassField;
            }
            set {
                this.StorageClassField = value;
                this.RaisePropertyChanged("StorageClass");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StorageClassSpecified {
            get {
                return this.StorageClassFieldSpecified;
            }
            set {
                this.StorageClassFieldSpecified = value;
                this.RaisePropertyChanged("StorageClassSpecified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PutObjectInlineResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class PutObjectInlineResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult PutObjectInlineResponse1Field;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="PutObjectInlineResponse", Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult PutObjectInlineResponse1 {
            get {
                return this.PutObjectInlineResponse1Field;
            }
            set {
                this.PutObjectInlineResponse1Field = value;
                this.RaisePropertyChanged("PutObjectInlineResponse1");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListEntry", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class ListEntry : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ETagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastModifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CanonicalUser OwnerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StorageClassField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ETag {
            get {
                return this.ETagField;
            }
            set {
                this.ETagField = value;
                this.RaisePropertyChanged("ETag");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime LastModified {
            get {
                return this.LastModifiedField;
            }
            set {
                this.LastModifiedField = value;
                this.RaisePropertyChanged("LastModified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CanonicalUser Owner {
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
                this.RaisePropertyChanged("Owner");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                this.KeyField = value;
                this.RaisePropertyChanged("Key");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long Size {
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
                this.RaisePropertyChanged("Size");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string StorageClass {
            get {
                return this.StorageClassField;
            }
            set {
                this.StorageClassField = value;
                this.RaisePropertyChanged("StorageClass");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrefixEntry", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class PrefixEntry : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrefixField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Prefix {
            get {
                return this.PrefixField;
            }
            set {
                this.PrefixField = value;
                this.RaisePropertyChanged("Prefix");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListBucketResult", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class ListBucketResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DelimiterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTruncatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListEntry[] ContentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MarkerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxKeysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrefixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PrefixEntry[] CommonPrefixesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Delimiter {
            get {
                return this.DelimiterField;
            }
            set {
                this.DelimiterField = value;
                this.RaisePropertyChanged("Delimiter");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool IsTruncated {
            get {
                return this.IsTruncatedField;
            }
            set {
                this.IsTruncatedField = value;
                this.RaisePropertyChanged("IsTruncated");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListEntry[] Contents {
            get {
                return this.ContentsField;
            }
            set {
                this.ContentsField = value;
                this.RaisePropertyChanged("Contents");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Marker {
            get {
                return this.MarkerField;
            }
            set {
                this.MarkerField = value;
                this.RaisePropertyChanged("Marker");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int MaxKeys {
            get {
                return this.MaxKeysField;
            }
            set {
                this.MaxKeysField = value;
                this.RaisePropertyChanged("MaxKeys");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Prefix {
            get {
                return this.PrefixField;
            }
            set {
                this.PrefixField = value;
                this.RaisePropertyChanged("Prefix");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PrefixEntry[] CommonPrefixes {
            get {
                return this.CommonPrefixesField;
            }
            set {
                this.CommonPrefixesField = value;
                this.RaisePropertyChanged("CommonPrefixes");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListAllMyBucketsEntry", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class ListAllMyBucketsEntry : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreationDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                this.CreationDateField = value;
                this.RaisePropertyChanged("CreationDate");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
                this.RaisePropertyChanged("Name");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListAllMyBucketsList", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class ListAllMyBucketsList : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsEntry[] BucketField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsEntry[] Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListAllMyBucketsResult", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class ListAllMyBucketsResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CanonicalUser OwnerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsList BucketsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CanonicalUser Owner {
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
                this.RaisePropertyChanged("Owner");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsList Buckets {
            get {
                return this.BucketsField;
            }
            set {
                this.BucketsField = value;
                this.RaisePropertyChanged("Buckets");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BucketLoggingStatus", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class BucketLoggingStatus : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.LoggingSettings LoggingEnabledField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.LoggingSettings LoggingEnabled {
            get {
                return this.LoggingEnabledField;
            }
            set {
                this.LoggingEnabledField = value;
                this.RaisePropertyChanged("LoggingEnabled");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoggingSettings", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class LoggingSettings : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.TargetGrant[] GranteesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogFilePrefixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TargetBucketField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.TargetGrant[] Grantees {
            get {
                return this.GranteesField;
            }
            set {
                this.GranteesField = value;
                this.RaisePropertyChanged("Grantees");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string LogFilePrefix {
            get {
                return this.LogFilePrefixField;
            }
            set {
                this.LogFilePrefixField = value;
                this.RaisePropertyChanged("LogFilePrefix");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string TargetBucket {
            get {
                return this.TargetBucketField;
            }
            set {
                this.TargetBucketField = value;
                this.RaisePropertyChanged("TargetBucket");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TargetGrant", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class TargetGrant : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grantee GranteeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PermissiveEnum PermissionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grantee Grantee {
            get {
                return this.GranteeField;
            }
            set {
                this.GranteeField = value;
                this.RaisePropertyChanged("Grantee");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public PermissiveEnum Permission {
            get {
                return this.PermissionField;
            }
            set {
                this.PermissionField = value;
                this.RaisePropertyChanged("Permission");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PermissiveEnum", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public enum PermissiveEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        READ = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WRITE = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        READ_ACP = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WRITE_ACP = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FULL_CONTROL = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetBucketLoggingStatusResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class GetBucketLoggingStatusResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="BucketLoggingStatus", Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatus {
            get {
                return this.BucketLoggingStatusField;
            }
            set {
                this.BucketLoggingStatusField = value;
                this.RaisePropertyChanged("BucketLoggingStatus");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CopyObjectResult", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class CopyObjectResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ETagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastModifiedField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string ETag {
            get {
                return this.ETagField;
            }
            set {
                this.ETagField = value;
                this.RaisePropertyChanged("ETag");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime LastModified {
            get {
                return this.LastModifiedField;
            }
            set {
                this.LastModifiedField = value;
                this.RaisePropertyChanged("LastModified");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteObjectRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class DeleteObjectRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, IsRequired=true)]
        public string Credential {
            get {
                return this.CredentialField;
            }
            set {
                this.CredentialField = value;
                this.RaisePropertyChanged("Credential");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public string Key {
            get {
                return this.KeyField;
            }
            set {
                this.KeyField = value;
                this.RaisePropertyChanged("Key");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteObjectResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class DeleteObjectResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status StatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
                this.RaisePropertyChanged("Status");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListBucketResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class ListBucketResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult ListBucketResponse1Field;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ListBucketResponse", Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult ListBucketResponse1 {
            get {
                return this.ListBucketResponse1Field;
            }
            set {
                this.ListBucketResponse1Field = value;
                this.RaisePropertyChanged("ListBucketResponse1");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListAllMyBucketsResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class ListAllMyBucketsResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult ListAllMyBucketsResponse1Field;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ListAllMyBucketsResponse", Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult ListAllMyBucketsResponse1 {
            get {
                return this.ListAllMyBucketsResponse1Field;
            }
            set {
                this.ListAllMyBucketsResponse1Field = value;
                this.RaisePropertyChanged("ListAllMyBucketsResponse1");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetBucketLoggingStatusRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class GetBucketLoggingStatusRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public string Credential {
            get {
                return this.CredentialField;
            }
            set {
                this.CredentialField = value;
                this.RaisePropertyChanged("Credential");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetBucketLoggingStatusRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class SetBucketLoggingStatusRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Bucket {
            get {
                return this.BucketField;
            }
            set {
                this.BucketField = value;
                this.RaisePropertyChanged("Bucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, IsRequired=true)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatus {
            get {
                return this.BucketLoggingStatusField;
            }
            set {
                this.BucketLoggingStatusField = value;
                this.RaisePropertyChanged("BucketLoggingStatus");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, IsRequired=true)]
        public string Credential {
            get {
                return this.CredentialField;
            }
            set {
                this.CredentialField = value;
                this.RaisePropertyChanged("Credential");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetBucketLoggingStatusResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class SetBucketLoggingStatusResponse : object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CopyObjectRequest", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class CopyObjectRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AWSAccessKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] CopySourceIfMatchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CopySourceIfModifiedSinceField;
        
        private bool CopySourceIfModifiedSinceFieldSpecified;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] CopySourceIfNoneMatchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CopySourceIfUnmodifiedSinceField;
        
        private bool CopySourceIfUnmodifiedSinceFieldSpecified;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CredentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinationBucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinationKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataDirective MetadataDirectiveField;
        
        private bool MetadataDirectiveFieldSpecified;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] MetadataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SignatureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceBucketField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClassField;
        
        private bool StorageClassFieldSpecified;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12, IsRequired=true)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList {
            get {
                return this.AccessControlListField;
            }
            set {
                this.AccessControlListField = value;
                this.RaisePropertyChanged("AccessControlList");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14, IsRequired=true)]
        public string AWSAccessKeyId {
            get {
                return this.AWSAccessKeyIdField;
            }
            set {
                this.AWSAccessKeyIdField = value;
                this.RaisePropertyChanged("AWSAccessKeyId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string[] CopySourceIfMatch {
            get {
                return this.CopySourceIfMatchField;
            }
            set {
                this.CopySourceIfMatchField = value;
                this.RaisePropertyChanged("CopySourceIfMatch");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime CopySourceIfModifiedSince {
            get {
                return this.CopySourceIfModifiedSinceField;
            }
            set {
                this.CopySourceIfModifiedSinceField = value;
                this.RaisePropertyChanged("CopySourceIfModifiedSince");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CopySourceIfModifiedSinceSpecified {
            get {
                return this.CopySourceIfModifiedSinceFieldSpecified;
            }
            set {
                this.CopySourceIfModifiedSinceFieldSpecified = value;
                this.RaisePropertyChanged("CopySourceIfModifiedSinceSpecified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string[] CopySourceIfNoneMatch {
            get {
                return this.CopySourceIfNoneMatchField;
            }
            set {
                this.CopySourceIfNoneMatchField = value;
                this.RaisePropertyChanged("CopySourceIfNoneMatch");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.DateTime CopySourceIfUnmodifiedSince {
            get {
                return this.CopySourceIfUnmodifiedSinceField;
            }
            set {
                this.CopySourceIfUnmodifiedSinceField = value;
                this.RaisePropertyChanged("CopySourceIfUnmodifiedSince");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CopySourceIfUnmodifiedSinceSpecified {
            get {
                return this.CopySourceIfUnmodifiedSinceFieldSpecified;
            }
            set {
                this.CopySourceIfUnmodifiedSinceFieldSpecified = value;
                this.RaisePropertyChanged("CopySourceIfUnmodifiedSinceSpecified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18, IsRequired=true)]
        public string Credential {
            get {
                return this.CredentialField;
            }
            set {
                this.CredentialField = value;
                this.RaisePropertyChanged("Credential");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string DestinationBucket {
            get {
                return this.DestinationBucketField;
            }
            set {
                this.DestinationBucketField = value;
                this.RaisePropertyChanged("DestinationBucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string DestinationKey {
            get {
                return this.DestinationKeyField;
            }
            set {
                this.DestinationKeyField = value;
                this.RaisePropertyChanged("DestinationKey");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataDirective MetadataDirective {
            get {
                return this.MetadataDirectiveField;
            }
            set {
                this.MetadataDirectiveField = value;
                this.RaisePropertyChanged("MetadataDirective");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MetadataDirectiveSpecified {
            get {
                return this.MetadataDirectiveFieldSpecified;
            }
            set {
                this.MetadataDirectiveFieldSpecified = value;
                this.RaisePropertyChanged("MetadataDirectiveSpecified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
                this.RaisePropertyChanged("Metadata");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17, IsRequired=true)]
        public string Signature {
            get {
                return this.SignatureField;
            }
            set {
                this.SignatureField = value;
                this.RaisePropertyChanged("Signature");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string SourceBucket {
            get {
                return this.SourceBucketField;
            }
            set {
                this.SourceBucketField = value;
                this.RaisePropertyChanged("SourceBucket");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string SourceKey {
            get {
                return this.SourceKeyField;
            }
            set {
                this.SourceKeyField = value;
                this.RaisePropertyChanged("SourceKey");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass {
            get {
                return this.StorageClassField;
            }
            set {
                this.StorageClassField = value;
                this.RaisePropertyChanged("StorageClass");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StorageClassSpecified {
            get {
                return this.StorageClassFieldSpecified;
            }
            set {
                this.StorageClassFieldSpecified = value;
                this.RaisePropertyChanged("StorageClassSpecified");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16, IsRequired=true)]
        public System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                this.TimestampField = value;
                this.RaisePropertyChanged("Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MetadataDirective", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public enum MetadataDirective : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        COPY = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REPLACE = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CopyObjectResponse", Namespace="http://s3.amazonaws.com/doc/2006-03-01/")]
    public partial class CopyObjectResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResult CopyObjectResultField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="CopyObjectResponse", Order=0)]
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResult CopyObjectResult {
            get {
                return this.CopyObjectResultField;
            }
            set {
                this.CopyObjectResultField = value;
                this.RaisePropertyChanged("CopyObjectResult");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://s3.amazonaws.com/doc/2006-03-01/", ConfigurationName="AmazonS3")]
    public interface AmazonS3 {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/CreateBucket", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginCreateBucket(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResponse EndCreateBucket(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/DeleteBucket", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginDeleteBucket(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status EndDeleteBucket(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/GetObjectAccessControlPolicy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginGetObjectAccessControlPolicy(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy EndGetObjectAccessControlPolicy(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/GetBucketAccessControlPolicy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginGetBucketAccessControlPolicy(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy EndGetBucketAccessControlPolicy(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/SetObjectAccessControlPolicy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginSetObjectAccessControlPolicy(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyResponse EndSetObjectAccessControlPolicy(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/SetBucketAccessControlPolicy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginSetBucketAccessControlPolicy(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyResponse EndSetBucketAccessControlPolicy(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/GetObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginGetObject(string Bucket, string Key, bool GetMetadata, bool GetData, bool InlineData, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult EndGetObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/GetObjectExtended", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginGetObjectExtended(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedResponse EndGetObjectExtended(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/PutObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginPutObject(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResponse EndPutObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/PutObjectInline", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginPutObjectInline(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineResponse EndPutObjectInline(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/DeleteObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginDeleteObject(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status EndDeleteObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/ListBucket", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginListBucket(string Bucket, string Prefix, string Marker, int MaxKeys, string Delimiter, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult EndListBucket(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/ListAllMyBuckets", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginListAllMyBuckets(string AWSAccessKeyId, System.DateTime Timestamp, string Signature, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult EndListAllMyBuckets(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/GetBucketLoggingStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginGetBucketLoggingStatus(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus EndGetBucketLoggingStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/SetBucketLoggingStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginSetBucketLoggingStatus(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatus, System.AsyncCallback callback, object asyncState);
        
        void EndSetBucketLoggingStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://s3.amazonaws.com/doc/2006-03-01/AmazonS3/CopyObject", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginCopyObject(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectRequest request, System.AsyncCallback callback, object asyncState);
        
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResponse EndCopyObject(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface AmazonS3Channel : Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CreateBucketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public CreateBucketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeleteBucketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public DeleteBucketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetObjectAccessControlPolicyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetObjectAccessControlPolicyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBucketAccessControlPolicyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetBucketAccessControlPolicyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetObjectExtendedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetObjectExtendedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PutObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public PutObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PutObjectInlineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public PutObjectInlineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeleteObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public DeleteObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ListBucketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public ListBucketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ListAllMyBucketsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public ListAllMyBucketsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBucketLoggingStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public GetBucketLoggingStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CopyObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        public CopyObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResult Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResult)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AmazonS3Client : System.ServiceModel.ClientBase<Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3>, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3, Calbelia.Harmony.Web.Data.HarmonyPlatform.Service.IAmazonS3ImageManagerClient {
        
        private BeginOperationDelegate onBeginCreateBucketDelegate;
        
        private EndOperationDelegate onEndCreateBucketDelegate;
        
        private System.Threading.SendOrPostCallback onCreateBucketCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteBucketDelegate;
        
        private EndOperationDelegate onEndDeleteBucketDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteBucketCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetObjectAccessControlPolicyDelegate;
        
        private EndOperationDelegate onEndGetObjectAccessControlPolicyDelegate;
        
        private System.Threading.SendOrPostCallback onGetObjectAccessControlPolicyCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetBucketAccessControlPolicyDelegate;
        
        private EndOperationDelegate onEndGetBucketAccessControlPolicyDelegate;
        
        private System.Threading.SendOrPostCallback onGetBucketAccessControlPolicyCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetObjectAccessControlPolicyDelegate;
        
        private EndOperationDelegate onEndSetObjectAccessControlPolicyDelegate;
        
        private System.Threading.SendOrPostCallback onSetObjectAccessControlPolicyCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetBucketAccessControlPolicyDelegate;
        
        private EndOperationDelegate onEndSetBucketAccessControlPolicyDelegate;
        
        private System.Threading.SendOrPostCallback onSetBucketAccessControlPolicyCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetObjectDelegate;
        
        private EndOperationDelegate onEndGetObjectDelegate;
        
        private System.Threading.SendOrPostCallback onGetObjectCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetObjectExtendedDelegate;
        
        private EndOperationDelegate onEndGetObjectExtendedDelegate;
        
        private System.Threading.SendOrPostCallback onGetObjectExtendedCompletedDelegate;
        
        private BeginOperationDelegate onBeginPutObjectDelegate;
        
        private EndOperationDelegate onEndPutObjectDelegate;
        
        private System.Threading.SendOrPostCallback onPutObjectCompletedDelegate;
        
        private BeginOperationDelegate onBeginPutObjectInlineDelegate;
        
        private EndOperationDelegate onEndPutObjectInlineDelegate;
        
        private System.Threading.SendOrPostCallback onPutObjectInlineCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteObjectDelegate;
        
        private EndOperationDelegate onEndDeleteObjectDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteObjectCompletedDelegate;
        
        private BeginOperationDelegate onBeginListBucketDelegate;
        
        private EndOperationDelegate onEndListBucketDelegate;
        
        private System.Threading.SendOrPostCallback onListBucketCompletedDelegate;
        
        private BeginOperationDelegate onBeginListAllMyBucketsDelegate;
        
        private EndOperationDelegate onEndListAllMyBucketsDelegate;
        
        private System.Threading.SendOrPostCallback onListAllMyBucketsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetBucketLoggingStatusDelegate;
        
        private EndOperationDelegate onEndGetBucketLoggingStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetBucketLoggingStatusCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetBucketLoggingStatusDelegate;
        
        private EndOperationDelegate onEndSetBucketLoggingStatusDelegate;
        
        private System.Threading.SendOrPostCallback onSetBucketLoggingStatusCompletedDelegate;
        
        private BeginOperationDelegate onBeginCopyObjectDelegate;
        
        private EndOperationDelegate onEndCopyObjectDelegate;
        
        private System.Threading.SendOrPostCallback onCopyObjectCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public AmazonS3Client() : 
                this("AmazonS3") {
        }
        
        public AmazonS3Client(string endpointConfigurationName) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName), Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Address(endpointConfigurationName)) {
        }
        
        public AmazonS3Client(string endpointConfigurationName, string remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public AmazonS3Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Calbelia.Harmony.Web.Data.HarmonyPlatform.Discovery.EndpointConfiguration.Binding(endpointConfigurationName, remoteAddress.Uri.AbsoluteUri), remoteAddress) {
        }
        
        public AmazonS3Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<CreateBucketCompletedEventArgs> CreateBucketCompleted;
        
        public event System.EventHandler<DeleteBucketCompletedEventArgs> DeleteBucketCompleted;
        
        public event System.EventHandler<GetObjectAccessControlPolicyCompletedEventArgs> GetObjectAccessControlPolicyCompleted;
        
        public event System.EventHandler<GetBucketAccessControlPolicyCompletedEventArgs> GetBucketAccessControlPolicyCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetObjectAccessControlPolicyCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetBucketAccessControlPolicyCompleted;
        
        public event System.EventHandler<GetObjectCompletedEventArgs> GetObjectCompleted;
        
        public event System.EventHandler<GetObjectExtendedCompletedEventArgs> GetObjectExtendedCompleted;
        
        public event System.EventHandler<PutObjectCompletedEventArgs> PutObjectCompleted;
        
        public event System.EventHandler<PutObjectInlineCompletedEventArgs> PutObjectInlineCompleted;
        
        public event System.EventHandler<DeleteObjectCompletedEventArgs> DeleteObjectCompleted;
        
        public event System.EventHandler<ListBucketCompletedEventArgs> ListBucketCompleted;
        
        public event System.EventHandler<ListAllMyBucketsCompletedEventArgs> ListAllMyBucketsCompleted;
        
        public event System.EventHandler<GetBucketLoggingStatusCompletedEventArgs> GetBucketLoggingStatusCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetBucketLoggingStatusCompleted;
        
        public event System.EventHandler<CopyObjectCompletedEventArgs> CopyObjectCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginCreateBucket(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateBucket(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginCreateBucket(string Bucket, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketRequest inValue = new Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketRequest();
            inValue.Bucket = Bucket;
            inValue.AccessControlList = AccessControlList;
            inValue.AWSAccessKeyId = AWSAccessKeyId;
            inValue.Timestamp = Timestamp;
            inValue.Signature = Signature;
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginCreateBucket(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResponse Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndCreateBucket(System.IAsyncResult result) {
            return base.Channel.EndCreateBucket(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResult EndCreateBucket(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResponse retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndCreateBucket(result);
            return retVal.CreateBucketReturn;
        }
        
        private System.IAsyncResult OnBeginCreateBucket(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[])(inValues[1]));
            string AWSAccessKeyId = ((string)(inValues[2]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[3]));
            string Signature = ((string)(inValues[4]));
            return this.BeginCreateBucket(Bucket, AccessControlList, AWSAccessKeyId, Timestamp, Signature, callback, asyncState);
        }
        
        private object[] OnEndCreateBucket(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResult retVal = this.EndCreateBucket(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateBucketCompleted(object state) {
            if ((this.CreateBucketCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateBucketCompleted(this, new CreateBucketCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateBucketAsync(string Bucket, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, string AWSAccessKeyId, System.DateTime Timestamp, string Signature) {
            this.CreateBucketAsync(Bucket, AccessControlList, AWSAccessKeyId, Timestamp, Signature, null);
        }
        
        public void CreateBucketAsync(string Bucket, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, object userState) {
            if ((this.onBeginCreateBucketDelegate == null)) {
                this.onBeginCreateBucketDelegate = new BeginOperationDelegate(this.OnBeginCreateBucket);
            }
            if ((this.onEndCreateBucketDelegate == null)) {
                this.onEndCreateBucketDelegate = new EndOperationDelegate(this.OnEndCreateBucket);
            }
            if ((this.onCreateBucketCompletedDelegate == null)) {
                this.onCreateBucketCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateBucketCompleted);
            }
            base.InvokeAsync(this.onBeginCreateBucketDelegate, new object[] {
                        Bucket,
                        AccessControlList,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature}, this.onEndCreateBucketDelegate, this.onCreateBucketCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginDeleteBucket(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteBucket(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndDeleteBucket(System.IAsyncResult result) {
            return base.Channel.EndDeleteBucket(result);
        }
        
        private System.IAsyncResult OnBeginDeleteBucket(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string AWSAccessKeyId = ((string)(inValues[1]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[2]));
            string Signature = ((string)(inValues[3]));
            string Credential = ((string)(inValues[4]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginDeleteBucket(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndDeleteBucket(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndDeleteBucket(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteBucketCompleted(object state) {
            if ((this.DeleteBucketCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteBucketCompleted(this, new DeleteBucketCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteBucketAsync(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.DeleteBucketAsync(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void DeleteBucketAsync(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginDeleteBucketDelegate == null)) {
                this.onBeginDeleteBucketDelegate = new BeginOperationDelegate(this.OnBeginDeleteBucket);
            }
            if ((this.onEndDeleteBucketDelegate == null)) {
                this.onEndDeleteBucketDelegate = new EndOperationDelegate(this.OnEndDeleteBucket);
            }
            if ((this.onDeleteBucketCompletedDelegate == null)) {
                this.onDeleteBucketCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteBucketCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteBucketDelegate, new object[] {
                        Bucket,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndDeleteBucketDelegate, this.onDeleteBucketCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginGetObjectAccessControlPolicy(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetObjectAccessControlPolicy(Bucket, Key, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndGetObjectAccessControlPolicy(System.IAsyncResult result) {
            return base.Channel.EndGetObjectAccessControlPolicy(result);
        }
        
        private System.IAsyncResult OnBeginGetObjectAccessControlPolicy(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string Key = ((string)(inValues[1]));
            string AWSAccessKeyId = ((string)(inValues[2]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[3]));
            string Signature = ((string)(inValues[4]));
            string Credential = ((string)(inValues[5]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginGetObjectAccessControlPolicy(Bucket, Key, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndGetObjectAccessControlPolicy(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndGetObjectAccessControlPolicy(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetObjectAccessControlPolicyCompleted(object state) {
            if ((this.GetObjectAccessControlPolicyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetObjectAccessControlPolicyCompleted(this, new GetObjectAccessControlPolicyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetObjectAccessControlPolicyAsync(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.GetObjectAccessControlPolicyAsync(Bucket, Key, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void GetObjectAccessControlPolicyAsync(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginGetObjectAccessControlPolicyDelegate == null)) {
                this.onBeginGetObjectAccessControlPolicyDelegate = new BeginOperationDelegate(this.OnBeginGetObjectAccessControlPolicy);
            }
            if ((this.onEndGetObjectAccessControlPolicyDelegate == null)) {
                this.onEndGetObjectAccessControlPolicyDelegate = new EndOperationDelegate(this.OnEndGetObjectAccessControlPolicy);
            }
            if ((this.onGetObjectAccessControlPolicyCompletedDelegate == null)) {
                this.onGetObjectAccessControlPolicyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetObjectAccessControlPolicyCompleted);
            }
            base.InvokeAsync(this.onBeginGetObjectAccessControlPolicyDelegate, new object[] {
                        Bucket,
                        Key,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndGetObjectAccessControlPolicyDelegate, this.onGetObjectAccessControlPolicyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginGetBucketAccessControlPolicy(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBucketAccessControlPolicy(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndGetBucketAccessControlPolicy(System.IAsyncResult result) {
            return base.Channel.EndGetBucketAccessControlPolicy(result);
        }
        
        private System.IAsyncResult OnBeginGetBucketAccessControlPolicy(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string AWSAccessKeyId = ((string)(inValues[1]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[2]));
            string Signature = ((string)(inValues[3]));
            string Credential = ((string)(inValues[4]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginGetBucketAccessControlPolicy(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndGetBucketAccessControlPolicy(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndGetBucketAccessControlPolicy(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBucketAccessControlPolicyCompleted(object state) {
            if ((this.GetBucketAccessControlPolicyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBucketAccessControlPolicyCompleted(this, new GetBucketAccessControlPolicyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBucketAccessControlPolicyAsync(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.GetBucketAccessControlPolicyAsync(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void GetBucketAccessControlPolicyAsync(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginGetBucketAccessControlPolicyDelegate == null)) {
                this.onBeginGetBucketAccessControlPolicyDelegate = new BeginOperationDelegate(this.OnBeginGetBucketAccessControlPolicy);
            }
            if ((this.onEndGetBucketAccessControlPolicyDelegate == null)) {
                this.onEndGetBucketAccessControlPolicyDelegate = new EndOperationDelegate(this.OnEndGetBucketAccessControlPolicy);
            }
            if ((this.onGetBucketAccessControlPolicyCompletedDelegate == null)) {
                this.onGetBucketAccessControlPolicyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBucketAccessControlPolicyCompleted);
            }
            base.InvokeAsync(this.onBeginGetBucketAccessControlPolicyDelegate, new object[] {
                        Bucket,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndGetBucketAccessControlPolicyDelegate, this.onGetBucketAccessControlPolicyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginSetObjectAccessControlPolicy(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetObjectAccessControlPolicy(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetObjectAccessControlPolicy(string Bucket, string Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyRequest inValue = new Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyRequest();
            inValue.Bucket = Bucket;
            inValue.Key = Key;
            inValue.AccessControlList = AccessControlList;
            inValue.AWSAccessKeyId = AWSAccessKeyId;
            inValue.Timestamp = Timestamp;
            inValue.Signature = Signature;
            inValue.Credential = Credential;
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginSetObjectAccessControlPolicy(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyResponse Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndSetObjectAccessControlPolicy(System.IAsyncResult result) {
            return base.Channel.EndSetObjectAccessControlPolicy(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void EndSetObjectAccessControlPolicy(System.IAsyncResult result) {
            ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndSetObjectAccessControlPolicy(result);
        }
        
        private System.IAsyncResult OnBeginSetObjectAccessControlPolicy(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string Key = ((string)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[])(inValues[2]));
            string AWSAccessKeyId = ((string)(inValues[3]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[4]));
            string Signature = ((string)(inValues[5]));
            string Credential = ((string)(inValues[6]));
            return this.BeginSetObjectAccessControlPolicy(Bucket, Key, AccessControlList, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndSetObjectAccessControlPolicy(System.IAsyncResult result) {
            this.EndSetObjectAccessControlPolicy(result);
            return null;
        }
        
        private void OnSetObjectAccessControlPolicyCompleted(object state) {
            if ((this.SetObjectAccessControlPolicyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetObjectAccessControlPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetObjectAccessControlPolicyAsync(string Bucket, string Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.SetObjectAccessControlPolicyAsync(Bucket, Key, AccessControlList, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void SetObjectAccessControlPolicyAsync(string Bucket, string Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginSetObjectAccessControlPolicyDelegate == null)) {
                this.onBeginSetObjectAccessControlPolicyDelegate = new BeginOperationDelegate(this.OnBeginSetObjectAccessControlPolicy);
            }
            if ((this.onEndSetObjectAccessControlPolicyDelegate == null)) {
                this.onEndSetObjectAccessControlPolicyDelegate = new EndOperationDelegate(this.OnEndSetObjectAccessControlPolicy);
            }
            if ((this.onSetObjectAccessControlPolicyCompletedDelegate == null)) {
                this.onSetObjectAccessControlPolicyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetObjectAccessControlPolicyCompleted);
            }
            base.InvokeAsync(this.onBeginSetObjectAccessControlPolicyDelegate, new object[] {
                        Bucket,
                        Key,
                        AccessControlList,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndSetObjectAccessControlPolicyDelegate, this.onSetObjectAccessControlPolicyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginSetBucketAccessControlPolicy(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetBucketAccessControlPolicy(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetBucketAccessControlPolicy(string Bucket, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyRequest inValue = new Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyRequest();
            inValue.Bucket = Bucket;
            inValue.AccessControlList = AccessControlList;
            inValue.AWSAccessKeyId = AWSAccessKeyId;
            inValue.Timestamp = Timestamp;
            inValue.Signature = Signature;
            inValue.Credential = Credential;
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginSetBucketAccessControlPolicy(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyResponse Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndSetBucketAccessControlPolicy(System.IAsyncResult result) {
            return base.Channel.EndSetBucketAccessControlPolicy(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void EndSetBucketAccessControlPolicy(System.IAsyncResult result) {
            ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndSetBucketAccessControlPolicy(result);
        }
        
        private System.IAsyncResult OnBeginSetBucketAccessControlPolicy(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[])(inValues[1]));
            string AWSAccessKeyId = ((string)(inValues[2]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[3]));
            string Signature = ((string)(inValues[4]));
            string Credential = ((string)(inValues[5]));
            return this.BeginSetBucketAccessControlPolicy(Bucket, AccessControlList, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndSetBucketAccessControlPolicy(System.IAsyncResult result) {
            this.EndSetBucketAccessControlPolicy(result);
            return null;
        }
        
        private void OnSetBucketAccessControlPolicyCompleted(object state) {
            if ((this.SetBucketAccessControlPolicyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetBucketAccessControlPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetBucketAccessControlPolicyAsync(string Bucket, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.SetBucketAccessControlPolicyAsync(Bucket, AccessControlList, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void SetBucketAccessControlPolicyAsync(string Bucket, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginSetBucketAccessControlPolicyDelegate == null)) {
                this.onBeginSetBucketAccessControlPolicyDelegate = new BeginOperationDelegate(this.OnBeginSetBucketAccessControlPolicy);
            }
            if ((this.onEndSetBucketAccessControlPolicyDelegate == null)) {
                this.onEndSetBucketAccessControlPolicyDelegate = new EndOperationDelegate(this.OnEndSetBucketAccessControlPolicy);
            }
            if ((this.onSetBucketAccessControlPolicyCompletedDelegate == null)) {
                this.onSetBucketAccessControlPolicyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetBucketAccessControlPolicyCompleted);
            }
            base.InvokeAsync(this.onBeginSetBucketAccessControlPolicyDelegate, new object[] {
                        Bucket,
                        AccessControlList,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndSetBucketAccessControlPolicyDelegate, this.onSetBucketAccessControlPolicyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginGetObject(string Bucket, string Key, bool GetMetadata, bool GetData, bool InlineData, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetObject(Bucket, Key, GetMetadata, GetData, InlineData, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndGetObject(System.IAsyncResult result) {
            return base.Channel.EndGetObject(result);
        }
        
        private System.IAsyncResult OnBeginGetObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string Key = ((string)(inValues[1]));
            bool GetMetadata = ((bool)(inValues[2]));
            bool GetData = ((bool)(inValues[3]));
            bool InlineData = ((bool)(inValues[4]));
            string AWSAccessKeyId = ((string)(inValues[5]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[6]));
            string Signature = ((string)(inValues[7]));
            string Credential = ((string)(inValues[8]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginGetObject(Bucket, Key, GetMetadata, GetData, InlineData, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndGetObject(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndGetObject(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetObjectCompleted(object state) {
            if ((this.GetObjectCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetObjectCompleted(this, new GetObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetObjectAsync(string Bucket, string Key, bool GetMetadata, bool GetData, bool InlineData, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.GetObjectAsync(Bucket, Key, GetMetadata, GetData, InlineData, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void GetObjectAsync(string Bucket, string Key, bool GetMetadata, bool GetData, bool InlineData, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginGetObjectDelegate == null)) {
                this.onBeginGetObjectDelegate = new BeginOperationDelegate(this.OnBeginGetObject);
            }
            if ((this.onEndGetObjectDelegate == null)) {
                this.onEndGetObjectDelegate = new EndOperationDelegate(this.OnEndGetObject);
            }
            if ((this.onGetObjectCompletedDelegate == null)) {
                this.onGetObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetObjectCompleted);
            }
            base.InvokeAsync(this.onBeginGetObjectDelegate, new object[] {
                        Bucket,
                        Key,
                        GetMetadata,
                        GetData,
                        InlineData,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndGetObjectDelegate, this.onGetObjectCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginGetObjectExtended(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetObjectExtended(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetObjectExtended(string Bucket, string Key, bool GetMetadata, bool GetData, bool InlineData, long ByteRangeStart, long ByteRangeEnd, System.DateTime IfModifiedSince, System.DateTime IfUnmodifiedSince, string[] IfMatch, string[] IfNoneMatch, bool ReturnCompleteObjectOnConditionFailure, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedRequest inValue = new Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedRequest();
            inValue.Bucket = Bucket;
            inValue.Key = Key;
            inValue.GetMetadata = GetMetadata;
            inValue.GetData = GetData;
            inValue.InlineData = InlineData;
            inValue.ByteRangeStart = ByteRangeStart;
            inValue.ByteRangeEnd = ByteRangeEnd;
            inValue.IfModifiedSince = IfModifiedSince;
            inValue.IfUnmodifiedSince = IfUnmodifiedSince;
            inValue.IfMatch = IfMatch;
            inValue.IfNoneMatch = IfNoneMatch;
            inValue.ReturnCompleteObjectOnConditionFailure = ReturnCompleteObjectOnConditionFailure;
            inValue.AWSAccessKeyId = AWSAccessKeyId;
            inValue.Timestamp = Timestamp;
            inValue.Signature = Signature;
            inValue.Credential = Credential;
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginGetObjectExtended(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedResponse Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndGetObjectExtended(System.IAsyncResult result) {
            return base.Channel.EndGetObjectExtended(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult EndGetObjectExtended(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedResponse retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndGetObjectExtended(result);
            return retVal.GetObjectResponse;
        }
        
        private System.IAsyncResult OnBeginGetObjectExtended(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string Key = ((string)(inValues[1]));
            bool GetMetadata = ((bool)(inValues[2]));
            bool GetData = ((bool)(inValues[3]));
            bool InlineData = ((bool)(inValues[4]));
            long ByteRangeStart = ((long)(inValues[5]));
            long ByteRangeEnd = ((long)(inValues[6]));
            System.DateTime IfModifiedSince = ((System.DateTime)(inValues[7]));
            System.DateTime IfUnmodifiedSince = ((System.DateTime)(inValues[8]));
            string[] IfMatch = ((string[])(inValues[9]));
            string[] IfNoneMatch = ((string[])(inValues[10]));
            bool ReturnCompleteObjectOnConditionFailure = ((bool)(inValues[11]));
            string AWSAccessKeyId = ((string)(inValues[12]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[13]));
            string Signature = ((string)(inValues[14]));
            string Credential = ((string)(inValues[15]));
            return this.BeginGetObjectExtended(Bucket, Key, GetMetadata, GetData, InlineData, ByteRangeStart, ByteRangeEnd, IfModifiedSince, IfUnmodifiedSince, IfMatch, IfNoneMatch, ReturnCompleteObjectOnConditionFailure, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndGetObjectExtended(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult retVal = this.EndGetObjectExtended(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetObjectExtendedCompleted(object state) {
            if ((this.GetObjectExtendedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetObjectExtendedCompleted(this, new GetObjectExtendedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetObjectExtendedAsync(string Bucket, string Key, bool GetMetadata, bool GetData, bool InlineData, long ByteRangeStart, long ByteRangeEnd, System.DateTime IfModifiedSince, System.DateTime IfUnmodifiedSince, string[] IfMatch, string[] IfNoneMatch, bool ReturnCompleteObjectOnConditionFailure, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.GetObjectExtendedAsync(Bucket, Key, GetMetadata, GetData, InlineData, ByteRangeStart, ByteRangeEnd, IfModifiedSince, IfUnmodifiedSince, IfMatch, IfNoneMatch, ReturnCompleteObjectOnConditionFailure, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void GetObjectExtendedAsync(string Bucket, string Key, bool GetMetadata, bool GetData, bool InlineData, long ByteRangeStart, long ByteRangeEnd, System.DateTime IfModifiedSince, System.DateTime IfUnmodifiedSince, string[] IfMatch, string[] IfNoneMatch, bool ReturnCompleteObjectOnConditionFailure, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginGetObjectExtendedDelegate == null)) {
                this.onBeginGetObjectExtendedDelegate = new BeginOperationDelegate(this.OnBeginGetObjectExtended);
            }
            if ((this.onEndGetObjectExtendedDelegate == null)) {
                this.onEndGetObjectExtendedDelegate = new EndOperationDelegate(this.OnEndGetObjectExtended);
            }
            if ((this.onGetObjectExtendedCompletedDelegate == null)) {
                this.onGetObjectExtendedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetObjectExtendedCompleted);
            }
            base.InvokeAsync(this.onBeginGetObjectExtendedDelegate, new object[] {
                        Bucket,
                        Key,
                        GetMetadata,
                        GetData,
                        InlineData,
                        ByteRangeStart,
                        ByteRangeEnd,
                        IfModifiedSince,
                        IfUnmodifiedSince,
                        IfMatch,
                        IfNoneMatch,
                        ReturnCompleteObjectOnConditionFailure,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndGetObjectExtendedDelegate, this.onGetObjectExtendedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginPutObject(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutObject(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginPutObject(string Bucket, string Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, long ContentLength, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectRequest inValue = new Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectRequest();
            inValue.Bucket = Bucket;
            inValue.Key = Key;
            inValue.Metadata = Metadata;
            inValue.ContentLength = ContentLength;
            inValue.AccessControlList = AccessControlList;
            inValue.StorageClass = StorageClass;
            inValue.AWSAccessKeyId = AWSAccessKeyId;
            inValue.Timestamp = Timestamp;
            inValue.Signature = Signature;
            inValue.Credential = Credential;
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginPutObject(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResponse Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndPutObject(System.IAsyncResult result) {
            return base.Channel.EndPutObject(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult EndPutObject(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResponse retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndPutObject(result);
            return retVal.PutObjectResponse1;
        }
        
        private System.IAsyncResult OnBeginPutObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string Key = ((string)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[])(inValues[2]));
            long ContentLength = ((long)(inValues[3]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[])(inValues[4]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass)(inValues[5]));
            string AWSAccessKeyId = ((string)(inValues[6]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[7]));
            string Signature = ((string)(inValues[8]));
            string Credential = ((string)(inValues[9]));
            return this.BeginPutObject(Bucket, Key, Metadata, ContentLength, AccessControlList, StorageClass, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndPutObject(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult retVal = this.EndPutObject(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPutObjectCompleted(object state) {
            if ((this.PutObjectCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PutObjectCompleted(this, new PutObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutObjectAsync(string Bucket, string Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, long ContentLength, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.PutObjectAsync(Bucket, Key, Metadata, ContentLength, AccessControlList, StorageClass, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void PutObjectAsync(string Bucket, string Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, long ContentLength, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginPutObjectDelegate == null)) {
                this.onBeginPutObjectDelegate = new BeginOperationDelegate(this.OnBeginPutObject);
            }
            if ((this.onEndPutObjectDelegate == null)) {
                this.onEndPutObjectDelegate = new EndOperationDelegate(this.OnEndPutObject);
            }
            if ((this.onPutObjectCompletedDelegate == null)) {
                this.onPutObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutObjectCompleted);
            }
            base.InvokeAsync(this.onBeginPutObjectDelegate, new object[] {
                        Bucket,
                        Key,
                        Metadata,
                        ContentLength,
                        AccessControlList,
                        StorageClass,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndPutObjectDelegate, this.onPutObjectCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginPutObjectInline(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutObjectInline(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginPutObjectInline(string Bucket, string Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, byte[] Data, long ContentLength, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineRequest inValue = new Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineRequest();
            inValue.Bucket = Bucket;
            inValue.Key = Key;
            inValue.Metadata = Metadata;
            inValue.Data = Data;
            inValue.ContentLength = ContentLength;
            inValue.AccessControlList = AccessControlList;
            inValue.StorageClass = StorageClass;
            inValue.AWSAccessKeyId = AWSAccessKeyId;
            inValue.Timestamp = Timestamp;
            inValue.Signature = Signature;
            inValue.Credential = Credential;
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginPutObjectInline(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineResponse Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndPutObjectInline(System.IAsyncResult result) {
            return base.Channel.EndPutObjectInline(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult EndPutObjectInline(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineResponse retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndPutObjectInline(result);
            return retVal.PutObjectInlineResponse1;
        }
        
        private System.IAsyncResult OnBeginPutObjectInline(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string Key = ((string)(inValues[1]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[])(inValues[2]));
            byte[] Data = ((byte[])(inValues[3]));
            long ContentLength = ((long)(inValues[4]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[])(inValues[5]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass)(inValues[6]));
            string AWSAccessKeyId = ((string)(inValues[7]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[8]));
            string Signature = ((string)(inValues[9]));
            string Credential = ((string)(inValues[10]));
            return this.BeginPutObjectInline(Bucket, Key, Metadata, Data, ContentLength, AccessControlList, StorageClass, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndPutObjectInline(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResult retVal = this.EndPutObjectInline(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPutObjectInlineCompleted(object state) {
            if ((this.PutObjectInlineCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PutObjectInlineCompleted(this, new PutObjectInlineCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutObjectInlineAsync(string Bucket, string Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, byte[] Data, long ContentLength, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.PutObjectInlineAsync(Bucket, Key, Metadata, Data, ContentLength, AccessControlList, StorageClass, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void PutObjectInlineAsync(string Bucket, string Key, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, byte[] Data, long ContentLength, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginPutObjectInlineDelegate == null)) {
                this.onBeginPutObjectInlineDelegate = new BeginOperationDelegate(this.OnBeginPutObjectInline);
            }
            if ((this.onEndPutObjectInlineDelegate == null)) {
                this.onEndPutObjectInlineDelegate = new EndOperationDelegate(this.OnEndPutObjectInline);
            }
            if ((this.onPutObjectInlineCompletedDelegate == null)) {
                this.onPutObjectInlineCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutObjectInlineCompleted);
            }
            base.InvokeAsync(this.onBeginPutObjectInlineDelegate, new object[] {
                        Bucket,
                        Key,
                        Metadata,
                        Data,
                        ContentLength,
                        AccessControlList,
                        StorageClass,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndPutObjectInlineDelegate, this.onPutObjectInlineCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginDeleteObject(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteObject(Bucket, Key, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndDeleteObject(System.IAsyncResult result) {
            return base.Channel.EndDeleteObject(result);
        }
        
        private System.IAsyncResult OnBeginDeleteObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string Key = ((string)(inValues[1]));
            string AWSAccessKeyId = ((string)(inValues[2]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[3]));
            string Signature = ((string)(inValues[4]));
            string Credential = ((string)(inValues[5]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginDeleteObject(Bucket, Key, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndDeleteObject(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndDeleteObject(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteObjectCompleted(object state) {
            if ((this.DeleteObjectCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteObjectCompleted(this, new DeleteObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteObjectAsync(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.DeleteObjectAsync(Bucket, Key, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void DeleteObjectAsync(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginDeleteObjectDelegate == null)) {
                this.onBeginDeleteObjectDelegate = new BeginOperationDelegate(this.OnBeginDeleteObject);
            }
            if ((this.onEndDeleteObjectDelegate == null)) {
                this.onEndDeleteObjectDelegate = new EndOperationDelegate(this.OnEndDeleteObject);
            }
            if ((this.onDeleteObjectCompletedDelegate == null)) {
                this.onDeleteObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteObjectCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteObjectDelegate, new object[] {
                        Bucket,
                        Key,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndDeleteObjectDelegate, this.onDeleteObjectCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginListBucket(string Bucket, string Prefix, string Marker, int MaxKeys, string Delimiter, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListBucket(Bucket, Prefix, Marker, MaxKeys, Delimiter, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndListBucket(System.IAsyncResult result) {
            return base.Channel.EndListBucket(result);
        }
        
        private System.IAsyncResult OnBeginListBucket(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string Prefix = ((string)(inValues[1]));
            string Marker = ((string)(inValues[2]));
            int MaxKeys = ((int)(inValues[3]));
            string Delimiter = ((string)(inValues[4]));
            string AWSAccessKeyId = ((string)(inValues[5]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[6]));
            string Signature = ((string)(inValues[7]));
            string Credential = ((string)(inValues[8]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginListBucket(Bucket, Prefix, Marker, MaxKeys, Delimiter, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndListBucket(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndListBucket(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListBucketCompleted(object state) {
            if ((this.ListBucketCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListBucketCompleted(this, new ListBucketCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListBucketAsync(string Bucket, string Prefix, string Marker, int MaxKeys, string Delimiter, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.ListBucketAsync(Bucket, Prefix, Marker, MaxKeys, Delimiter, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void ListBucketAsync(string Bucket, string Prefix, string Marker, int MaxKeys, string Delimiter, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginListBucketDelegate == null)) {
                this.onBeginListBucketDelegate = new BeginOperationDelegate(this.OnBeginListBucket);
            }
            if ((this.onEndListBucketDelegate == null)) {
                this.onEndListBucketDelegate = new EndOperationDelegate(this.OnEndListBucket);
            }
            if ((this.onListBucketCompletedDelegate == null)) {
                this.onListBucketCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListBucketCompleted);
            }
            base.InvokeAsync(this.onBeginListBucketDelegate, new object[] {
                        Bucket,
                        Prefix,
                        Marker,
                        MaxKeys,
                        Delimiter,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndListBucketDelegate, this.onListBucketCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginListAllMyBuckets(string AWSAccessKeyId, System.DateTime Timestamp, string Signature, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListAllMyBuckets(AWSAccessKeyId, Timestamp, Signature, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndListAllMyBuckets(System.IAsyncResult result) {
            return base.Channel.EndListAllMyBuckets(result);
        }
        
        private System.IAsyncResult OnBeginListAllMyBuckets(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string AWSAccessKeyId = ((string)(inValues[0]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[1]));
            string Signature = ((string)(inValues[2]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginListAllMyBuckets(AWSAccessKeyId, Timestamp, Signature, callback, asyncState);
        }
        
        private object[] OnEndListAllMyBuckets(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndListAllMyBuckets(result);
            return new object[] {
                    retVal};
        }
        
        private void OnListAllMyBucketsCompleted(object state) {
            if ((this.ListAllMyBucketsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListAllMyBucketsCompleted(this, new ListAllMyBucketsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListAllMyBucketsAsync(string AWSAccessKeyId, System.DateTime Timestamp, string Signature) {
            this.ListAllMyBucketsAsync(AWSAccessKeyId, Timestamp, Signature, null);
        }
        
        public void ListAllMyBucketsAsync(string AWSAccessKeyId, System.DateTime Timestamp, string Signature, object userState) {
            if ((this.onBeginListAllMyBucketsDelegate == null)) {
                this.onBeginListAllMyBucketsDelegate = new BeginOperationDelegate(this.OnBeginListAllMyBuckets);
            }
            if ((this.onEndListAllMyBucketsDelegate == null)) {
                this.onEndListAllMyBucketsDelegate = new EndOperationDelegate(this.OnEndListAllMyBuckets);
            }
            if ((this.onListAllMyBucketsCompletedDelegate == null)) {
                this.onListAllMyBucketsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnListAllMyBucketsCompleted);
            }
            base.InvokeAsync(this.onBeginListAllMyBucketsDelegate, new object[] {
                        AWSAccessKeyId,
                        Timestamp,
                        Signature}, this.onEndListAllMyBucketsDelegate, this.onListAllMyBucketsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginGetBucketLoggingStatus(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBucketLoggingStatus(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndGetBucketLoggingStatus(System.IAsyncResult result) {
            return base.Channel.EndGetBucketLoggingStatus(result);
        }
        
        private System.IAsyncResult OnBeginGetBucketLoggingStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string AWSAccessKeyId = ((string)(inValues[1]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[2]));
            string Signature = ((string)(inValues[3]));
            string Credential = ((string)(inValues[4]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginGetBucketLoggingStatus(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndGetBucketLoggingStatus(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndGetBucketLoggingStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBucketLoggingStatusCompleted(object state) {
            if ((this.GetBucketLoggingStatusCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBucketLoggingStatusCompleted(this, new GetBucketLoggingStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBucketLoggingStatusAsync(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.GetBucketLoggingStatusAsync(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void GetBucketLoggingStatusAsync(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginGetBucketLoggingStatusDelegate == null)) {
                this.onBeginGetBucketLoggingStatusDelegate = new BeginOperationDelegate(this.OnBeginGetBucketLoggingStatus);
            }
            if ((this.onEndGetBucketLoggingStatusDelegate == null)) {
                this.onEndGetBucketLoggingStatusDelegate = new EndOperationDelegate(this.OnEndGetBucketLoggingStatus);
            }
            if ((this.onGetBucketLoggingStatusCompletedDelegate == null)) {
                this.onGetBucketLoggingStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBucketLoggingStatusCompleted);
            }
            base.InvokeAsync(this.onBeginGetBucketLoggingStatusDelegate, new object[] {
                        Bucket,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndGetBucketLoggingStatusDelegate, this.onGetBucketLoggingStatusCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginSetBucketLoggingStatus(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatus, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetBucketLoggingStatus(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, BucketLoggingStatus, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndSetBucketLoggingStatus(System.IAsyncResult result) {
            base.Channel.EndSetBucketLoggingStatus(result);
        }
        
        private System.IAsyncResult OnBeginSetBucketLoggingStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Bucket = ((string)(inValues[0]));
            string AWSAccessKeyId = ((string)(inValues[1]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[2]));
            string Signature = ((string)(inValues[3]));
            string Credential = ((string)(inValues[4]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatus = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus)(inValues[5]));
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginSetBucketLoggingStatus(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, BucketLoggingStatus, callback, asyncState);
        }
        
        private object[] OnEndSetBucketLoggingStatus(System.IAsyncResult result) {
            ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndSetBucketLoggingStatus(result);
            return null;
        }
        
        private void OnSetBucketLoggingStatusCompleted(object state) {
            if ((this.SetBucketLoggingStatusCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetBucketLoggingStatusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetBucketLoggingStatusAsync(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatus) {
            this.SetBucketLoggingStatusAsync(Bucket, AWSAccessKeyId, Timestamp, Signature, Credential, BucketLoggingStatus, null);
        }
        
        public void SetBucketLoggingStatusAsync(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatus, object userState) {
            if ((this.onBeginSetBucketLoggingStatusDelegate == null)) {
                this.onBeginSetBucketLoggingStatusDelegate = new BeginOperationDelegate(this.OnBeginSetBucketLoggingStatus);
            }
            if ((this.onEndSetBucketLoggingStatusDelegate == null)) {
                this.onEndSetBucketLoggingStatusDelegate = new EndOperationDelegate(this.OnEndSetBucketLoggingStatus);
            }
            if ((this.onSetBucketLoggingStatusCompletedDelegate == null)) {
                this.onSetBucketLoggingStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetBucketLoggingStatusCompleted);
            }
            base.InvokeAsync(this.onBeginSetBucketLoggingStatusDelegate, new object[] {
                        Bucket,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential,
                        BucketLoggingStatus}, this.onEndSetBucketLoggingStatusDelegate, this.onSetBucketLoggingStatusCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.BeginCopyObject(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCopyObject(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginCopyObject(string SourceBucket, string SourceKey, string DestinationBucket, string DestinationKey, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataDirective MetadataDirective, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, System.DateTime CopySourceIfModifiedSince, System.DateTime CopySourceIfUnmodifiedSince, string[] CopySourceIfMatch, string[] CopySourceIfNoneMatch, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectRequest inValue = new Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectRequest();
            inValue.SourceBucket = SourceBucket;
            inValue.SourceKey = SourceKey;
            inValue.DestinationBucket = DestinationBucket;
            inValue.DestinationKey = DestinationKey;
            inValue.MetadataDirective = MetadataDirective;
            inValue.Metadata = Metadata;
            inValue.AccessControlList = AccessControlList;
            inValue.CopySourceIfModifiedSince = CopySourceIfModifiedSince;
            inValue.CopySourceIfUnmodifiedSince = CopySourceIfUnmodifiedSince;
            inValue.CopySourceIfMatch = CopySourceIfMatch;
            inValue.CopySourceIfNoneMatch = CopySourceIfNoneMatch;
            inValue.StorageClass = StorageClass;
            inValue.AWSAccessKeyId = AWSAccessKeyId;
            inValue.Timestamp = Timestamp;
            inValue.Signature = Signature;
            inValue.Credential = Credential;
            return ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).BeginCopyObject(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResponse Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3.EndCopyObject(System.IAsyncResult result) {
            return base.Channel.EndCopyObject(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResult EndCopyObject(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResponse retVal = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3)(this)).EndCopyObject(result);
            return retVal.CopyObjectResult;
        }
        
        private System.IAsyncResult OnBeginCopyObject(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string SourceBucket = ((string)(inValues[0]));
            string SourceKey = ((string)(inValues[1]));
            string DestinationBucket = ((string)(inValues[2]));
            string DestinationKey = ((string)(inValues[3]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataDirective MetadataDirective = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataDirective)(inValues[4]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[])(inValues[5]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[])(inValues[6]));
            System.DateTime CopySourceIfModifiedSince = ((System.DateTime)(inValues[7]));
            System.DateTime CopySourceIfUnmodifiedSince = ((System.DateTime)(inValues[8]));
            string[] CopySourceIfMatch = ((string[])(inValues[9]));
            string[] CopySourceIfNoneMatch = ((string[])(inValues[10]));
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass)(inValues[11]));
            string AWSAccessKeyId = ((string)(inValues[12]));
            System.DateTime Timestamp = ((System.DateTime)(inValues[13]));
            string Signature = ((string)(inValues[14]));
            string Credential = ((string)(inValues[15]));
            return this.BeginCopyObject(SourceBucket, SourceKey, DestinationBucket, DestinationKey, MetadataDirective, Metadata, AccessControlList, CopySourceIfModifiedSince, CopySourceIfUnmodifiedSince, CopySourceIfMatch, CopySourceIfNoneMatch, StorageClass, AWSAccessKeyId, Timestamp, Signature, Credential, callback, asyncState);
        }
        
        private object[] OnEndCopyObject(System.IAsyncResult result) {
            Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResult retVal = this.EndCopyObject(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCopyObjectCompleted(object state) {
            if ((this.CopyObjectCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CopyObjectCompleted(this, new CopyObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CopyObjectAsync(string SourceBucket, string SourceKey, string DestinationBucket, string DestinationKey, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataDirective MetadataDirective, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, System.DateTime CopySourceIfModifiedSince, System.DateTime CopySourceIfUnmodifiedSince, string[] CopySourceIfMatch, string[] CopySourceIfNoneMatch, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential) {
            this.CopyObjectAsync(SourceBucket, SourceKey, DestinationBucket, DestinationKey, MetadataDirective, Metadata, AccessControlList, CopySourceIfModifiedSince, CopySourceIfUnmodifiedSince, CopySourceIfMatch, CopySourceIfNoneMatch, StorageClass, AWSAccessKeyId, Timestamp, Signature, Credential, null);
        }
        
        public void CopyObjectAsync(string SourceBucket, string SourceKey, string DestinationBucket, string DestinationKey, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataDirective MetadataDirective, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.MetadataEntry[] Metadata, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Grant[] AccessControlList, System.DateTime CopySourceIfModifiedSince, System.DateTime CopySourceIfUnmodifiedSince, string[] CopySourceIfMatch, string[] CopySourceIfNoneMatch, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.StorageClass StorageClass, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, object userState) {
            if ((this.onBeginCopyObjectDelegate == null)) {
                this.onBeginCopyObjectDelegate = new BeginOperationDelegate(this.OnBeginCopyObject);
            }
            if ((this.onEndCopyObjectDelegate == null)) {
                this.onEndCopyObjectDelegate = new EndOperationDelegate(this.OnEndCopyObject);
            }
            if ((this.onCopyObjectCompletedDelegate == null)) {
                this.onCopyObjectCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCopyObjectCompleted);
            }
            base.InvokeAsync(this.onBeginCopyObjectDelegate, new object[] {
                        SourceBucket,
                        SourceKey,
                        DestinationBucket,
                        DestinationKey,
                        MetadataDirective,
                        Metadata,
                        AccessControlList,
                        CopySourceIfModifiedSince,
                        CopySourceIfUnmodifiedSince,
                        CopySourceIfMatch,
                        CopySourceIfNoneMatch,
                        StorageClass,
                        AWSAccessKeyId,
                        Timestamp,
                        Signature,
                        Credential}, this.onEndCopyObjectDelegate, this.onCopyObjectCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3 CreateChannel() {
            return new AmazonS3ClientChannel(this);
        }
        
        private class AmazonS3ClientChannel : ChannelBase<Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3>, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3 {
            
            public AmazonS3ClientChannel(System.ServiceModel.ClientBase<Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AmazonS3> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginCreateBucket(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("CreateBucket", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResponse EndCreateBucket(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CreateBucketResponse)(base.EndInvoke("CreateBucket", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteBucket(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = Bucket;
                _args[1] = AWSAccessKeyId;
                _args[2] = Timestamp;
                _args[3] = Signature;
                _args[4] = Credential;
                System.IAsyncResult _result = base.BeginInvoke("DeleteBucket", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status EndDeleteBucket(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status)(base.EndInvoke("DeleteBucket", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetObjectAccessControlPolicy(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = Bucket;
                _args[1] = Key;
                _args[2] = AWSAccessKeyId;
                _args[3] = Timestamp;
                _args[4] = Signature;
                _args[5] = Credential;
                System.IAsyncResult _result = base.BeginInvoke("GetObjectAccessControlPolicy", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy EndGetObjectAccessControlPolicy(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy)(base.EndInvoke("GetObjectAccessControlPolicy", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetBucketAccessControlPolicy(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = Bucket;
                _args[1] = AWSAccessKeyId;
                _args[2] = Timestamp;
                _args[3] = Signature;
                _args[4] = Credential;
                System.IAsyncResult _result = base.BeginInvoke("GetBucketAccessControlPolicy", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy EndGetBucketAccessControlPolicy(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.AccessControlPolicy)(base.EndInvoke("GetBucketAccessControlPolicy", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetObjectAccessControlPolicy(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("SetObjectAccessControlPolicy", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyResponse EndSetObjectAccessControlPolicy(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetObjectAccessControlPolicyResponse)(base.EndInvoke("SetObjectAccessControlPolicy", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetBucketAccessControlPolicy(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("SetBucketAccessControlPolicy", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyResponse EndSetBucketAccessControlPolicy(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.SetBucketAccessControlPolicyResponse)(base.EndInvoke("SetBucketAccessControlPolicy", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetObject(string Bucket, string Key, bool GetMetadata, bool GetData, bool InlineData, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = Bucket;
                _args[1] = Key;
                _args[2] = GetMetadata;
                _args[3] = GetData;
                _args[4] = InlineData;
                _args[5] = AWSAccessKeyId;
                _args[6] = Timestamp;
                _args[7] = Signature;
                _args[8] = Credential;
                System.IAsyncResult _result = base.BeginInvoke("GetObject", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult EndGetObject(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectResult)(base.EndInvoke("GetObject", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetObjectExtended(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetObjectExtended", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedResponse EndGetObjectExtended(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.GetObjectExtendedResponse)(base.EndInvoke("GetObjectExtended", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginPutObject(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("PutObject", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResponse EndPutObject(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectResponse)(base.EndInvoke("PutObject", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginPutObjectInline(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("PutObjectInline", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineResponse EndPutObjectInline(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.PutObjectInlineResponse)(base.EndInvoke("PutObjectInline", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteObject(string Bucket, string Key, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = Bucket;
                _args[1] = Key;
                _args[2] = AWSAccessKeyId;
                _args[3] = Timestamp;
                _args[4] = Signature;
                _args[5] = Credential;
                System.IAsyncResult _result = base.BeginInvoke("DeleteObject", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status EndDeleteObject(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.Status)(base.EndInvoke("DeleteObject", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListBucket(string Bucket, string Prefix, string Marker, int MaxKeys, string Delimiter, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = Bucket;
                _args[1] = Prefix;
                _args[2] = Marker;
                _args[3] = MaxKeys;
                _args[4] = Delimiter;
                _args[5] = AWSAccessKeyId;
                _args[6] = Timestamp;
                _args[7] = Signature;
                _args[8] = Credential;
                System.IAsyncResult _result = base.BeginInvoke("ListBucket", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult EndListBucket(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListBucketResult)(base.EndInvoke("ListBucket", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginListAllMyBuckets(string AWSAccessKeyId, System.DateTime Timestamp, string Signature, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = AWSAccessKeyId;
                _args[1] = Timestamp;
                _args[2] = Signature;
                System.IAsyncResult _result = base.BeginInvoke("ListAllMyBuckets", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult EndListAllMyBuckets(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.ListAllMyBucketsResult)(base.EndInvoke("ListAllMyBuckets", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetBucketLoggingStatus(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = Bucket;
                _args[1] = AWSAccessKeyId;
                _args[2] = Timestamp;
                _args[3] = Signature;
                _args[4] = Credential;
                System.IAsyncResult _result = base.BeginInvoke("GetBucketLoggingStatus", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus EndGetBucketLoggingStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus)(base.EndInvoke("GetBucketLoggingStatus", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetBucketLoggingStatus(string Bucket, string AWSAccessKeyId, System.DateTime Timestamp, string Signature, string Credential, Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.BucketLoggingStatus BucketLoggingStatus, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = Bucket;
                _args[1] = AWSAccessKeyId;
                _args[2] = Timestamp;
                _args[3] = Signature;
                _args[4] = Credential;
                _args[5] = BucketLoggingStatus;
                System.IAsyncResult _result = base.BeginInvoke("SetBucketLoggingStatus", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSetBucketLoggingStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SetBucketLoggingStatus", _args, result);
            }
            
            public System.IAsyncResult BeginCopyObject(Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("CopyObject", _args, callback, asyncState);
                return _result;
            }
            
            public Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResponse EndCopyObject(System.IAsyncResult result) {
                object[] _args = new object[0];
                Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResponse _result = ((Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager.CopyObjectResponse)(base.EndInvoke("CopyObject", _args, result)));
                return _result;
            }
        }
    }
}
