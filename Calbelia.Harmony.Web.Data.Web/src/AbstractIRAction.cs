/*
 * Defines a serializable base for IR actions whose Order and ActionId setters raise
 * PropertyChanged only when the stored value actually changes. The KnownType attributes let a
 * DataContract serializer accept the four listed subtypes wherever this base type is declared, as
 * in StateValue.Actions. ActionDuration is virtual and has no DataMember attribute, so the
 * contract does not carry it.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// This is the base IRAction class which has properties Order and ActionId.
    /// It also has ActionDuration property which will return the duration of the Ir action
    /// </summary>
    [DataContract(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    [KnownType(typeof(IRPressAction))]
    [KnownType(typeof(IRDelayAction))]
    [KnownType(typeof(IRHoldAction))]
    [KnownType(typeof(IRDevAction))]
    public class AbstractIRAction : INotifyPropertyChanged
    {
        #region Class Fields
        private int m_Order;
        private int m_ActionId;
        #endregion

        #region Class Properties
        [DataMember]
        public int Order
        {
            get { return m_Order; }
            set
            {
                // Skipping equal values means that assigning the current Order again raises no
                // notification, so bindings refresh only on a real change.
                if (!m_Order.Equals(value))
                {
                    m_Order = value;
                    RaisePropertyChanged("Order");
                }
            }
        }

        [DataMember]
        public int ActionId
        {
            get { return m_ActionId; }
            set
            {
                if (!m_ActionId.Equals(value))
                {
                    m_ActionId = value;
                    RaisePropertyChanged("ActionId");
                }
            }
        }

        /// <summary>
        /// Subtypes may override this. Without a DataMember attribute, a value set here does not
        /// survive a DataContract round trip.
        /// </summary>
        [NonWebConvertable]
        public virtual double ActionDuration { get; set; }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. Subtypes call it too, because it is protected.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
