/*
 * Activity action that sets a device's input state. Changing InputState notifies both InputState
 * and Value, and Value shows the state's Name.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.ActivityManager
{
    [DataContract]
    public class InputActivityAction : AbstractActivityAction
    {

        private ActivityInputState m_InputState;
        private DeviceId m_DeviceId;         
        [DataMember]
        public ActivityInputState InputState
        {
            get { return m_InputState; }
            // Uses != on ActivityInputState, so whether an equivalent but different instance
            // counts as a change depends on that type's equality.
            set { if (m_InputState != value) { m_InputState = value; RaisePropertyChanged("InputState"); RaisePropertyChanged("Value"); } }
        }

        [DataMember]
        public override DeviceId DeviceId
        {
            get { return m_DeviceId; }
            set { if (m_DeviceId != value) { m_DeviceId = value; RaisePropertyChanged("DeviceId"); } }
        }

        public override string Value
        {
            // Requires InputState to be set: reading Value while m_InputState is null throws a
            // NullReferenceException.
            get { return m_InputState.Name; }
        }        
    }

}
