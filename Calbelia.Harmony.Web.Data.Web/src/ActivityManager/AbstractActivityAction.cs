/*
 * Holds what every activity step shares: an Id and an ActionOrder whose setters raise
 * PropertyChanged only when the new value differs, and virtual DeviceId and Value that default to
 * null and an empty string. ChannelActivityAction and CommandActivityAction override those two and
 * notify through RaisePropertyChanged. The KnownType list lets the data contract serializer read a
 * step declared as this base type back as its concrete subtype.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.ActivityManager
{
    /// <summary>
    /// One step of an activity's start or end sequence, run in ActionOrder.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    [KnownType(typeof(ChannelActivityAction))]
    [KnownType(typeof(CommandActivityAction))]
    [KnownType(typeof(DelayActivityAction))]
    [KnownType(typeof(InputActivityAction))]
    [KnownType(typeof(PowerActivityAction))]
    public class AbstractActivityAction : INotifyPropertyChanged
    {
        private object m_Id;
        private int m_ActionOrder;

        [DataMember]
        public object Id
        {
            get { return this.m_Id; }
            set
            {
                // object.Equals treats two nulls as equal and null against any id as a change, so
                // clearing a set Id notifies once.
                if (!object.Equals(this.m_Id, value))
                {
                    this.m_Id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public int ActionOrder
        {
            get { return this.m_ActionOrder; }
            set
            {
                // Both ints are boxed and compared by value, so setting 3 over 3 raises nothing.
                if (!object.Equals(this.m_ActionOrder, value))
                {
                    this.m_ActionOrder = value;
                    this.OnPropertyChanged("ActionOrder");
                }
            }
        }

        /// <summary>
        /// The device the step acts on; the actions that name a device override it.
        /// </summary>
        public virtual DeviceId DeviceId
        {
            get { return null; }
            // On a step that does not override DeviceId, a set value is dropped without notice and
            // the getter keeps returning null.
            set { }
        }

        /// <summary>
        /// The text the step shows for what it does.
        /// </summary>
        public virtual string Value
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Derived classes cannot invoke the event directly, so they notify through this method.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(propertyName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
