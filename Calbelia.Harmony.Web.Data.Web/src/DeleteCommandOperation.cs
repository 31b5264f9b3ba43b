/*
 * Defines a delete operation that names a device and a list of language element ids. Each property
 * setter stores the new value and passes the property name to OnPropertyChanged only when the
 * value differs from the stored one.
 */
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class DeleteCommandOperation : DeleteOperation
    {
        #region Properties

        private DeviceId m_DeviceIdField;
        public DeviceId DeviceId
        {
            get
            {
                return m_DeviceIdField;
            }
            set
            {
                if ((m_DeviceIdField != value))
                {
                    m_DeviceIdField = value;
                    this.OnPropertyChanged("DeviceId");
                }
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<long> m_LanguageElementIdsField;
        public System.Collections.ObjectModel.ObservableCollection<long> LanguageElementIds
        {
            get
            {
                return m_LanguageElementIdsField;
            }
            set
            {
                // The comparison is by reference, so assigning a different collection with the
                // same ids still notifies. Adding ids to the current collection does not pass
                // through this setter.
                if ((m_LanguageElementIdsField != value))
                {
                    m_LanguageElementIdsField = value;
                    this.OnPropertyChanged("LanguageElementIds");
                }
            }
        }
        #endregion Properties
    }
}
