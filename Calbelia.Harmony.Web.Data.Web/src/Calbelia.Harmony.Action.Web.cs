/*
 * Represents one selectable input of a device as a data-contract object with change notification,
 * holding its action fields, the IR actions it runs, and ordering and status flags. Every setter
 * stores a value only when it differs from the current one and then raises PropertyChanged with
 * the property's name. Strings and the Actions collection are compared by reference in that check.
 * The properties without DataMember, such as InputOrder, IsOnline and InputName, are not part of
 * the serialized contract named Input. IsTunerInput classifies an input by its name and its
 * device's type, and CompareTo orders inputs by InputOrder when they are sorted.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
	using System.Runtime.Serialization;
	using System;
	using System.Linq;
	
	
	/// <summary>
	/// KnownType lets the data-contract serializer accept a UserInputNone instance wherever a
	/// UserInput is expected.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name="Input", Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
	[System.Runtime.Serialization.KnownTypeAttribute(typeof(Calbelia.Harmony.Web.Data.Web.GlobalDeviceManager.UserInputNone))]
	public class UserInput : object, System.ComponentModel.INotifyPropertyChanged, System.IComparable
	{
		
		/// <summary>
		/// Three-state flag: null means unset and is kept apart from false, and the setter treats
		/// null replaced by null as no change.
		/// </summary>
		private System.Nullable<bool> IsAutoSwitchField;
		
		private long IdField;

        private int m_ActionId;
        /// <summary>
        /// Defaults to 0, so inputs that are never given an order compare equal in CompareTo and
        /// have no defined relative order after a sort.
        /// </summary>
        private int m_InputOrder = 0;
        private bool m_IsActiveInput = false;
        private bool m_IsOnline = false;
        private string m_InputName;
        private bool m_HasAdditionalActions = false;
        private int m_PressDuration;
        private int m_DevActionType;
        private string m_ActionName;
        private string m_StateName;
        private string m_StateValue;
        private System.Collections.ObjectModel.ObservableCollection<AbstractIRAction> m_Actions;
        private int m_ActionSetTypeId;

		public UserInput()
		{
			// Every input built through this constructor starts with an empty, non-null Actions
			// collection, so callers can add actions without a null check.
			this.Actions = new System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction>();
		}

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActionId
        {
            get
            {
                return this.m_ActionId;
            }
            set
            {
                // Value types compare by value, so assigning the current number again raises no
                // notification.
                if ((this.m_ActionId.Equals(value) != true))
                {
                    this.m_ActionId = value;
                    this.OnPropertyChanged("ActionId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual int DevActionType
        {
            get
            {
                return this.m_DevActionType;
            }
            set
            {
                if ((this.m_DevActionType.Equals(value) != true))
                {
                    this.m_DevActionType = value;
                    this.OnPropertyChanged("DevActionType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActionName
        {
            get
            {
                return this.m_ActionName;
            }
            set
            {
                // Compares by reference, not content: an equal string held in a different instance
                // is still stored and raises ActionName, while the same instance raises nothing.
                // StateName, StateValue and InputName use the same check.
                if ((object.ReferenceEquals(this.m_ActionName, value) != true))
                {
                    this.m_ActionName = value;
                    this.OnPropertyChanged("ActionName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateName
        {
            get
            {
                return this.m_StateName;
            }
            set
            {
                if ((object.ReferenceEquals(this.m_StateName, value) != true))
                {
                    this.m_StateName = value;
                    this.OnPropertyChanged("StateName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StateValue
        {
            get
            {
                return this.m_StateValue;
            }
            set
            {
                if ((object.ReferenceEquals(this.m_StateValue, value) != true))
                {
                    this.m_StateValue = value;
                    this.OnPropertyChanged("StateValue");
                }
            }
        }
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int PressDuration
		{
			get
			{
				return this.m_PressDuration;
			}
			set
			{
				if ((this.m_PressDuration.Equals(value) != true))
				{
					this.m_PressDuration = value;
					this.OnPropertyChanged("PressDuration");
				}
			}
		}

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual System.Collections.ObjectModel.ObservableCollection<AbstractIRAction> Actions
        {
            get
            {
                return this.m_Actions;
            }
            set
            {
                // The != here compares references, so only a different collection object raises
                // Actions. Adding or removing items in the current collection does not raise it.
                if ((this.m_Actions != value))
                {
                    this.m_Actions = value;
                    this.OnPropertyChanged("Actions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasAdditionalActions
        {
            get
            {
                return this.m_HasAdditionalActions;
            }
            set
            {
                if ((this.m_HasAdditionalActions.Equals(value) != true))
                {
                    this.m_HasAdditionalActions = value;
                    this.OnPropertyChanged("HasAdditionalActions");
                }
            }
        }

        public int ActionSetTypeId
        {
            get
            {
                return this.m_ActionSetTypeId;
            }
            set
            {
                if ((this.m_ActionSetTypeId != value))
                {
                    this.m_ActionSetTypeId = value;
                    this.OnPropertyChanged("ActionSetTypeId");
                }
            }
        }

        public int InputOrder
        {
            get
            {
                return this.m_InputOrder;
            }
            set
            {
                if ((this.m_InputOrder != value))
                {
                    this.m_InputOrder = value;
                    this.OnPropertyChanged("InputOrder");
                }
            }
        }

        public bool IsActiveInput
        {
            get
            {
                return this.m_IsActiveInput;
            }
            set
            {
                if ((this.m_IsActiveInput != value))
                {
                    this.m_IsActiveInput = value;
                    this.OnPropertyChanged("IsActiveInput");
                }
            }
        }

        public bool IsOnline
        {
            get
            {
                return this.m_IsOnline;
            }
            set
            {
                if ((this.m_IsOnline != value))
                {
                    this.m_IsOnline = value;
                    this.OnPropertyChanged("IsOnline");
                }
            }
        }

        public string InputName
        {
            get
            {
                return this.m_InputName;
            }
            set
            {
                if ((object.ReferenceEquals(this.m_InputName, value) != true))
                {
                    this.m_InputName = value;
                    this.OnPropertyChanged("InputName");
                }
            }
        }
		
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
					this.OnPropertyChanged("Id");
				}
			}
		}
		
		public System.Nullable<bool> IsAutoSwitch
		{
			get
			{
				return this.IsAutoSwitchField;
			}
			set
			{
				if ((this.IsAutoSwitchField.Equals(value) != true))
				{
					this.IsAutoSwitchField = value;
					this.OnPropertyChanged("IsAutoSwitch");
				}
			}
		}

        /// <summary>
        /// Matched against an input name as whole strings, ignoring case: "antenna a" matches
        /// "Antenna A", but " TV" with a leading space matches nothing, because nothing is trimmed
        /// or partly matched.
        /// </summary>
        private static string[] TunerInputAliases = { "Air",
                                                      "Antenna",
                                                      "Antenna A", 
                                                      "Antenna B", 
                                                      "Antenna-A", 
                                                      "Antenna-B", 
                                                      "AntennaA", 
                                                      "AntennaB", 
                                                      "AntennaCable",
                                                      "Antenna Cable",
                                                      "Cable", 
                                                      "CBL", 
                                                      "Tuner", 
                                                      "TV",
                                                      "Television",
                                                      "ANT/Cable In",
                                                      "ANT/CableIn"
                                                    };

        /// <summary>
        /// Only devices of these types can have tuner inputs, and for any other type IsTunerInput
        /// returns false whatever the input name is.
        /// </summary>
        private static DeviceType[] DeviceTypesWithTuner = { DeviceType.DVDVCR,
                                                             DeviceType.DVDRVCR, 
                                                             DeviceType.DVDRecorder, 
                                                             DeviceType.VCR, 
                                                             DeviceType.Television, 
                                                             DeviceType.MediaCenterPC, 
                                                             DeviceType.TVVCR, 
                                                             DeviceType.TVDVD, 
                                                             DeviceType.TVDVDVCR, 
                                                             DeviceType.TVHDD, 
                                                             DeviceType.MiniSystemDvdVcrRadio 
                                                           };

        /// <summary>
        /// Checks this input's own InputName. The device must not be null, because its DeviceType
        /// is read.
        /// </summary>
        public bool IsTunerInput(Device device)
        {
            return IsTunerInput(InputName, device);
        }

        public static bool IsTunerInput(string name, Device device)
        {
            // A count of exactly 1 is taken as membership of the device's type in the list. A null
            // device throws NullReferenceException here when the lambda reads DeviceType.
            if (DeviceTypesWithTuner.Where(type => type == device.DeviceType ).ToList().Count == 1)
            {
                foreach (string alias in TunerInputAliases)
                {
                    // Example: for a device of type VCR, the name "cbl" equals the alias "CBL"
                    // ignoring case and returns true. A null name compares unequal to every alias,
                    // so the method ends with false.
                    if (String.Compare(name, alias, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override string ToString()
        {
            // Returns InputName, which is null until a name is set.
            return InputName;
        }

        /// <summary>
        /// Orders inputs by InputOrder alone, ascending: orders 3 and 5 give -1, orders 5 and 3
        /// give 1, and equal orders give 0. A null or non-UserInput argument falls through to the
        /// final -1, which places this instance first.
        /// </summary>
        public int CompareTo(object obj)
        {
            UserInput o = obj as UserInput;

            if (o != null)
            {
                if (InputOrder < o.InputOrder)
                {
                    return -1;
                }
                else if (InputOrder > o.InputOrder)
                {
                    return 1;
                }
                else if (InputOrder == o.InputOrder)
                {
                    return 0;
                }
            }

            return -1;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when there are subscribers. Being protected virtual, it lets
        /// subclasses change how notification is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
