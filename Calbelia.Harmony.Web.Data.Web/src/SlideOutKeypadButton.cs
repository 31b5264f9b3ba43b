/*
 * Slide-out keypad button on a remote, serialized by its ButtonKey, whose setter raises ButtonKey
 * on every assignment.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class SlideOutKeypadButton : AbstractRemoteButton {
        private string m_ButtonKey;

        [DataMember]
        public string ButtonKey {
            get { return m_ButtonKey; }
            set {
                m_ButtonKey = value;
                OnPropertyChanged("ButtonKey");
            }
        }
    }
}
