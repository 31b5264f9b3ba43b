/*
 * Holds the data for adding a device picked from a search result: the chosen match, which private
 * add path was taken, the class, id, name, USN, Bluetooth address, manufacturer and model that
 * were detected automatically, an optional parent device and a group name. It extends
 * AddDeviceOperation and is serialized as a data contract, so every member marked DataMember is
 * written under the contract namespace. Match and PrivateAddTypeUsed notify only when the new
 * value differs from the stored one, and they do so through the inherited OnPropertyChanged.
 */
using System;
using System.Runtime.Serialization;
namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Adds a device from a search match, plus any values that were detected automatically.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.vendor.example/2009/08/Harmony.Web.Data.Web/")]
    public class AddDeviceBySearchResultOperation : AddDeviceOperation
    {
        /// <summary>
        /// Set through Match. Null is accepted and simply stored.
        /// </summary>
        private PublicDeviceSearchMatch m_PublicDeviceSearchMatch;
          /// <summary>
          /// Starts as PrivateAddType.None, the enum's zero value, until PrivateAddTypeUsed is
          /// assigned.
          /// </summary>
          private PrivateAddType m_PrivateAddType;
        private string m_AutoDetectedDeviceClass;
        private string m_AutoDetectedDeviceId;
        private string m_AutoDetectedDeviceName;
        private string m_AutoDetectedDeviceUSN;
        private string m_BTAddress;
        private string m_AutoDetectedDeviceManufacturer;
        private string m_AutoDetectedDeviceModel;
        private long? m_ParentDeviceId;
        private string m_GroupName;

        /// <summary>
        /// This and the AutoDetected members, ParentDeviceId and GroupName set fields directly and
        /// raise no change notification, so bound views do not update when they change.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public String BTAddress
        {
            get { return m_BTAddress; }
            set { m_BTAddress = value; }
        }

        /// <summary>
        /// When this member is read back from the wire, the value goes through the setter below, so
        /// a non-null Match can call OnPropertyChanged during deserialization.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public PublicDeviceSearchMatch Match
        {
            get { return m_PublicDeviceSearchMatch; }
            set
            {
                // Uses the != operator of PublicDeviceSearchMatch, which is a reference comparison
                // unless that type overloads it. Assigning the same instance again raises no
                // notification.
                if (m_PublicDeviceSearchMatch != value)
                {
                    m_PublicDeviceSearchMatch = value;
                    OnPropertyChanged("Match");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public PrivateAddType PrivateAddTypeUsed
        {
            get { return m_PrivateAddType; }
            set
            {
                // Enum Equals compares the stored values. Assigning ScanAndName while ScanAndName
                // is already stored raises nothing, and switching from None to ScanAndName raises
                // one PrivateAddTypeUsed notification.
                if (!m_PrivateAddType.Equals(value))
                {
                    m_PrivateAddType = value;
                    OnPropertyChanged("PrivateAddTypeUsed");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string AutoDetectedDeviceClass
        {
            get { return m_AutoDetectedDeviceClass; }
            set { m_AutoDetectedDeviceClass = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string AutoDetectedDeviceId
        {
            get { return m_AutoDetectedDeviceId; }
            set { m_AutoDetectedDeviceId = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string AutoDetectedDeviceName
        {
            get { return m_AutoDetectedDeviceName; }
            set { m_AutoDetectedDeviceName = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string AutoDetectedDeviceUSN
        {
            get { return m_AutoDetectedDeviceUSN; }
            set { m_AutoDetectedDeviceUSN = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string AutoDetectedDeviceManufacturer
        {
            get { return m_AutoDetectedDeviceManufacturer; }
            set { m_AutoDetectedDeviceManufacturer = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string AutoDetectedDeviceModel
        {
            get { return m_AutoDetectedDeviceModel; }
            set { m_AutoDetectedDeviceModel = value; }
        }

        /// <summary>
        /// Null means no parent device is given.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public long? ParentDeviceId
        {
            get { return m_ParentDeviceId; }
            set { m_ParentDeviceId = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string GroupName
        {
            get { return m_GroupName; }
            set { m_GroupName = value; }
        }
    }
}
