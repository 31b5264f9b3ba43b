using System;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Represents a single HomeControlTarget action.
    /// </summary>
    public class HomeControlTarget : PropertyChangeNotifier
    {
        /// <summary>
        /// The setters use the same reference checks as ButtonHomeControlAction, so an equal but
        /// separate string still raises a notice.
        /// </summary>
        private string ChangeTypeField;
        private string IdField;
        private Nullable<bool> IsPositiveField;
        private string NegativeValueField;
        private string PositiveValueField;
        private string PropertyField;

        /// <summary>
        /// Gets or sets the type of the change.
        /// </summary>
        /// <value>
        /// Enum HomeControlChangeType
        /// </value>
        [DataMember]
        public string ChangeType
        {
            get
            {
                return this.ChangeTypeField;
            }
            set
            {
                if (!object.ReferenceEquals(ChangeTypeField, value))
                {
                    this.ChangeTypeField = value;
                    this.OnPropertyChanged("ChangeType");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The device or group id
        /// </value>
        [DataMember]
        public string Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if (!object.ReferenceEquals(IdField, value))
                {
                    this.IdField = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this instance is positive.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the value to set should be the positive value; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public Nullable<bool> IsPositive
        {
            get
            {
                return this.IsPositiveField;
            }
            set
            {
                // Nullable.Equals compares as values, so null equals null and true equals true;
                // only a real change, including to or from null, raises the notice.
                if ((IsPositiveField.Equals(value) != true))
                {
                    this.IsPositiveField = value;
                    this.OnPropertyChanged("IsPositive");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the negative value.
        /// </summary>
        /// <value>
        /// Value to set if isPositive is set to false
        /// </value>
        [DataMember]
        public string NegativeValue
        {
            get
            {
                return this.NegativeValueField;
            }
            set
            {
                if (!object.ReferenceEquals(NegativeValueField, value))
                {
                    this.NegativeValueField = value;
                    this.OnPropertyChanged("NegativeValue");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the positive value.
        /// </summary>
        /// <value>
        /// value to set if isPositive is set to true
        /// </value>
        [DataMember]
        public string PositiveValue
        {
            get
            {
                return this.PositiveValueField;
            }
            set
            {
                if (!object.ReferenceEquals(PositiveValueField, value))
                {
                    this.PositiveValueField = value;
                    this.OnPropertyChanged("PositiveValue");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the property.
        /// </summary>
        /// <value>
        /// Device Property to control
        /// </value>
        [DataMember]
        public string Property
        {
            get
            {
                return this.PropertyField;
            }
            set
            {
                if (!object.ReferenceEquals(PropertyField, value))
                {
                    this.PropertyField = value;
                    this.OnPropertyChanged("Property");
                }
            }
        }
    }
}
