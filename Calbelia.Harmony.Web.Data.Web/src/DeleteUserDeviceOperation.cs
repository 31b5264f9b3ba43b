using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// This adds DeviceId and keeps the inherited ObjectId, so both members are serialized. Each
    /// one notifies on its own and neither setter changes the other.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DeleteUserDeviceOperation : DeleteOperation
    {
        #region Properties

        //Backing field for DeviceId Property
        private DeviceId m_DeviceId;

        /// <summary>
        /// Id of the user's device that this operation deletes.
        /// </summary>
        [DataMember]
        public DeviceId DeviceId
        {
            get
            {
                return m_DeviceId;
            }
            set
            {
                // Only the reference is compared, so a new DeviceId equal to the current one still
                // replaces it and notifies bound views.
                if (ReferenceEquals(this.m_DeviceId, value))
                    return;

                this.m_DeviceId = value;
                this.OnPropertyChanged("DeviceId");
            }
        }
        #endregion
    }
}
