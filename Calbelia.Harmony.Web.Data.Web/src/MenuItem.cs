/*
 * Holds one menu entry's name and its position in the menu as a serializable data contract that
 * screens can bind to, raising change notification through the base notifier under each property's
 * own name.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web {
    [DataContract(Namespace = "http://schemas.example/2009/08/Harmony.Web.Data.Web/")]
    public class MenuItem : PropertyChangeNotifier {
        private string m_MenuName;
        private int m_IndexInMenu;

        /// <summary>
        /// Notifies only when the index actually changes; MenuName notifies on every set.
        /// </summary>
        [DataMember]
        public int IndexInMenu {
            get { return m_IndexInMenu; }
            set {
                // The comparison is by value, so assigning the index already held, such as 0 on a
                // new item, raises nothing.
                if (!m_IndexInMenu.Equals(value)) {
                    m_IndexInMenu = value;
                    OnPropertyChanged("IndexInMenu");
                }
            }
        }

        [DataMember]
        public string MenuName {
            get {
                return m_MenuName;               
            }
            set {
                m_MenuName = value;
                OnPropertyChanged("MenuName");
            }
        }
    }
}
