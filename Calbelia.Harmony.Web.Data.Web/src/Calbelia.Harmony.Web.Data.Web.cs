/*
 * Describes how a device switches inputs: its UserInput list, the IR action lists run at the
 * start, finish, next and previous steps, and timing and type settings. PreviousActions is
 * watched, so replacing it or editing its contents recomputes MenuToggleType, which is
 * BiDirectional only when the first previous action is a press with a command name. Inputs hides
 * online inputs whenever any exist, AllInputs returns the stored list unfiltered, and GetInput and
 * GetSortedInputs both work on the filtered view. CanSkipInputs, Inputs and MenuToggleType notify
 * through RaisePropertyChanged and this class's own PropertyChanged event. The other setters call
 * OnPropertyChanged instead, so that event reports only the first group.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
	using System.Runtime.Serialization;
	using System;
	using System.Linq;
	using Calbelia.Harmony.Web.Library.Common;
	
	
	/// <summary>
	///Device Feature for Input
	///</summary>
	[System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
	public class InputFeature : Calbelia.Harmony.Web.Data.Web.DeviceFeature
	{
		
		private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction> StartActionsField;
		private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction> FinishActionsField;
		
		private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction> NextActionsField;
		
		private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction> PreviousActionsField;
		private int InputDelayField;
		
		private Calbelia.Harmony.Web.Data.Web.InputType InputTypeField;
		
		private System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.UserInput> m_Inputs;
		
		/// <summary>
		/// Nullable, unlike the plain bool IsActiveInput on UserInput, so null is a third state
		/// distinct from false.
		/// </summary>
		private System.Nullable<bool> IsActiveInputField;
		
		private int CanSkipInputsField;
		
		/// <summary>
		/// Backing field for MenuToggleType. OnPreviousActionChanged keeps it in step with the
		/// contents of PreviousActions.
		/// </summary>
		private Calbelia.Harmony.Web.Data.Web.MenuToggleInputType m_MenuToggleType;
		
		public InputFeature()
		{
			this.Inputs = new System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.UserInput>();
			this.StartActions = new System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction>();
			FinishActions = new System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction>();
			NextActions = new System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction>();
			// Assigning PreviousActions through its setter hooks CollectionChanged and runs
			// OnPreviousActionChanged on the empty list, so a new feature starts with
			// MenuToggleType set to UniDirectional.
			PreviousActions = new System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction>();
		}

        /// <summary>
        /// A separate auto-property with no change notification. Nothing here links it to
        /// MenuToggleType or PreviousActions.
        /// </summary>
        [Calbelia.Harmony.Web.Data.Web.Attributes.NonWebConvertable]
        public Calbelia.Harmony.Web.Data.Web.MenuToggleInputType MenuToggleInputType
        { get; set; }

        [Calbelia.Harmony.Web.Data.Web.Attributes.NonWebConvertable]
        public bool HasUserSkipsInput
        {
            get;
            set;
        }

        /// <summary>
        /// Only the first previous action decides. A null or empty collection, or a first press
        /// action with no command name, gives UniDirectional. This runs when the collection's
        /// contents change and when the whole collection is replaced.
        /// </summary>
        private void OnPreviousActionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Count is tested before indexing, so an empty list never reaches PreviousActions[0].
            // Example: a first action that is an IRPressAction with IRCommandName set gives
            // BiDirectional. A first action of another type gives UniDirectional, even when press
            // actions follow it.
            if (this.PreviousActions != null && 0 < this.PreviousActions.Count && this.PreviousActions[0] is IRPressAction && !string.IsNullOrEmpty((this.PreviousActions[0] as IRPressAction).IRCommandName))
            {
                MenuToggleType = Calbelia.Harmony.Web.Data.Web.MenuToggleInputType.BiDirectional;
            }
            else
            {
                MenuToggleType = Calbelia.Harmony.Web.Data.Web.MenuToggleInputType.UniDirectional;
            }
        }

		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int CanSkipInputs
		{
			get
			{
				return this.CanSkipInputsField;
			}
			set
			{
				if ((this.CanSkipInputsField.Equals(value) != true))
				{
					this.CanSkipInputsField = value;
					this.RaisePropertyChanged("CanSkipInputs");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public virtual System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction> StartActions
		{
			get
			{
				return this.StartActionsField;
			}
			set
			{
				if ((this.StartActionsField != value))
				{
					this.StartActionsField = value;
					this.OnPropertyChanged("StartActions");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public virtual System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction> FinishActions
		{
			get
			{
				return this.FinishActionsField;
			}
			set
			{
				if ((this.FinishActionsField != value))
				{
					this.FinishActionsField = value;
					this.OnPropertyChanged("FinishActions");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public virtual System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction> NextActions
		{
			get
			{
				return this.NextActionsField;
			}
			set
			{
				if ((this.NextActionsField != value))
				{
					this.NextActionsField = value;
					this.OnPropertyChanged("NextActions");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public virtual System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.AbstractIRAction> PreviousActions
		{
			get
			{
				return this.PreviousActionsField;
			}
			set
			{
				if ((this.PreviousActionsField != value))
				{
                    // Unhook the old collection so that its later edits no longer change
                    // MenuToggleType, then hook the new one and take MenuToggleType from it.
                    if (null != this.PreviousActionsField)
                    {
                        this.PreviousActionsField.CollectionChanged -= OnPreviousActionChanged;
                    }
					this.PreviousActionsField = value;
					this.OnPropertyChanged("PreviousActions");
                    if (null != this.PreviousActionsField)
                    {
                        this.PreviousActionsField.CollectionChanged += OnPreviousActionChanged;
                    }
                    // The handler reads neither argument, so passing null event args is fine. This
                    // runs after PreviousActions is announced, so listeners to that change still
                    // see the old MenuToggleType until MenuToggleType's own notification follows.
                    OnPreviousActionChanged(this.PreviousActionsField, null);
				}
			}
		}
		
		/// <summary>
		/// Has no DataMember, so unlike DefaultInputDelay it is not part of the serialized
		/// contract.
		/// </summary>
		public int InputDelay
		{
			get
			{
				return this.InputDelayField;
			}
			set
			{
				if ((this.InputDelayField.Equals(value) != true))
				{
					this.InputDelayField = value;
					this.OnPropertyChanged("InputDelay");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public Calbelia.Harmony.Web.Data.Web.InputType InputType
		{
			get
			{
				return this.InputTypeField;
			}
			set
			{
				if ((this.InputTypeField.Equals(value) != true))
				{
					this.InputTypeField = value;
					this.OnPropertyChanged("InputType");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Nullable<bool> IsActiveInput
		{
			get
			{
				return this.IsActiveInputField;
			}
			set
			{
				if ((this.IsActiveInputField.Equals(value) != true))
				{
					this.IsActiveInputField = value;
					this.OnPropertyChanged("IsActiveInput");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.UserInput> Inputs
		{
			get
			{
				// When at least one input is online, only the inputs with IsOnline false are
				// returned, built by ToObservableCollection. Otherwise the stored collection
				// itself is returned. Example: three inputs with one online give two here and
				// three from AllInputs. The DataMember on this property reads this getter, so
				// online inputs are also left out when the feature is serialized.
				if (m_Inputs != null && m_Inputs.Any(i => i.IsOnline == true))
                {
                    return m_Inputs.Where(i => i.IsOnline == false).ToObservableCollection();
                }
				return m_Inputs;
			}
			set
			{
				if ((object.ReferenceEquals(m_Inputs, value) != true))
				{
					m_Inputs = value;
					// Both names are raised because Inputs and AllInputs read the same field.
					this.RaisePropertyChanged("Inputs");
					this.RaisePropertyChanged("AllInputs");
				}
			}
		}

        [Calbelia.Harmony.Web.Data.Web.Attributes.NonWebConvertable]
        public System.Collections.ObjectModel.ObservableCollection<Calbelia.Harmony.Web.Data.Web.UserInput> AllInputs
        {
            get
            {
                return m_Inputs;
            }
            set
            {
                // Delegates to Inputs, so the same reference check and both notifications apply.
                Inputs = value;
            }
        }
		
		public Calbelia.Harmony.Web.Data.Web.UserInput GetInput(string name)
		{
			// Searches the filtered view, so an online input is never found. The name must match
			// exactly, including case, and no match throws InvalidOperationException.
			return Inputs.First(i => i.InputName == name);
		}

        public bool HasDiscreteInput()
        {
            return InputType == Calbelia.Harmony.Web.Data.Web.InputType.Discrete || InputType == Calbelia.Harmony.Web.Data.Web.InputType.MenuDiscrete;
        }

        [Calbelia.Harmony.Web.Data.Web.Attributes.NonWebConvertable]
        public Calbelia.Harmony.Web.Data.Web.MenuToggleInputType MenuToggleType
        {
            get
            {
                return m_MenuToggleType;
            }
            set
            {
                if (this.m_MenuToggleType.Equals(value) != true)
                {
                    this.m_MenuToggleType = value;
                    this.RaisePropertyChanged("MenuToggleType");
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<UserInput> GetSortedInputs()
        {
            System.Collections.Generic.List<UserInput> sortableInputs = new System.Collections.Generic.List<UserInput>();
            
            // Reads the filtered Inputs, so online inputs are left out of the result.
            foreach (UserInput input in this.Inputs)
            {
                sortableInputs.Add(input);
            }

            // Uses UserInput.CompareTo, giving ascending InputOrder, so orders 2, 0, 1 come back
            // as 0, 1, 2. List.Sort is not stable, so inputs with equal InputOrder may come back
            // in any order.
            sortableInputs.Sort();

            System.Collections.ObjectModel.ObservableCollection<UserInput> sortedInputs = new System.Collections.ObjectModel.ObservableCollection<UserInput>();

            foreach (UserInput input in sortableInputs)
            {
                sortedInputs.Add(input);
            }

            // A newly built collection holding the same UserInput objects, so reordering it leaves
            // the feature's own inputs untouched.
            return sortedInputs;
        }

        /// <summary>
        /// DefaultInputDelay, HasAdditionalActions and Id are serialized auto-properties that raise
        /// no change notification when set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DefaultInputDelay
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasAdditionalActions
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get;
            set;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copies the handler to a local first, so a subscriber removed between the null check
            // and the call cannot cause a NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
