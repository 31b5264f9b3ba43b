/*
 * Extends UpdateOperation with a device id and a flag for SCART cable support, both data members.
 * Each setter calls the inherited OnPropertyChanged only on a real change.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Sets whether a device is connected by a SCART cable.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class UpdateScartCableOperation : UpdateOperation
    {
        private DeviceId m_DeviceId;
        private bool m_IsScartCableSupported;

        [DataMember]
        public DeviceId DeviceId
        {
            get { return this.m_DeviceId; }
            set
            {
                // An id that compares equal by its type's Equals is not stored and raises no
                // event.
                if (!object.Equals(this.m_DeviceId, value))
                {
                    this.m_DeviceId = value;
                    this.OnPropertyChanged("DeviceId");
                }
            }
        }

        [DataMember]
        public bool IsScartCableSupported
        {
            get { return this.m_IsScartCableSupported; }
            set
            {
                // False is the field's default, so assigning false to a new operation raises no
                // event. The member is still serialized, with the value false.
                if (!object.Equals(this.m_IsScartCableSupported, value))
                {
                    this.m_IsScartCableSupported = value;
                    this.OnPropertyChanged("IsScartCableSupported");
                }
            }
        }
    }
}
