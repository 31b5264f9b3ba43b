/*
 * Power action kinds and a power action tied to a device and an activity role. DeviceId and
 * ActivityRoleId notify listeners only when their value actually changes.
 */
namespace Calbelia.Harmony.Web.Data.Web.ActivityManager
{
    /// <summary>
    /// No explicit values, so members number from 0 in declaration order: PowerOn is 0 and On is 6.
    /// </summary>
    public enum PowerActionType
    {
        PowerOn,
        PowerOff,
        PowerToggle,
        PowerToggleALL_OFF,
        PowerToggleNOP,
        Off,
        On
    }

    /// <summary>
    /// Has no DataContract attribute, unlike the other actions in this namespace, and its members
    /// carry no DataMember.
    /// </summary>
    public class PowerActivityAction : AbstractActivityAction
    {
        private DeviceId m_DeviceId;
        private ActivityRoleId m_ActivityRoleId;  

        public override DeviceId DeviceId
        {
            get { return m_DeviceId; }
            set { if(m_DeviceId != value){ m_DeviceId = value; RaisePropertyChanged("DeviceId");} }
        }

        public ActivityRoleId ActivityRoleId
        {
            get { return m_ActivityRoleId; }
            set { if(m_ActivityRoleId != value){ m_ActivityRoleId = value; RaisePropertyChanged("ActivityRoleId");} }
        }

        /// <summary>
        /// An auto-property, so setting it raises no property-changed notification, unlike DeviceId
        /// and ActivityRoleId.
        /// </summary>
        public PowerActionType PowerType
        {
            get;
            set;
        }
    }
}
