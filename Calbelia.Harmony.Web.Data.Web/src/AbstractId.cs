namespace Calbelia.Harmony.Web.Data.Web
{
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Provides the abstraction for Ids used across several classes
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    [KnownType(typeof(PublicGlobalDeviceId))]
    [KnownType(typeof(AbstractDeviceId))]
    [KnownType(typeof(GlobalDeviceId))]
    public class AbstractId : INotifyPropertyChanged
    {        
        /// <summary>
        /// Base for typed ids. Equality and hashing use only the runtime type and Value, so
        /// IsPersisted never affects whether two ids match.
        /// </summary>
        private bool m_IsPersistedField;

        private object m_ValueField;

        /// <summary>
        /// Gets or sets a value indicating whether the component is persisted.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is persisted; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsPersisted
        {
            get
            {
                return this.m_IsPersistedField;
            }

            set
            {
                if ((this.m_IsPersistedField.Equals(value) != true))
                {
                    this.m_IsPersistedField = value;
                    this.OnPropertyChanged("IsPersistedField");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [DataMember]
        public object Value
        {
            get
            {
                return this.m_ValueField;
            }

            set
            {
                // Object != compares references, so assigning another boxed copy of an equal
                // number still replaces the value and raises a change.
                if (this.m_ValueField != value)
                {
                    this.m_ValueField = value;
                    this.OnPropertyChanged("ValueField");
                }
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            AbstractId id = obj as AbstractId;
            if (id == null)
            {
                return false;
            }

            // The types must match exactly, so an AccountId and a SurfaceId holding the same Value
            // are not equal.
            if (!this.GetType().Equals(obj.GetType()))
            {
                return false;
            }

            // Boxed numbers also compare their type, so a long 5 and an int 5 are not equal.
            return this.Value.Equals(id.Value);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // The hash depends on Value alone, which agrees with Equals because equal ids always
            // hold equal Values.
            return this.Value.GetHashCode();
        }

        /// <summary>
        /// Clones the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The cloned id.</returns>
        public static AbstractId Clone(AbstractId id)
        {
            if (id == null)
            {
                return null;
            }

            // The runtime type needs a public parameterless constructor. The clone keeps the
            // subclass type and shares the same Value object.
            AbstractId clonedId = (AbstractId)System.Activator.CreateInstance(id.GetType());
            clonedId.IsPersisted = id.IsPersisted;
            clonedId.Value = id.Value;

            return clonedId;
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
