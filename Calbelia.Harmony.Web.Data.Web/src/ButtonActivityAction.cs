/*
 * Button action that refers to an activity by ActivityId; the id is serialized, and each set
 * raises ActivityId even for an unchanged value.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonActivityAction : AbstractButtonAction {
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
