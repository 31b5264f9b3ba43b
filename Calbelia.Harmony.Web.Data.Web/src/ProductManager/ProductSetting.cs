/*
 * Bindable record that links a product to a setting, with a default value and minimum and maximum
 * counts. Each setter stores the new value and raises PropertyChanged with the property's name
 * only when that value differs from the stored one, so bindings refresh without redundant events.
 */
using System;
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Data.Web.ProductManager
{


    public class ProductSetting : PropertyChangeNotifier
    {
        private Int32 m_ProductSettingId;
        private Int32 m_ProductId;
        /// <summary>
        /// Held by reference, so edits made inside the same Setting object do not raise Setting on
        /// this record.
        /// </summary>
        private Setting m_Setting;
        private String m_DefaultValue;

        /// <summary>
        /// MinCount and MaxCount are set independently; nothing in this class checks their order.
        /// </summary>
        private Int32 m_MaxCount;
        private Int32 m_MinCount;
              
        public Int32 ProductSettingId
        {
            get
            {
                return this.m_ProductSettingId;
            }
            set
            {
                // Integer comparison: assigning 5 and then 5 again notifies only once.
                if( this.m_ProductSettingId != value )
                {
                    this.m_ProductSettingId = value;
                    this.OnPropertyChanged( "ProductSettingId" );
                }
            }
        }

        public Int32 ProductId
        {
            get
            {
                return this.m_ProductId;
            }
            set
            {
                if( this.m_ProductId != value )
                {
                    this.m_ProductId = value;
                    this.OnPropertyChanged( "ProductId" );
                }
            }
        }

        public Setting Setting
        {
            get
            {
                return this.m_Setting;
            }
            set
            {
                // Compares object references, so a different Setting object counts as a change
                // even if its contents match.
                if( this.m_Setting != value )
                {
                    this.m_Setting = value;
                    this.OnPropertyChanged( "Setting" );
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
                // String inequality compares contents, so assigning equal text held in another
                // string instance raises nothing, unlike ButtonDefinition.ButtonKey.
                if( this.m_DefaultValue != value )
                {
                    this.m_DefaultValue = value;
                    this.OnPropertyChanged( "DefaultValue" );
                }
            }
        }

        public Int32 MinCount
        {
            get
            {
                return this.m_MinCount;
            }
            set
            {
                // Moving from 0 to 3 notifies; assigning 3 again does not.
                if( this.m_MinCount != value )
                {
                    this.m_MinCount = value;
                    this.OnPropertyChanged( "MinCount" );
                }
            }
        }

        public Int32 MaxCount
        {
            get
            {
                return this.m_MaxCount;
            }
            set
            {
                if( this.m_MaxCount != value )
                {
                    this.m_MaxCount = value;
                    this.OnPropertyChanged( "MaxCount" );
                }
            }
        }

    }
}
