/*
 * Button map tied to one activity, adding a serialized ActivityId whose setter raises ActivityId
 * on every assignment.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class ActivityButtonMap : AbstractButtonMap {
        private ActivityId m_ActivityId;

        [DataMember]
        public ActivityId ActivityId {
            get { return m_ActivityId; }
            set {
                m_ActivityId = value;
                OnPropertyChanged("ActivityId");
            }
        }
    }
}
