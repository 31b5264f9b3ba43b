namespace Calbelia.Harmony.Web.Data.Web
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// AccountProperties class contains personal information about a particular Account.
    /// </summary>
    public class AccountProperties : INotifyPropertyChanged
    {
        private CountryType m_Country;

        private string m_Email;

        private string m_FirstName;

        private string m_LastName;

        private string m_ZipCode;

        private bool m_ContactMe;

        private string m_UserKeyField;

        private string m_AnonymizedEmail;

        private bool m_IsPolicyAccepted;

        private string m_RemoteLanguage;

        private string m_TimeZone;

        private string m_ConfigVersion;

        private string m_UserTimeZone;

        /// <summary>
        /// The lifted != on double? treats null as different from every number, including 0, so
        /// clearing a set coordinate raises a change and so does setting 0 over null.
        /// </summary>
        private double? m_Latitude;

        private double? m_Longitude;

        private string m_InstallerId;

        private string m_AdditionalDetails;

        /// <summary>
        /// This password is separate from Account.Password, which is an independent auto-property.
        /// </summary>
        private string m_Password;

        private DateTime? m_LatestSLAAcceptedDate;

        /// <summary>
        /// Nullable, so an unanswered consent stays distinct from an explicit false, and setting
        /// false over null raises a change.
        /// </summary>
        private bool? m_DataConsent;

        /// <summary>
        /// Gets or sets the anonymized email.
        /// </summary>
        /// <value>
        /// The anonymized email.
        /// </value>
        [DataMember]
        public string AnonymizedEmail
        {
            get
            {
                return this.m_AnonymizedEmail;
            }

            set
            {
                if (this.m_AnonymizedEmail != value)
                {
                    this.m_AnonymizedEmail = value;
                    this.OnPropertyChanged("AnonymizedEmail");
                }
            }
        }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>
        /// The country.
        /// </value>
        [DataMember]
        public CountryType CountryType
        {
            get
            {
                return this.m_Country;
            }

            set
            {
                // Enum values compare by their underlying number.
                if (this.m_Country != value)
                {
                    this.m_Country = value;
                    this.OnPropertyChanged("CountryType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        [DataMember]
        public string Email
        {
            get
            {
                return this.m_Email;
            }

            set
            {
                // Account.Email reads and writes this field, so a change made here shows in
                // Account.Email, but Account itself raises no "Email" event in that case.
                if (this.m_Email != value)
                {
                    this.m_Email = value;
                    this.OnPropertyChanged("Email");
                }
            }
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        [DataMember]
        public string FirstName
        {
            get
            {
                return this.m_FirstName;
            }

            set
            {
                if (this.m_FirstName != value)
                {
                    this.m_FirstName = value;
                    this.OnPropertyChanged("FirstName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        [DataMember]
        public string LastName
        {
            get
            {
                return this.m_LastName;
            }

            set
            {
                if (this.m_LastName != value)
                {
                    this.m_LastName = value;
                    this.OnPropertyChanged("LastName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the postal code.
        /// </summary>
        /// <value>The postal code.</value>
        [DataMember]
        public string ZipCode
        {
            get
            {
                return this.m_ZipCode;
            }

            set
            {
                if (this.m_ZipCode != value)
                {
                    this.m_ZipCode = value;
                    this.OnPropertyChanged("ZipCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the remote language.
        /// </summary>
        /// <value>
        /// The remote language.
        /// </value>
        [DataMember(IsRequired = false)]
        public string RemoteLanguage
        {
            get
            {
                return this.m_RemoteLanguage;
            }

            set
            {
                if (this.m_RemoteLanguage != value)
                {
                    this.m_RemoteLanguage = value;
                    this.OnPropertyChanged("RemoteLanguage");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ContactMe.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if ContactMe; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ContactMe
        {
            get
            {
                return this.m_ContactMe;
            }

            set
            {
                if (this.m_ContactMe != value)
                {
                    this.m_ContactMe = value;
                    this.OnPropertyChanged("ContactMe");
                }
            }
        }

        /// <summary>
        /// Gets or sets the user key.
        /// </summary>
        /// <value>The user key.</value>
        [DataMember]
        public string UserKey
        {
            get
            {
                return this.m_UserKeyField;
            }

            set
            {
                if (this.m_UserKeyField != value)
                {
                    this.m_UserKeyField = value;
                    this.OnPropertyChanged("UserKey");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account property TimeZone.
        /// </summary>
        /// <value>
        /// The account property TimeZone.
        /// </value>
        [DataMember]
        public string TimeZone
        {
            get
            {
                return this.m_TimeZone;
            }

            set
            {
                // This TimeZone is independent of Account.TimeZone, and each holds its own value.
                if (this.m_TimeZone != value)
                {
                    this.m_TimeZone = value;
                    this.OnPropertyChanged("TimeZone");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account property UserTimeZone.
        /// </summary>
        /// <value>
        /// The account property UserTimeZone.
        /// </value>
        [DataMember]
        public string UserTimeZone
        {
            get
            {
                return this.m_UserTimeZone;
            }

            set
            {
                // This UserTimeZone is independent of Account.UserTimeZone.
                if (this.m_UserTimeZone != value)
                {
                    this.m_UserTimeZone = value;
                    this.OnPropertyChanged("UserTimeZone");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsPolicyAccepted.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if Privacy policy has been accepted; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsPolicyAccepted
        {
            get
            {
                return this.m_IsPolicyAccepted;
            }

            set
            {
                if (this.m_IsPolicyAccepted != value)
                {
                    this.m_IsPolicyAccepted = value;
                    this.OnPropertyChanged("IsPolicyAccepted");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account property Latitude.
        /// </summary>
        /// <value>
        /// The account property Latitude.
        /// </value>
        [DataMember]
        public double? Latitude
        {
            get
            {
                return this.m_Latitude;
            }

            set
            {
                if (this.m_Latitude != value)
                {
                    this.m_Latitude = value;
                    this.OnPropertyChanged("Latitude");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account property Longitude.
        /// </summary>
        /// <value>
        /// The account property Longitude.
        /// </value>
        [DataMember]
        public double? Longitude
        {
            get
            {
                return this.m_Longitude;
            }

            set
            {
                if (this.m_Longitude != value)
                {
                    this.m_Longitude = value;
                    this.OnPropertyChanged("Longitude");
                }
            }
        }

        /// <summary>
        /// Gets or sets the account property ConfigVersion.
        /// </summary>
        /// <value>
        /// The account property ConfigVersion.
        /// </value>
        [DataMember]
        public string ConfigVersion
        {
            get
            {
                return this.m_ConfigVersion;
            }

            set
            {
                // This ConfigVersion is independent of Account.ConfigVersion.
                if (this.m_ConfigVersion != value)
                {
                    this.m_ConfigVersion = value;
                    this.OnPropertyChanged("ConfigVersion");
                }
            }
        }

        /// <summary>
        /// Gets or sets the organization id
        /// </summary>
        /// <value>
        /// The id of the organization
        /// </value>
        [DataMember]
        public string InstallerId
        {
            get
            {
                return this.m_InstallerId;
            }

            set
            {
                if (this.m_InstallerId != value)
                {
                    this.m_InstallerId = value;
                    this.OnPropertyChanged("InstallerId");
                }
            }
        }

        /// <summary>
        /// Gets or sets additional details
        /// </summary>
        /// <value>
        /// Additional details for the usage of the organization.
        /// </value>
        [DataMember]
        public string AdditionalDetails
        {
            get
            {
                return this.m_AdditionalDetails;
            }

            set
            {
                if (this.m_AdditionalDetails != value)
                {
                    this.m_AdditionalDetails = value;
                    this.OnPropertyChanged("AdditionalDetails");
                }
            }
        }     

        /// <summary>
        /// Gets or sets the account password.
        /// </summary>
        /// <value>
        /// The account property password.
        /// </value>
        [DataMember]
        public string Password
        {
            get
            {
                return this.m_Password;
            }

            set
            {
                if (this.m_Password != value)
                {
                    this.m_Password = value;
                    this.OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Gets or sets the latest SLA that was accepted.
        /// </summary>
        /// <value>
        /// The date the latest SLA was accepted.
        /// </value>
        [DataMember]
        public DateTime? LatestSLAAcceptedDate
        {
            get
            {
                return this.m_LatestSLAAcceptedDate;
            }

            set
            {
                // DateTime equality compares ticks only, so a UTC and a local value with the same
                // ticks count as equal and raise nothing. Null against any date is a change.
                if (this.m_LatestSLAAcceptedDate != value)
                {
                    this.m_LatestSLAAcceptedDate = value;
                    this.OnPropertyChanged("LatestSLAAcceptedDate");
                }
            }
        }

        public bool? DataConsent
        {
            get
            {
                return this.m_DataConsent;
            }

            set
            {
                if (this.m_DataConsent != value)
                {
                    this.m_DataConsent = value;
                    this.OnPropertyChanged("DataConsent");
                }
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
