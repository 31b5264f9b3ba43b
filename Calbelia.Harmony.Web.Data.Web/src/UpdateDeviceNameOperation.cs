/*
 * Extends UpdateOperation with the id of a device and the name to give it, both sent as data
 * members. Each setter calls the inherited OnPropertyChanged only when object.Equals sees a new
 * value.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Renames a device.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class UpdateDeviceNameOperation : UpdateOperation
    {
        private DeviceId m_DeviceId;
        private string m_DeviceName;

        [DataMember]
        public DeviceId DeviceId
        {
            get { return this.m_DeviceId; }
            set
            {
                // The id type's own Equals decides, so an equal id instance is neither stored nor
                // announced.
                if (!object.Equals(this.m_DeviceId, value))
                {
                    this.m_DeviceId = value;
                    this.OnPropertyChanged("DeviceId");
                }
            }
        }

        [DataMember]
        public string DeviceName
        {
            get { return this.m_DeviceName; }
            set
            {
                // Any string, including empty or null, is stored as given; no length or content
                // check happens here.
                if (!object.Equals(this.m_DeviceName, value))
                {
                    this.m_DeviceName = value;
                    this.OnPropertyChanged("DeviceName");
                }
            }
        }
    }
}
