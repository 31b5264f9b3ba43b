/*
 * Holds a remote's buttons as an observable list of ButtonCanvas. Replacing the whole list raises
 * a "Buttons" change, while adding or removing single items raises only the list's own collection
 * events.
 */
using System.Collections.ObjectModel;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class RemoteCanvas : PropertyChangeNotifier
    {
        protected ObservableCollection<ButtonCanvas> m_Buttons;

        public ObservableCollection<ButtonCanvas> Buttons
        {
            get { return m_Buttons; }
            set
            {
                m_Buttons = value;
                OnPropertyChanged("Buttons");
            }
        }
    }
}
