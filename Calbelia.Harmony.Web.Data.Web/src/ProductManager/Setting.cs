/*
 * Bindable setting definition with an id, a name, a type text, a default value and a collection of
 * time zones. Each of them is exposed through a setter that raises PropertyChanged only when the
 * value differs.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Data.Web.ProductManager
{
    public class Setting : PropertyChangeNotifier
    {
        private Int32 m_SettingId;
        private String m_Name;
        /// <summary>
        /// Type is free text; nothing here restricts which values it may hold.
        /// </summary>
        private String m_Type;
        private String m_DefaultValue;
        private ObservableCollection<Timezone> m_Timezone;

        public Int32 SettingId
        {
            get
            {
                return this.m_SettingId;
            }
            set
            {
                // Integer comparison, so reassigning the current id raises no event.
                if( this.m_SettingId != value )
                {
                    this.m_SettingId = value;
                    this.OnPropertyChanged( "SettingId" );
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
                // Ordinal text comparison: going from null to empty text counts as a change.
                if( this.m_Name != value )
                {
                    this.m_Name = value;
                    this.OnPropertyChanged( "Name" );
                }
            }
        }

        public String Type
        {
            get
            {
                return this.m_Type;
            }
            set
            {
                if( this.m_Type != value )
                {
                    this.m_Type = value;
                    this.OnPropertyChanged( "Type" );
                }
            }
        }

        public String DefaultValue
        {
            get
            {
                return this.m_DefaultValue;
            }
            set
            {
                // String inequality compares contents, so reassigning equal text does not notify.
                if( this.m_DefaultValue != value )
                {
                    this.m_DefaultValue = value;
                    this.OnPropertyChanged( "DefaultValue" );
                }
            }
        }

        public ObservableCollection<Timezone> Timezone
        {
            get
            {
                return this.m_Timezone;
            }
            set
            {
                // Compares collection references, so adding or removing time zones inside the
                // current collection raises no Timezone notification; subscribers must watch the
                // collection itself.
                if( this.m_Timezone != value )
                {
                    this.m_Timezone = value;
                    this.OnPropertyChanged( "Timezone" );
                }
            }
        }

    }
}
