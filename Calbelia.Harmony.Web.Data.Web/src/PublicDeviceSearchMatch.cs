/*
 * Extends DeviceSearchMatch with the fields that a match from the global catalog carries, all sent
 * as data members. Every setter follows one pattern: it compares the stored and new value with
 * object.Equals, stores the new value, then calls the inherited OnPropertyChanged with the
 * property's name. A repeated assignment of an equal value therefore raises nothing. The class
 * adds no event or raiser of its own and relies on the base type for notification.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A device of the global catalog that a search found: its id, type and language, and whether it
    /// answers to several codes.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class PublicDeviceSearchMatch : DeviceSearchMatch
    {
        private AbstractDeviceId m_Id;
        private DeviceType m_DeviceType;
        private GlobalLanguageVersionId m_GlobalLanguageVersionId;
        private bool m_IsMultiCode;

        [DataMember]
        public AbstractDeviceId Id
        {
            get { return this.m_Id; }
            set
            {
                // object.Equals uses the id type's own Equals if it has one, so a distinct
                // instance that compares equal is not stored and raises no event.
                if (!object.Equals(this.m_Id, value))
                {
                    this.m_Id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public DeviceType DeviceType
        {
            get { return this.m_DeviceType; }
            set
            {
                if (!object.Equals(this.m_DeviceType, value))
                {
                    this.m_DeviceType = value;
                    this.OnPropertyChanged("DeviceType");
                }
            }
        }

        [DataMember]
        public GlobalLanguageVersionId GlobalLanguageVersionId
        {
            get { return this.m_GlobalLanguageVersionId; }
            set
            {
                if (!object.Equals(this.m_GlobalLanguageVersionId, value))
                {
                    this.m_GlobalLanguageVersionId = value;
                    this.OnPropertyChanged("GlobalLanguageVersionId");
                }
            }
        }

        [DataMember]
        public bool IsMultiCode
        {
            get { return this.m_IsMultiCode; }
            set
            {
                // A freshly created match starts false, so assigning false first raises nothing;
                // only a real flip notifies.
                if (!object.Equals(this.m_IsMultiCode, value))
                {
                    this.m_IsMultiCode = value;
                    this.OnPropertyChanged("IsMultiCode");
                }
            }
        }

        private string m_Description;

        [DataMember]
        public string Description
        {
            get { return this.m_Description; }
            set
            {
                // Strings compare by content, so an equal string built elsewhere is ignored; null
                // and the empty string count as different values and each notifies.
                if (!object.Equals(this.m_Description, value))
                {
                    this.m_Description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }
        /// <summary>
        /// Null stands for no parent id. Two boxed nulls compare equal, so assigning null over null
        /// is silent. The sequence 5, 5, null raises two events, for the first 5 and for null.
        /// </summary>
        private System.Nullable<long> m_ParentDeviceId;

        [DataMember]
        public System.Nullable<long> ParentDeviceId
        {
            get { return this.m_ParentDeviceId; }
            set
            {
                if (!object.Equals(this.m_ParentDeviceId, value))
                {
                    this.m_ParentDeviceId = value;
                    this.OnPropertyChanged("ParentDeviceId");
                }
            }
        }
    }
}
