/*
 * Bindable time zone entry with an integer id and a display name, each raising PropertyChanged
 * only on an actual change.
 */
using System;

namespace Calbelia.Harmony.Web.Data.Web.ProductManager
{
    public class Timezone : PropertyChangeNotifier
    {
        private Int32 m_TimezoneId;
        private String m_Name;

        public Int32 TimezoneId
        {
            get
            {
                return this.m_TimezoneId;
            }
            set
            {
                // Integer comparison, so setting the same id again raises nothing.
                if( this.m_TimezoneId != value )
                {
                    this.m_TimezoneId = value;
                    this.OnPropertyChanged( "TimezoneId" );
                }
            }
        }

        public String Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                // Ordinal text comparison: changing only letter case, for example "utc" to "UTC",
                // still notifies.
                if( this.m_Name != value )
                {
                    this.m_Name = value;
                    this.OnPropertyChanged( "Name" );
                }
            }
        }
    }
}
