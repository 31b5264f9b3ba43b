using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Represents a programmable button that controls a Calbelia connect/Harmony sequence action
    /// </summary>
    [DataContract(Namespace = "http://www.harmony.example/2009/08/Harmony.Web.Data.Web/")]
    public class ButtonSequenceLongPressAction : AbstractButtonAction
    {
        /// <summary>
        /// The id is the part that gets converted; the name is marked NonWebConvertable, so after
        /// conversion only the id remains.
        /// </summary>
        private long _sequenceId;
        private string _sequenceName;

        /// <summary>
        /// Gets or sets the sequence id.
        /// </summary>
        /// <value>The sequence identifier.</value>
        [DataMember]
        public long SequenceId
        {
            get { return _sequenceId; }
            // Raises a notice even when the value is unchanged.
            set { _sequenceId = value; OnPropertyChanged("SequenceId"); }
        }

        /// <summary>
        /// Gets or sets the name of the sequence.
        /// </summary>
        /// <value>The name of the sequence.</value>
        [NonWebConvertable]
        public string SequenceName
        {
            get { return _sequenceName; }
            set { _sequenceName = value; OnPropertyChanged("SequenceName"); }
        }
    }
}
