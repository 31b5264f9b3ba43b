/*
 * Holds one button's key and type as observable properties. Each setter stores the new value first
 * and only then passes the property's name to the inherited OnPropertyChanged, so a listener that
 * reads the property during that call already sees the new value.
 */
namespace Calbelia.Harmony.Web.Data.Web
{
    public class ButtonCanvas : PropertyChangeNotifier
    {
        protected string m_ButtonKey;
        public string ButtonKey
        {
            get { return m_ButtonKey; }
            set
            {
                m_ButtonKey = value;
                // This is raised on every set, even when the new key equals the old one.
                OnPropertyChanged("ButtonKey");
            }
        }
        protected ButtonCanvasType m_ButtonType;

        public ButtonCanvasType ButtonType
        {
            get { return m_ButtonType; }
            set
            {
                m_ButtonType = value;
                OnPropertyChanged("ButtonType");
            }
        }
    }
}
