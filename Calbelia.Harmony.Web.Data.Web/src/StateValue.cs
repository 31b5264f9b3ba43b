/*
 * Serializable state value combining an action-set type, an ordered collection of IR actions, an
 * auto-switch flag, a name and an order. Every setter raises PropertyChanged with the property's
 * name only when the new value differs from the stored one. Actions is typed as AbstractIRAction,
 * and that base lists its subtypes as known types, so mixed press, delay, hold and dev actions can
 * be serialized in one collection.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public class StateValue : INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Compared with Equals, so assigning a value equal to the current one raises nothing.
        /// </summary>
        private GlobalStateValueActionSetType ActionSetTypeField;
        [DataMember]
        public GlobalStateValueActionSetType ActionSetType
        {
            get { return this.ActionSetTypeField; }
            set
            {
                if (!this.ActionSetTypeField.Equals(value))
                {
                    this.ActionSetTypeField = value;
                    this.RaisePropertyChanged("ActionSetType");
                }
            }
        }

        /// <summary>
        /// Declared with the base type, so entries of any of the base's known subtypes can appear
        /// together. Their Order values are separate from this object's Order.
        /// </summary>
        private ObservableCollection<AbstractIRAction> ActionsField;
        [DataMember]
        public ObservableCollection<AbstractIRAction> Actions
        {
            get { return this.ActionsField; }
            set
            {
                // The collection is compared by reference. Swapping in a new instance raises
                // "Actions", while changes to items inside the same instance do not reach this
                // event.
                if ((this.ActionsField != value))
                {
                    this.ActionsField = value;
                    this.RaisePropertyChanged("Actions");
                }
            }
        }

        /// <summary>
        /// Nullable, so "not set" is distinct from false. A change between any two of the three
        /// states raises "IsAutoSwitch".
        /// </summary>
        private bool? IsAutoSwitchField;
        [DataMember]
        public bool? IsAutoSwitch
        {
            get { return this.IsAutoSwitchField; }
            set
            {
                if (!this.IsAutoSwitchField.Equals(value))
                {
                    this.IsAutoSwitchField = value;
                    this.RaisePropertyChanged("IsAutoSwitch");
                }
            }
        }

        private string StateValueNameField;
        [DataMember]
        public string StateValueName
        {
            get { return this.StateValueNameField; }
            set
            {
                if ((this.StateValueNameField != value))
                {
                    this.StateValueNameField = value;
                    this.RaisePropertyChanged("StateValueName");
                }
            }
        }

        private int OrderField;
        [DataMember]
        public int Order
        {
            get { return this.OrderField; }
            set
            {
                // For an int, != gives the same result as the Equals checks used elsewhere, so
                // only a different value raises "Order".
                if ((this.OrderField != value))
                {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }


        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void RaisePropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
