/*
 * Defines data classes for device operations, ids and language-detection results. Every property
 * follows one pattern: the setter compares the incoming value with its backing field, and on a
 * difference stores it and passes the property name to OnPropertyChanged. Most classes carry a
 * DataContract attribute, and only their DataMember-marked properties take part in data-contract
 * serialization. Several id classes add no members and exist only as distinct types derived from
 * AbstractId or AbstractDeviceId. The kind of comparison each setter makes depends on the
 * property's type, which decides when a notification fires.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Declares INotifyPropertyChanged itself. The setters call OnPropertyChanged, which this class
    /// does not define.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class UpdateAdditionalControlTypeOperation : UpdateOperation, INotifyPropertyChanged
    {
        #region Members

        DeviceId m_DeviceId;
        ControlType m_ControlType;
        string m_RegionalCharset;
        #endregion Members
        [DataMember]
        public DeviceId DeviceId
        {
            get
            {
                return m_DeviceId;
            }
            set
            {
                // Whether this is a reference or value check depends on whether DeviceId overloads
                // the != operator.
                if ((this.m_DeviceId != value))
                {
                    this.m_DeviceId = value;
                    this.OnPropertyChanged("DeviceId");
                }
            }
        }

        [DataMember]
        public ControlType AdditionalControlType
        {
            get
            {
                return m_ControlType;
            }
            set
            {
                if ((this.m_ControlType != value))
                {
                    this.m_ControlType = value;
                    this.OnPropertyChanged("AdditionalControlType");
                }
            }
        }

        /// <summary>
        /// This property has no DataMember attribute, so DataContractSerializer leaves it out even
        /// though the class is a DataContract. String != compares contents, so assigning an equal
        /// string in a new instance does not notify.
        /// </summary>
        public string RegionalCharset
        {
            get
            {
                return m_RegionalCharset;
            }
            set
            {
                if (m_RegionalCharset != value)
                {
                    m_RegionalCharset = value;
                    OnPropertyChanged("RegionalCharset");
                }
            }
        }
    }

    /// <summary>
    /// Has no members of its own. Its type alone tells this id apart from other AbstractId kinds.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class FunctionId : AbstractId
    {
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class GlobalDeviceVersionId : AbstractId
    {
        private bool IsDefaultField;
        private long VersionIdField;

        [DataMember]
        public bool IsDefault
        {
            get
            {
                return this.IsDefaultField;
            }
            set
            {
                // Bool Equals compares by value. Setting true while the field is already true
                // stores nothing and raises no notification.
                if ((this.IsDefaultField.Equals(value) != true))
                {
                    this.IsDefaultField = value;
                    this.OnPropertyChanged("IsDefault");
                }
            }
        }

        [DataMember]
        public long VersionId
        {
            get
            {
                return this.VersionIdField;
            }
            set
            {
                // For example, with VersionIdField at 5, assigning 5 does nothing, while assigning
                // 6 stores 6 and reports "VersionId".
                if ((this.VersionIdField.Equals(value) != true))
                {
                    this.VersionIdField = value;
                    this.OnPropertyChanged("VersionId");
                }
            }
        }
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class HouseholdId : AbstractId
    {
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DetectLanguageForMultiCodeDeviceResult : DeviceManager.DetectLanguageResultBase
    {
        /// <summary>
        /// Holds the language version id for a multi-code device result. The base
        /// DetectLanguageResultBase is nested in DeviceManager.
        /// </summary>
        private GlobalLanguageVersionId m_GlobalLanguageVersionId;

        [DataMember]
        public GlobalLanguageVersionId GlobalLanguageVersionId
        {
            get { return m_GlobalLanguageVersionId; }
            set
            {
                if (m_GlobalLanguageVersionId != value)
                {
                    m_GlobalLanguageVersionId = value;
                    OnPropertyChanged("GlobalLanguageVersionId");
                }
            }
        }
    }

    /// <summary>
    /// This class lacks a DataContract attribute, unlike GlobalDeviceId, from which it derives.
    /// Declaring it before its base is fine in C#.
    /// </summary>
    public class PrivateGlobalDeviceId : GlobalDeviceId
    {
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class GlobalDeviceId : AbstractDeviceId
    {
    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DetectLanguageResult : DeviceManager.DetectLanguageResultBase
    {
        private UpdateLanguageOperation m_UpdateLanguageOperation;
        private GlobalLanguageVersionId m_BestLanguage;

        [DataMember]
        public UpdateLanguageOperation UpdateLanguageOperation
        {
            get { return m_UpdateLanguageOperation; }
            set
            {
                if (m_UpdateLanguageOperation != value)
                {
                    m_UpdateLanguageOperation = value;
                    OnPropertyChanged("UpdateLanguageOperation");
                }
            }
        }

        /// <summary>
        /// Not marked DataMember, so it is excluded from data-contract serialization, while
        /// UpdateLanguageOperation above is included.
        /// </summary>
        public GlobalLanguageVersionId BestLanguage
        {
            get { return m_BestLanguage; }
            set
            {
                if (m_BestLanguage != value)
                {
                    m_BestLanguage = value;
                    OnPropertyChanged("BestLanguage");
                }
            }
        }
    }

    /// <summary>
    /// Has no DataContract attribute. VersionId uses value comparison, so repeating the current
    /// number raises no notification.
    /// </summary>
    public class GlobalLanguageVersionId : AbstractId
    {
        private long m_VersionId;

        public long VersionId
        {
            get { return m_VersionId; }
            set
            {
                if ((this.m_VersionId.Equals(value) != true))
                {
                    this.m_VersionId = value;
                    this.OnPropertyChanged("VersionId");
                }
            }
        }
    }

    /// <summary>
    /// Has no DataContract attribute. Four of its properties are tagged with HPPropertyName, each
    /// carrying its own property name.
    /// </summary>
    public class UpdateLanguageOperation : DeviceManagerOperation
    {
        DeviceId m_DeviceId;
        /// <summary>
        /// Typed as AbstractId, so any id subclass defined here, such as FunctionId or HouseholdId,
        /// can be stored.
        /// </summary>
        AbstractId m_Object;
        GlobalLanguageVersionId m_GlobalLanguageVersionId;
        ObservableCollection<String> m_RequiredCommands;
        /// <summary>
        /// The two state fields are plain ints that default to 0. They change only when a different
        /// number is assigned.
        /// </summary>
        int m_DeviceState;
        int m_DeviceSetupState;


        public DeviceId DeviceId
        {
            get
            {
                return this.m_DeviceId;
            }
            set
            {
                if ((this.m_DeviceId != value))
                {
                    this.m_DeviceId = value;
                    this.OnPropertyChanged("DeviceId");
                }
            }
        }

        public AbstractId Object
        {
            get
            {
                return this.m_Object;
            }
            set
            {
                if ((this.m_Object != value))
                {
                    this.m_Object = value;
                    this.OnPropertyChanged("Object");
                }
            }
        }

        [HPPropertyName("GlobalLanguageVersionId")]
        public GlobalLanguageVersionId GlobalLanguageVersionId
        {
            get
            {
                return this.m_GlobalLanguageVersionId;
            }
            set
            {
                if ((this.m_GlobalLanguageVersionId != value))
                {
                    this.m_GlobalLanguageVersionId = value;
                    this.OnPropertyChanged("GlobalLanguageVersionId");
                }
            }
        }

        [HPPropertyName("RequiredCommands")]
        public System.Collections.ObjectModel.ObservableCollection<string> RequiredCommands
        {
            get
            {
                return this.m_RequiredCommands;
            }
            set
            {
                // ObservableCollection does not overload !=, so this check compares references.
                // Replacing the list with an equal copy notifies, but calling Add on the current
                // list bypasses this setter.
                if ((this.m_RequiredCommands != value))
                {
                    this.m_RequiredCommands = value;
                    this.OnPropertyChanged("RequiredCommands");
                }
            }
        }

        [HPPropertyName("DeviceState")]
        public int DeviceState
        {
            get
            {
                return this.m_DeviceState;
            }
            set
            {
                if ((this.m_DeviceState != value))
                {
                    this.m_DeviceState= value;
                    this.OnPropertyChanged("DeviceState");
                }
            }
        }

        [HPPropertyName("DeviceSetupState")]
        public int DeviceSetupState
        {
            get
            {
                return this.m_DeviceSetupState;
            }
            set
            {
                if ((this.m_DeviceSetupState != value))
                {
                    this.m_DeviceSetupState = value;
                    this.OnPropertyChanged("DeviceSetupState");
                }
            }
        }

    }

    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class CreateOperation : DeviceManagerOperation
    {
        /// <summary>
        /// The three object-typed properties compare with != on object, which is reference
        /// equality. Assigning a long 7 twice boxes two separate objects, so each assignment stores
        /// the value and notifies again.
        /// </summary>
        private object m_ReturnIdAsKey;
        [DataMember]
        public object ReturnIdAsKey
        {
            get
            {
                return this.m_ReturnIdAsKey;
            }
            set
            {
                if ((this.m_ReturnIdAsKey != value))
                {
                    this.m_ReturnIdAsKey = value;
                    this.OnPropertyChanged("ReturnIdAsKey");
                }
            }
        }
        
        /// <summary>
        /// Same reference-equality rule as ReturnIdAsKey. A string key equal in content but held in
        /// a different instance still counts as a change.
        /// </summary>
        private object m_ReturnObjectAsKey;
        [DataMember]
        public object ReturnObjectAsKey
        {
            get
            {
                return this.m_ReturnObjectAsKey;
            }
            set
            {
                if ((this.m_ReturnObjectAsKey != value))
                {
                    this.m_ReturnObjectAsKey = value;
                    this.OnPropertyChanged("ReturnObjectAsKey");
                }
            }
        }

        private object m_TemporaryId;
        [DataMember]
        public object TemporaryId
        {
            get
            {
                return this.m_TemporaryId;
            }
            set
            {
                // The same applies here. Re-assigning a boxed value type always notifies, while
                // re-assigning the very same reference does not.
                if(this.m_TemporaryId != value)
                {
                    this.m_TemporaryId = value;
                    this.OnPropertyChanged("TemporaryId");
                }
            }
        }

    }
}
