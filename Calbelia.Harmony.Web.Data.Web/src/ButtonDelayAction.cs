/*
 * Button action that waits: Duration is serialized, and Value shows it as text, e.g. a Duration of
 * 5 gives "5 sec".
 */
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonDelayAction : AbstractButtonAction {
        private int _duration;

        [DataMember]
        public int Duration {
            get { return _duration; }
            set {
                _duration = value;
                // Value is derived from Duration, so its event is raised as well.
                OnPropertyChanged("Duration");
                OnPropertyChanged("Value");
            }
        }

        [NonWebConvertable]
        public override string Value { get { return string.Format("{0} sec", Duration); } }
    }
}
