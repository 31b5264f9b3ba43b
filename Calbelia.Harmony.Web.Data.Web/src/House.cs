/*
 * Models a home, or a lock, of an automation account: its identifier, name, udn, device
 * information and whether the user opted it in, raising PropertyChanged on each real change.
 * Unlike the data classes beside it, it carries no DataContract or DataMember attributes.
 */
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A home (or, for a lock, the lock) of an automation account, which the user opts in to control.
    /// </summary>
    public class House : INotifyPropertyChanged
    {
        private string m_Id;
        private string m_Name;
        private string m_udn;
        private DeviceInfo m_DeviceInformation;
        private bool m_IsOpted;

        public string Id
        {
            get { return this.m_Id; }
            set
            {
                if (!object.Equals(this.m_Id, value))
                {
                    this.m_Id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        public string Name
        {
            get { return this.m_Name; }
            set
            {
                if (!object.Equals(this.m_Name, value))
                {
                    this.m_Name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// The property is named udn in lower case and raises "udn" to match; the notification
        /// string must follow the property's exact casing for bindings to pick it up.
        /// </summary>
        public string udn
        {
            get { return this.m_udn; }
            set
            {
                if (!object.Equals(this.m_udn, value))
                {
                    this.m_udn = value;
                    this.OnPropertyChanged("udn");
                }
            }
        }

        public DeviceInfo DeviceInformation
        {
            get { return this.m_DeviceInformation; }
            set
            {
                if (!object.Equals(this.m_DeviceInformation, value))
                {
                    this.m_DeviceInformation = value;
                    this.OnPropertyChanged("DeviceInformation");
                }
            }
        }

        public bool IsOpted
        {
            get { return this.m_IsOpted; }
            set
            {
                // Boxed bools compare by value, so setting IsOpted to its current value raises
                // nothing; only a change from true to false or from false to true notifies.
                if (!object.Equals(this.m_IsOpted, value))
                {
                    this.m_IsOpted = value;
                    this.OnPropertyChanged("IsOpted");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
