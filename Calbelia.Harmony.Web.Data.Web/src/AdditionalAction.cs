/*
 * Holds one serializable, change-notifying extra action: a name, type and entity ids, an IR delay,
 * a press duration, a referenced entity id, an optional order, a value string and a device action
 * type. Each setter compares the new value with the stored one and raises PropertyChanged with the
 * property's name only when they differ. The static Clone builds a new instance through those same
 * setters. The copy starts with no subscribers, so the initializer's assignments notify no one.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// The explicit contract Name keeps the serialized element name fixed at AdditionalAction,
    /// independent of the CLR class name.
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/", Name = "AdditionalAction")]
    public class AdditionalAction
        : INotifyPropertyChanged
    {
        #region Private Fields
        private string ActionNameField;
        private int ActionTypeIdField;
        private int EntityTypeIdField;
        private int IRDelayField;
        private int PressDurationField;
        private long ReferenceEntityIdField;
        /// <summary>
        /// Nullable, so "no order" stays distinct from an order of 0.
        /// </summary>
        private int? OrderField;
        private int ActionIdField;
        /// <summary>
        /// Only instances built through the constructor start with an empty string.
        /// DataContractSerializer creates objects without running field initializers, so a
        /// deserialized instance whose payload omits ValueString holds null.
        /// </summary>
        private string ValueStringField = string.Empty;
        private int DevActionTypeField;
        #endregion

        #region Public Properties
        [DataMember]
        public int ActionId
        {
            get { return this.ActionIdField; }
            set
            {
                if (!this.ActionIdField.Equals(value))
                {
                    this.ActionIdField = value;
                    this.OnPropertyChanged("ActionId");
                }
            }
        }
        [DataMember]
        public string ValueString
        {
            get { return this.ValueStringField; }
            set
            {
                // The static string.Equals accepts null on either side. Changing from null to ""
                // therefore counts as a change and raises the event.
                if (!string.Equals(this.ValueStringField, value))
                {
                    this.ValueStringField = value;
                    this.OnPropertyChanged("ValueString");
                }
            }
        }
        /// <summary>
        /// Virtual, so a subtype can override it. Clone reads the value through this property and
        /// so picks up any override.
        /// </summary>
        [DataMember]
        public virtual int DevActionType
        {
            get { return this.DevActionTypeField; }
            set
            {
                if (!this.DevActionTypeField.Equals(value))
                {
                    this.DevActionTypeField = value;
                    this.OnPropertyChanged("DevActionType");
                }
            }
        }
        [DataMember]
        public int? Order
        {
            get { return this.OrderField; }
            set
            {
                // Nullable equality treats null and null as equal, so no event fires. Going from
                // null to 0 raises "Order", because one side has a value and the other does not.
                if (!this.OrderField.Equals(value))
                {
                    this.OrderField = value;
                    this.OnPropertyChanged("Order");
                }
            }
        }
        [DataMember]
        public string ActionName
        {
            get { return this.ActionNameField; }
            set
            {
                // The string != operator compares contents ordinally and handles null, so
                // assigning an equal string raises nothing.
                if (this.ActionNameField != value)
                {
                    this.ActionNameField = value;
                    this.OnPropertyChanged("ActionName");
                }
            }
        }
        [DataMember]
        public int ActionTypeId
        {
            get { return this.ActionTypeIdField; }
            set
            {
                if (!this.ActionTypeIdField.Equals(value))
                {
                    this.ActionTypeIdField = value;
                    this.OnPropertyChanged("ActionTypeId");
                }
            }
        }
        [DataMember]
        public int EntityTypeId
        {
            get { return this.EntityTypeIdField; }
            set
            {
                if (!this.EntityTypeIdField.Equals(value))
                {
                    this.EntityTypeIdField = value;
                    this.OnPropertyChanged("EntityTypeId");
                }
            }
        }
        [DataMember]
        public int IRDelay
        {
            get { return this.IRDelayField; }
            set
            {
                if (!this.IRDelayField.Equals(value))
                {
                    this.IRDelayField = value;
                    this.OnPropertyChanged("IRDelay");
                }
            }
        }
        [DataMember]
        public int PressDuration
        {
            get { return this.PressDurationField; }
            set
            {
                if (!this.PressDurationField.Equals(value))
                {
                    this.PressDurationField = value;
                    this.OnPropertyChanged("PressDuration");
                }
            }
        }
        [DataMember]
        public long ReferenceEntityId
        {
            get { return this.ReferenceEntityIdField; }
            set
            {
                if (!this.ReferenceEntityIdField.Equals(value))
                {
                    this.ReferenceEntityIdField = value;
                    this.OnPropertyChanged("ReferenceEntityId");
                }
            }
        }
        #endregion
        #region Notify Property Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subtype can add behaviour around notifications. With no subscribers,
        /// nothing is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Returns null for a null argument. Every copied property is a value type, a nullable int
        /// or an immutable string, so the clone shares no mutable state with the source. Event
        /// subscribers are not copied.
        /// </summary>
        public static AdditionalAction Clone(AdditionalAction action)
        {
            if (action == null) return null;
            return new AdditionalAction
            {
                ActionName = action.ActionName,
                ActionId = action.ActionId,
                ActionTypeId = action.ActionTypeId,
                EntityTypeId = action.EntityTypeId,
                IRDelay = action.IRDelay,
                Order = action.Order,
                PressDuration = action.PressDuration,
                ReferenceEntityId = action.ReferenceEntityId,
                ValueString=action.ValueString,
                DevActionType=action.DevActionType
            };
        }
    }
}
