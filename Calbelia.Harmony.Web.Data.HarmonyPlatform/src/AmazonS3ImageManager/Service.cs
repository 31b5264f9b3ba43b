using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Calbelia.Harmony.Web.Data.HarmonyPlatform.AmazonS3ImageManager
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.0.30319.1")]
    [XmlType(Namespace = "http://s3.amazonaws.com/doc/2006-03-01/")]
    public class Grant : INotifyPropertyChanged
    {
        private Grantee granteeField;

        private Permission permissionField;

        [XmlElement(Order = 0)]
        public Grantee Grantee
        {
            get
            {
                return this.granteeField;
            }
            set
            {
                this.granteeField = value;
                this.RaisePropertyChanged("Grantee");
            }
        }

        [XmlElement(Order = 1)]
        public Permission Permission
        {
            get
            {
                return this.permissionField;
            }
            set
            {
                this.permissionField = value;
                this.RaisePropertyChanged("Permission");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.0.30319.1")]
    [XmlType(Namespace = "http://s3.amazonaws.com/doc/2006-03-01/")]
    [XmlInclude(typeof(Group))]
    [XmlInclude(typeof(User))]
    [XmlInclude(typeof(CanonicalUser))]
    [XmlInclude(typeof(AmazonCustomerByEmail))]
    public abstract class Grantee : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.0.30319.1")]
    [XmlType(Namespace = "http://s3.amazonaws.com/doc/2006-03-01/")]
    public class CopyObjectResult : INotifyPropertyChanged
    {
        private DateTime lastModifiedField;

        private string eTagField;

        [XmlElement(Order = 0)]
        public DateTime LastModified
        {
            get
            {
                return this.lastModifiedField;
            }
            set
            {
                this.lastModifiedField = value;
                this.RaisePropertyChanged("LastModified");
            }
        }

        [XmlElement(Order = 1)]
        public string ETag
        {
            get
            {
                return this.eTagField;
            }
            set
            {
                this.eTagField = value;
                this.RaisePropertyChanged("ETag");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.0.30319.1")]
    [XmlType(Namespace = "http://s3.amazonaws.com/doc/2006-03-01/")]
    public class LoggingSettings : INotifyPropertyChanged
    {
        private string targetBucketField;

        private string targetPrefixField;

        private Grant[] targetGrantsField;

        [XmlElement(Order = 0)]
        public string TargetBucket
        {
            get
            {
                return this.targetBucketField;
            }
            set
            {
                this.targetBucketField = value;
                this.RaisePropertyChanged("TargetBucket");
            }
        }

        [XmlElement(Order = 1)]
        public string TargetPrefix
        {
            get
            {
                return this.targetPrefixField;
            }
            set
            {
                this.targetPrefixField = value;
                this.RaisePropertyChanged("TargetPrefix");
            }
        }

        [XmlArray(Order = 2)]
        [XmlArrayItem(IsNullable = false)]
        public Grant[] TargetGrants
        {
            get
            {
                return this.targetGrantsField;
            }
            set
            {
                this.targetGrantsField = value;
                this.RaisePropertyChanged("TargetGrants");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.0.30319.1")]
    [XmlType(Namespace = "http://s3.amazonaws.com/doc/2006-03-01/")]
    public class BucketLoggingStatus : INotifyPropertyChanged
    {
        private LoggingSettings loggingEnabledField;

        [XmlElement(Order = 0)]
        public LoggingSettings LoggingEnabled
        {
            get
            {
                return this.loggingEnabledField;
            }
            set
            {
                this.loggingEnabledField = value;
                this.RaisePropertyChanged("LoggingEnabled");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.0.30319.1")]
    [XmlType(Namespace = "http://s3.amazonaws.com/doc/2006-03-01/")]
    public class ListAllMyBucketsEntry : INotifyPropertyChanged
    {
        private string nameField;

        private DateTime creationDateField;

        [XmlElement(Order = 0)]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }

        [XmlElement(Order = 1)]
        public DateTime CreationDate
        {
            get
            {
                return this.creationDateField;
            }
            set
            {
                this.creationDateField = value;
                this.RaisePropertyChanged("CreationDate");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Xml", "4.0.30319.1")]
    [XmlType(Namespace = "http://s3.amazonaws.com/doc/2006-03-01/")]
    public class ListAllMyBucketsResult : INotifyPropertyChanged
    {
        private CanonicalUser ownerField;

        private ListAllMyBucketsEntry[] bucketsField;

        [XmlElement(Order = 0)]
        public CanonicalUser Owner
        {
            get
            {
                return this.ownerField;
            }
            set
            {
                this.ownerField = value;
                this.RaisePropertyChanged("Owner");
            }
        }

        [XmlArray(Order = 1)]
        [XmlArrayItem("Bucket", IsNullable = false)]
        public ListAllMyBucketsEntry[] Buckets
        {
            get
            {
                return this.bucketsField;
            }
            set
            {
                this.bucketsField = value;
                this.RaisePropertyChanged("Buckets");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
