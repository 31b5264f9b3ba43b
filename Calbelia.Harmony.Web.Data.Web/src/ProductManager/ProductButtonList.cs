/*
 * Wraps a bindable collection of button definitions whose setter notifies only when a different
 * collection instance is assigned.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.ProductManager
{
    public class ProductButtonList : PropertyChangeNotifier
    {
        protected ObservableCollection<ButtonDefinition> m_buttons;


        [DataMember]
        public ObservableCollection<ButtonDefinition> Buttons
        {
            get
            {
                return m_buttons;
            }
            set
            {
                // Compares collection references, so edits inside the same collection raise no
                // Buttons notification here; only the collection's own events report them.
                if( m_buttons != value )
                {
                    m_buttons = value;
                    this.OnPropertyChanged( "Buttons" );
                }
            }
        }      
    }

}
