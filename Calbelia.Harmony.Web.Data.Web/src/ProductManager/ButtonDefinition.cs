/*
 * Bindable button definition whose key and type setters raise PropertyChanged, through the
 * inherited OnPropertyChanged, only when the stored value differs from the new one.
 */
using System;

namespace Calbelia.Harmony.Web.Data.Web.ProductManager
{
    public class ButtonDefinition : PropertyChangeNotifier
    {
        protected String m_buttonKey;
        protected ButtonDefinitionType m_buttonType;

        public String ButtonKey
        {
            get
            {
                return m_buttonKey;
            }
            set
            {
                // Compares references rather than text, so assigning an equal but distinct string
                // instance still raises a change notification.
                if( !Object.ReferenceEquals( m_buttonKey, value ) )
                {
                    m_buttonKey = value;
                    this.OnPropertyChanged( "ButtonKey" );
                }
            }
        }

        public ButtonDefinitionType ButtonType
        {
            get
            {
                return m_buttonType;
            }
            set
            {
                // Uses Equals on the stored type, so reassigning an equal value raises no
                // notification.
                if( !m_buttonType.Equals( value ) )
                {
                    m_buttonType = value;
                    this.OnPropertyChanged( "ButtonType" );
                }
            }
        }
    }
}
