/*
 * Data contract mapping of an account and activity to a device mode. Each setter stores the value
 * and then calls OnPropertyChanged with the property's name, so listeners see every change.
 * KnownType lists the three member types for the serializer.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager
{
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    [KnownType(typeof(AccountId))]
    [KnownType(typeof(ActivityId))]
    [KnownType(typeof(DeviceModeType))]
    public class UserActivityModeMappingInfo : PropertyChangeNotifier
    {
        protected AccountId m_AccountId; 
        protected ActivityId m_ActivityId;
        protected DeviceModeType m_Mode;

        [DataMember]
        public AccountId AccountId
        {
            get { return m_AccountId; }
            // The notification fires on every assignment, even when the new value equals the old
            // one.
            set {  m_AccountId = value; OnPropertyChanged("AccountId"); }
        }

        [DataMember]
        public ActivityId ActivityId
        {
            get { return m_ActivityId; }
            set {  m_ActivityId = value; OnPropertyChanged("ActivityId"); }
        }

        [DataMember]
        public DeviceModeType Mode
        {
            get { return m_Mode; }
            set {  m_Mode = value; OnPropertyChanged("Mode"); }
        }
    }
}
