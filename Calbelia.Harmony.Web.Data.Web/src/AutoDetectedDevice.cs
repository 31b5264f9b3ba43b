/*
 * Holds six strings for a device a scan turned up: id, name, class, USN, manufacturer and model,
 * each a data member. Setters store a value and raise PropertyChanged with the property's name
 * only when object.Equals reports a change. For strings that is an ordinal comparison of the text,
 * so "TV" and "tv" differ and a case-only change raises the event.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// A device that a network scan found, as the scan named it.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class AutoDetectedDevice : INotifyPropertyChanged
    {
        /// <summary>
        /// The id is a plain string, not one of the typed id classes used by Activity and
        /// AbstractActivityRole, and nothing here converts it to a number.
        /// </summary>
        private string m_Id;
        private string m_Name;
        private string m_Class;
        private string m_USN;
        private string m_Manufacturer;
        private string m_Model;

        [DataMember]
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

        [DataMember]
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

        [DataMember]
        public string Class
        {
            get { return this.m_Class; }
            set
            {
                if (!object.Equals(this.m_Class, value))
                {
                    this.m_Class = value;
                    this.OnPropertyChanged("Class");
                }
            }
        }

        [DataMember]
        public string USN
        {
            get { return this.m_USN; }
            set
            {
                if (!object.Equals(this.m_USN, value))
                {
                    this.m_USN = value;
                    this.OnPropertyChanged("USN");
                }
            }
        }

        [DataMember]
        public string Manufacturer
        {
            get { return this.m_Manufacturer; }
            set
            {
                if (!object.Equals(this.m_Manufacturer, value))
                {
                    this.m_Manufacturer = value;
                    this.OnPropertyChanged("Manufacturer");
                }
            }
        }

        [DataMember]
        public string Model
        {
            get { return this.m_Model; }
            set
            {
                if (!object.Equals(this.m_Model, value))
                {
                    this.m_Model = value;
                    this.OnPropertyChanged("Model");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// PropertyChanged is null until something subscribes, and the check avoids invoking a
        /// missing delegate. The method is virtual so that a derived class can act on every change
        /// notice.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
