namespace Calbelia.Harmony.Web.Data.Web {
    /// <summary>
    /// Assignment that points a button at another layout; its identity comes from that layout's id.
    /// </summary>
    public class ButtonMapButtonAssignment : AbstractButtonAssignment {
        protected ButtonMap m_ButtonMap;

        public ButtonMap ButtonMap {
            get { return m_ButtonMap; } 
            set {
                m_ButtonMap = value;
                OnPropertyChanged("ButtonMap");
            }
        }

        public override string ToString() {
            // Throws if ButtonMap or its id is null; Equals and GetHashCode call this only when
            // a ButtonMap is set.
            return ButtonMap.ButtonMapId.ToString();
        }

        public override object Clone() {
            // The copy shares the same ButtonMap, but not this assignment's change handlers.
            return new ButtonMapButtonAssignment { ButtonMap = ButtonMap };
        }

        public override bool HasAssignment() {
            return ButtonMap != null;
        }

        public override bool Equals(object obj) {
            if (obj == null) return false;

            var other = obj as ButtonMapButtonAssignment;
            if (other == null) return false;

            if (ButtonMap == null || other.ButtonMap == null) return ButtonMap == null && other.ButtonMap == null;
            return ToString() == other.ToString();
        }

        public override int GetHashCode() {
            return ButtonMap == null ? 0 : ToString().GetHashCode();
        }
    }
}
