using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
namespace Calbelia.Harmony.Web.Library.WFM.Core.State
{
    /// <summary>
    /// The StateBase is a base implementation of the IState interface.  
    /// It is a host for various state objects that derive from StateBase.  
    /// Those StateBase derived states provide the context for setting or 
    /// getting state variables.  Any object derived from StateBase also 
    /// acts as a state factory in addition to being a state container
    /// </summary>
	public class StateBase : IState, INotifyPropertyChanged
	{
        private Dictionary<string, Object> m_States = new Dictionary<string, object>();
	
		/// <summary>
        /// The default constructor for StateBase.
        /// </summary>
        public StateBase()
		{
            KnownTypes = new List<Type>();
        }
		
		/// <summary>
        /// The SetState method is used to set or 'store' 
        /// a state off of some context whose identity is
        /// represented by key
        /// </summary>
        /// <typeparam name="T">The type of the state to set</typeparam>
        /// <param name="key">The key represents the context for setting the state value</param>
        /// <param name="value">Represents the value of the state needed within some context</param>
        public void SetState<T>(string key, T value)
        {
            if (String.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("The Key value cannot be null or empty");
            }

            if (m_States.ContainsKey(key))
            {
                RemovePropertyChangedHandlers(m_States[key]);
            }

            m_States[key] = value;

            if (IsKnownType<T>())
            {
                // Records the compile-time T, not the runtime type of value. SetState<object>(...)
                // records nothing, because "system" does not contain "system.collections".
                AddKnownType(typeof(T));
            }

            RaisePropertyChanged(key);

            // Unsubscribing first keeps a single subscription per instance, even when the same
            // object is set again or is already held under another key; a doubled handler would
            // raise every change twice.
            RemovePropertyChangedHandlers(value);
            AddPropertyChangedHandlers(value);
        }

        private void AddPropertyChangedHandlers(object value)
        {
            // Collections are tested first, and the branches are exclusive. An
            // ObservableCollection implements both interfaces, so only its CollectionChanged is
            // forwarded, not its Count or Item[] property changes.
            if (value is INotifyCollectionChanged)
            {
                ((INotifyCollectionChanged)value).CollectionChanged += new NotifyCollectionChangedEventHandler(StateBase_CollectionChanged);
            }
            else if (value is INotifyPropertyChanged)
            {
                ((INotifyPropertyChanged)value).PropertyChanged += new PropertyChangedEventHandler(StateBase_PropertyChanged);
            }
        }
            

        private void RemovePropertyChangedHandlers(object value)
        {
            if (value is INotifyCollectionChanged)
            {
                ((INotifyCollectionChanged)value).CollectionChanged -= new NotifyCollectionChangedEventHandler(StateBase_CollectionChanged);
            }
            else if (value is INotifyPropertyChanged)
            {
                ((INotifyPropertyChanged)value).PropertyChanged -= new PropertyChangedEventHandler(StateBase_PropertyChanged);
            }
        }
            


        void StateBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            String key = GetKey(sender);

            // Listeners see the state key that owns the changed object, not the inner property
            // name.
            RaisePropertyChanged(key);
        }

        void StateBase_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            String key = GetKey(sender);

            RaisePropertyChanged(key);
        }

        /// <summary>
        /// Linear scan that returns the first key holding this exact instance. It throws if the
        /// sender is no longer stored.
        /// </summary>
        private string GetKey(object value)
        {
            foreach (KeyValuePair<String, object > kvp in m_States)
            {
                // Both sides are typed object, so == compares references, not values.
                if (kvp.Value == value)
                {
                    return kvp.Key;
                }
            }

            throw new ArgumentException("Key does not exist in state dictionary");
        }
        
        /// <summary>
        /// The GetState method is used to return state, represented by some type T, 
        /// assuming that state can be found by using key to resolve the reference
        /// to the state within the state dictionary.
        /// </summary>
        /// <typeparam name="T">Defines the type of the state to obtain. The type
        /// is needed to cast the state object to provide a type-safe state being
        /// passed out of this GetState method </typeparam>
        /// <param name="key">Represents the context that defines the location of
        /// the desired state </param>
        /// <returns>Returns an object representing the state.  The returned type
        /// will be an actual instance of type T</returns>
        public T GetState<T>(string key)
        {
            if (!String.IsNullOrEmpty(key))
            {
                if (m_States.ContainsKey(key))
                {
                    object state = m_States[key];

                    // A stored null or a value of another type fails this test, so the caller gets
                    // default(T) instead of an exception.
                    if (state is T)
                    {
                        return (T)state;
                    }
                }
            }

            return default(T);
        }

        /// <summary>
        /// Removes a state from the internal state container (dictionary)
        /// based on known state key.
        /// </summary>
        /// <param name="key">The key of the state object to remove</param>
        public void RemoveState(String key)
        {
            if (!String.IsNullOrEmpty(key))
            {
                if (m_States.ContainsKey(key))
                {
                    RemovePropertyChangedHandlers(m_States[key]);

                    m_States.Remove(key);

                    // Raised after removal, so a listener reading the key gets default(T).
                    RaisePropertyChanged(key);                    
                }
            }
        }

        /// <summary>
        /// Represents the underlying data container for states.  In this
        /// case, this is a dictionary
        /// </summary>
        [DataMember]
        public virtual Dictionary<String, Object> Dict
		{
			get
			{ 
				return m_States;
			}
			set
			{
				// Replaces the whole container without raising PropertyChanged.
				m_States = value;
			}
        }

		/// <summary>
        /// Will take all state out of current StateBase implementation and 
        /// make a shallow copy of state being passed in.
        /// </summary>
        /// <param name="state">represents a IState object to copy</param>
        public void Copy(IState state)
        {
            // Clearing happens before the null check, so Copy(null) leaves this state empty. No
            // change notification is raised, and KnownTypes are not copied.
            foreach (object value in m_States.Values)
            {
                RemovePropertyChangedHandlers(value);
            }

            m_States.Clear();

            if (state == null)
            {
                return;
            }

            foreach (KeyValuePair<String, object > kvp in state.Dict)
            {
                // Keys from a dictionary are unique, so Add cannot hit a duplicate. Values are
                // shared with the source, not cloned.
                m_States.Add(kvp.Key, kvp.Value);
                RemovePropertyChangedHandlers(kvp.Value);
                AddPropertyChangedHandlers(kvp.Value);
            }
        }
        
        /// <summary>
        /// Adds a type to the KnownTypes property of StateBase to create
        /// a list of known serializable types.
        /// </summary>
        /// <param name="type">The type of the object to add to the known types list</param>
        public void AddKnownType(Type type)
        {
            // Keeps each type once, however often SetState stores it.
            if (!KnownTypes.Contains(type))
            {
                KnownTypes.Add(type);
            }
        }

        /// <summary>
        /// Represents a run-time list of known types used to serialize objects 
        /// exchanged as part of the state pattern implementation
        /// </summary>
        public List<Type> KnownTypes
        {
            get; set;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void RaisePropertyChanged(String propertyName)
        {
            // The local copy keeps an unsubscribe between the null check and the call from leaving
            // a null delegate.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected bool IsKnownType<T>()
        {
            string Namespace = typeof(T).Namespace.ToLower();

            // Case-insensitive substring match. "system.collections" also covers Generic,
            // Specialized and ObjectModel, e.g. ObservableCollection<T>.
            if (Namespace.Contains("calbelia"))
            {
                return true;
            }
            else if (Namespace.Contains("system.collections"))
            {
                return true;
            }

            return false;
        }
    }
}
