/*
 * Defines serializable data classes for device search requests and responses, IP-scan device
 * lookups, prioritized capabilities and teaching and learned commands. Each class raises its own
 * PropertyChanged event from its property setters so that bound views refresh. Every class keeps
 * its state in private backing fields, and no state is shared between classes. Results nest:
 * DeviceSearchResponse holds a GlobalDevicesSearchResult, which holds a collection of
 * PublicDeviceSearchMatch, and LearnedCommand holds a KeyCode. Setters differ in how they skip the
 * event: some compare by reference, some by value, and some raise it on every assignment.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.Attributes;


namespace Calbelia.Harmony.Web.Data.Web
#pragma warning disable 1591
{
	/// <summary>
	/// Serialized member names are qualified by this namespace string, so the other side of the
	/// exchange must use the same namespace for the data to bind. Only properties marked DataMember
	/// take part in data contract serialization.
	/// </summary>
	[global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class IPScanDeviceSearchRequest: INotifyPropertyChanged
    {
		/// <summary>
		/// Each backing field holds whatever its property was given, null included; nothing here
		/// trims or validates the text.
		/// </summary>
		private string DeviceClassField;
		
		private string ManufacturerField;
		
		private string ModelNameField;
		
		private string ModelNumberField;
		
		private string FriendlyNameField;
		
		private string SerialNumberField;
		
		private string IpAddressField;
		
		private string ServiceTypeField;
		
		private string UsnField;
		
		private string IdField;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Id
    	{
			get
			{
				return this.IdField;
			}
			set
			{
				// ReferenceEquals compares string instances, not their text. Assigning a new
				// string with the same characters as the current value still stores it and raises
				// Id. Assigning the same instance, or null when the field is already null, raises
				// nothing.
				if ((object.ReferenceEquals(IdField, value) != true))
				{
					this.IdField = value;
					// The string must match the property name exactly, because listeners look up
					// the property by this name. If the property is renamed and this string is
					// not, bound views stop refreshing for it.
					this.RaisePropertyChanged("Id");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string DeviceClass
    	{
			get
			{
				return this.DeviceClassField;
			}
			set
			{
				if ((object.ReferenceEquals(DeviceClassField, value) != true))
				{
					this.DeviceClassField = value;
					this.RaisePropertyChanged("DeviceClass");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Manufacturer
    	{
			get
			{
				return this.ManufacturerField;
			}
			set
			{
				if ((object.ReferenceEquals(ManufacturerField, value) != true))
				{
					this.ManufacturerField = value;
					this.RaisePropertyChanged("Manufacturer");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ModelName
    	{
			get
			{
				return this.ModelNameField;
			}
			set
			{
				if ((object.ReferenceEquals(ModelNameField, value) != true))
				{
					this.ModelNameField = value;
					this.RaisePropertyChanged("ModelName");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ModelNumber
    	{
			get
			{
				return this.ModelNumberField;
			}
			set
			{
				if ((object.ReferenceEquals(ModelNumberField, value) != true))
				{
					this.ModelNumberField = value;
					this.RaisePropertyChanged("ModelNumber");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string FriendlyName
		{
			get
			{
				return this.FriendlyNameField;
			}
			set
			{
				if ((object.ReferenceEquals(FriendlyNameField, value) != true))
				{
					this.FriendlyNameField = value;
					this.RaisePropertyChanged("FriendlyName");
				}
			}
		}
		
		/// <summary>
		/// Kept as plain text with no parsing, so a malformed address is stored and serialized
		/// unchanged.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string IpAddress
		{
			get
			{
				return this.IpAddressField;
			}
			set
			{
				if ((object.ReferenceEquals(IpAddressField, value) != true))
				{
					this.IpAddressField = value;
					this.RaisePropertyChanged("IpAddress");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ServiceType
		{
			get
			{
				return this.ServiceTypeField;
			}
			set
			{
				if ((object.ReferenceEquals(ServiceTypeField, value) != true))
				{
					this.ServiceTypeField = value;
					this.RaisePropertyChanged("ServiceType");
				}
			}
		}
		
		/// <summary>
		/// This property is named Usn, while DeviceSearchResponse names the same kind of value USN.
		/// Data member names default to property names, so the two serialize under different
		/// element names.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Usn
		{
			get
			{
				return this.UsnField;
			}
			set
			{
				if ((object.ReferenceEquals(UsnField, value) != true))
				{
					this.UsnField = value;
					this.RaisePropertyChanged("Usn");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string SerialNumber
		{
			get
			{
				return this.SerialNumberField;
			}
			set
			{
				if ((object.ReferenceEquals(SerialNumberField, value) != true))
				{
					this.SerialNumberField = value;
					this.RaisePropertyChanged("SerialNumber");
				}
			}
		}
		
		/// <summary>
		/// This event stays null until a listener subscribes, and RaisePropertyChanged checks for
		/// that before invoking it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName)
		{
			// Copying the delegate to a local makes the null check and the call use the same
			// invocation list. Without the copy, a listener detaching on another thread between
			// the two steps could leave a null to be called.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DeviceSearchResponse: INotifyPropertyChanged
    {
        
		private string m_Manufacturer;

		private string m_ModelNumber;

		private string m_Usn;

		/// <summary>
		/// Holds the nested outcome of a search, whose status and match list live on
		/// GlobalDevicesSearchResult rather than on this response.
		/// </summary>
		private GlobalDevicesSearchResult m_GlobalDeviceSearchResult;

		private string IdField;

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Id
        {
			get
			{
				return this.IdField;
			}
			// Unlike IPScanDeviceSearchRequest, the setters in this class do no comparison. They
			// raise PropertyChanged on every assignment, even when the same value is set again.
			set
            {
				this.IdField = value;
				this.RaisePropertyChanged("Id");
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Manufacturer
    	{
			get
			{
				return this.m_Manufacturer;
			}
			set
			{
				this.m_Manufacturer = value;
				this.RaisePropertyChanged("Manufacturer");
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ModelNumber
    	{
			get
			{
				return this.m_ModelNumber;
			}
			set
			{
				this.m_ModelNumber = value;
				this.RaisePropertyChanged("ModelNumber");
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public GlobalDevicesSearchResult GlobalDeviceSearchResult
		{
			get
			{
				return this.m_GlobalDeviceSearchResult;
			}
			set
			{
				this.m_GlobalDeviceSearchResult = value;
				this.RaisePropertyChanged("GlobalDeviceSearchResult");
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string USN
		{
			get
			{
				return this.m_Usn;
			}
			set
			{
				this.m_Usn = value;
				// The event name is USN, matching the property, so listeners must not look for Usn
				// here.
				this.RaisePropertyChanged("USN");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DeviceSearchRequest: INotifyPropertyChanged
    {
        
		private string m_Manufacturer;

		private string m_ModelNumber;

		private DeviceType m_DeviceType;

		private GlobalDeviceSearchType m_SearchType;

		/// <summary>
		/// This is a plain int that stays 0 until it is set. No range check is made, so zero or
		/// negative counts are stored and sent as given.
		/// </summary>
		private int m_MaxResults;

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Manufacturer
    	{
			get
			{
				return this.m_Manufacturer;
			}
			set
			{
				this.m_Manufacturer = value;
				this.RaisePropertyChanged("Manufacturer");
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string ModelNumber
    	{
			get
			{
				return this.m_ModelNumber;
			}
			set
			{
				this.m_ModelNumber = value;
				this.RaisePropertyChanged("ModelNumber");
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public DeviceType DeviceType
		{
			get
			{
				return this.m_DeviceType;
			}
			set
			{
				this.m_DeviceType = value;
				this.RaisePropertyChanged("DeviceType");
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public GlobalDeviceSearchType SearchType
		{
			get
			{
				return this.m_SearchType;
			}
			set
			{
				// As in DeviceSearchResponse, this setter always raises its event, so repeated
				// assignments of one search type notify listeners each time.
				this.m_SearchType = value;
				this.RaisePropertyChanged("SearchType");
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int MaxResults
		{
			get
			{
				return this.m_MaxResults;
			}
			set
			{
				this.m_MaxResults = value;
				this.RaisePropertyChanged("MaxResults");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class PrioritizedDeviceCapability : INotifyPropertyChanged
    {
        /// <summary>
        /// Both fields start at their type defaults and are changed only through the properties
        /// below, each of which raises its own event.
        /// </summary>
        DeviceCapabilityType m_DeviceCapability;
        int m_Priority;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DeviceCapabilityType DeviceCapability
        {
            get { return m_DeviceCapability; }
            set
            {
                m_DeviceCapability = value;
                OnPropertyChanged("DeviceCapability");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Priority
        {
            get { return m_Priority; }
            set
            {
                m_Priority = value;
                // The event is raised even if the priority is unchanged; setting 5 twice produces
                // two notifications.
                OnPropertyChanged("Priority");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This property has no DataMember attribute, so data contract serialization leaves it out.
        /// On a received object it keeps its default value.
        /// </summary>
        DeviceType m_DeviceType;

        // the platform's prioritized capability holds no device type: not converted to it
        [NonWebConvertable]
        public DeviceType DeviceType
        {
            get { return m_DeviceType; }
            set
            {
                m_DeviceType = value;
                OnPropertyChanged("DeviceType");
            }
        }
    }

	[global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class GetAllTeachingCommandsResult: INotifyPropertyChanged
    {
		
		private GetAllTeachingCommandsStatus m_Status;
		
		private ObservableCollection<CommandToLearn> m_CommandsToLearn;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public GetAllTeachingCommandsStatus Status
    	{
			get
			{
				return this.m_Status;
			}
			set
			{
				// The status is compared with !=, so the event fires only when the new status
				// differs under its type's equality.
				if ((this.m_Status != value))
				{
					this.m_Status = value;
					this.OnPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public ObservableCollection<CommandToLearn> CommandsToLearn
    	{
			get
			{
				return this.m_CommandsToLearn;
			}
			set
			{
				// ObservableCollection does not overload !=, so this is a reference test. Setting
				// the same collection again after editing its items raises nothing here; item
				// changes reach listeners only through the collection's own CollectionChanged
				// event.
				if ((this.m_CommandsToLearn != value))
				{
					this.m_CommandsToLearn = value;
					this.OnPropertyChanged("CommandsToLearn");
				}
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class GlobalDevicesSearchResult: INotifyPropertyChanged
    {
        
		private GlobalDevicesSearchStatus m_Status;

		/// <summary>
		/// The match list is replaced as a whole through Matches. Adding to or removing from it in
		/// place does not pass through the setter.
		/// </summary>
		private ObservableCollection<PublicDeviceSearchMatch> MatchesField;

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public GlobalDevicesSearchStatus Status
		{
			get
			{
				return this.m_Status;
			}
			set
			{
				if ((this.m_Status != value))
				{
					this.m_Status = value;
					this.RaisePropertyChanged("Status");
				}
			}
		}

		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public ObservableCollection<PublicDeviceSearchMatch> Matches
    	{
			get
			{
				return this.MatchesField;
			}
			set
			{
				// This is a reference check, as for the collection in
				// GetAllTeachingCommandsResult: passing the same instance back, even after its
				// contents changed, raises no Matches event.
				if ((object.ReferenceEquals(MatchesField, value) != true))
				{
					this.MatchesField = value;
					this.RaisePropertyChanged("Matches");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class KeyCode : INotifyPropertyChanged
    {
        /// <summary>
        /// Both fields are null until set, and a KeyCode with null Code and Protocol serializes
        /// with both members empty.
        /// </summary>
        string m_Code;
        string m_Protocol;

        [DataMember]
        public string Code
        {
            get
            {
                return m_Code;
            }
            set
            {
                // For strings, != compares contents. So assigning a new string equal in text to
                // the current one raises no event, unlike the ReferenceEquals checks in
                // IPScanDeviceSearchRequest.
                if (m_Code != value)
                {
                    m_Code = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        [DataMember]
        public string Protocol
        {
            get
            {
                return m_Protocol;
            }
            set
            {
                if (m_Protocol != value)
                {
                    m_Protocol = value;
                    OnPropertyChanged("Protocol");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }


	[global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class LearnedCommand : INotifyPropertyChanged
    {
        
        /// <summary>
        /// Only KeyCode, Name and Status carry DataMember. RawIr is held locally and is not part of
        /// the serialized form.
        /// </summary>
        private KeyCode m_KeyCode;
        private string m_RawIr;
        private string m_Name;
        private LearnedCommandStatus m_Status;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public KeyCode KeyCode
        {
            get
            {
                return m_KeyCode;
            }
            set
            {
                // KeyCode defines no equality operator, so this is a reference test. Changing Code
                // on the KeyCode already held raises KeyCode's own PropertyChanged, not this
                // class's KeyCode event.
                if (m_KeyCode != value)
                {
                    m_KeyCode = value;
                    OnPropertyChanged("KeyCode");
                }
            }
        }

        /// <summary>
        /// Without DataMember this value is left out of data contract serialization, so a
        /// deserialized LearnedCommand has RawIr null until it is set locally.
        /// </summary>
        [NonWebConvertable]
        public string RawIr
        {
            get
            {
                return m_RawIr;
            }
            set
            {
                if (m_RawIr != value)
                {
                    m_RawIr = value;
                    OnPropertyChanged("RawIr");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				// String comparison here is by value, so renaming to identical text does not
				// notify listeners.
				if ((this.m_Name != value))
				{
					this.m_Name = value;
					this.OnPropertyChanged("Name");
				}
			}
		}


		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public LearnedCommandStatus Status
		{
			get
			{
				return this.m_Status;
			}
			set
			{
				// The event fires only when the status actually changes under its type's equality,
				// so repeated assignments of one status raise a single notification.
				if ((this.m_Status != value))
				{
					this.m_Status = value;
					this.OnPropertyChanged("Status");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This method is virtual so a derived class can override it to react to each change before
		/// or instead of raising the event.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
