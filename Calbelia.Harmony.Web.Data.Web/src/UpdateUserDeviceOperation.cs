/*
 * Extends UpdateOperation with a whole Device and a regional charset string, both data members.
 * Each setter raises the inherited OnPropertyChanged only when object.Equals reports a change.
 */
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// Saves the given device of the account as it stands.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class UpdateUserDeviceOperation : UpdateOperation
    {
        private Device m_Device;
        private string m_RegionalCharset;

        [DataMember]
        public Device Device
        {
            get { return this.m_Device; }
            set
            {
                // Unless Device overrides Equals, this is a reference check, so changes made
                // inside the held device raise nothing here.
                if (!object.Equals(this.m_Device, value))
                {
                    this.m_Device = value;
                    this.OnPropertyChanged("Device");
                }
            }
        }

        [DataMember]
        public string RegionalCharset
        {
            get { return this.m_RegionalCharset; }
            set
            {
                // Stored as given; null and empty count as different values.
                if (!object.Equals(this.m_RegionalCharset, value))
                {
                    this.m_RegionalCharset = value;
                    this.OnPropertyChanged("RegionalCharset");
                }
            }
        }
    }
}
