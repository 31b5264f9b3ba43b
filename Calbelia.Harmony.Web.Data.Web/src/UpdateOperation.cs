/*
 * Describes an update operation as a data contract whose one added member is the AbstractId it
 * targets.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class UpdateOperation : DeviceManagerOperation
    {
        private AbstractId m_Object;
        [DataMember]
        public AbstractId Object
        {
            get { return m_Object; }
            set
            {
                // Assigning the same instance again leaves the field alone and raises no
                // notification.
                if(m_Object != value)
                {
                    m_Object = value;
                    OnPropertyChanged("Object");
                }
            }
        }
    }
}
