/*
 * Button action that runs a sequence. Only SequenceId is a DataMember, so only the id is
 * serialized. SequenceName is marked NonWebConvertable and is null after deserialization until it
 * is set locally.
 */
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonSequenceAction : AbstractButtonAction {
        private long _sequenceId;
        private string _sequenceName;

        [DataMember]
        public long SequenceId { 
            get { return _sequenceId; }
            set {
                _sequenceId = value;
                OnPropertyChanged("SequenceId");
            }
        }

        [NonWebConvertable]
        public string SequenceName {
            get { return _sequenceName; }
            set {
                _sequenceName = value;
                OnPropertyChanged("SequenceName");
            }
        }
    }
}
