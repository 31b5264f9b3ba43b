/*
 * Holds an input's name and a channel number as strings. PropertyChanged is raised with the
 * property's name only when object.Equals finds a new value, which for strings means different
 * text or a change to or from null.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web
{
    /// <summary>
    /// An input of a device that an activity can select, known by its name.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class ActivityInputState : INotifyPropertyChanged
    {
        private string m_Name;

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

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// ChannelNumber is text, so forms such as leading zeros are kept as given and compared as
        /// text: "05" and "5" count as different values.
        /// </summary>
        private string m_ChannelNumber;

        [DataMember]
        public string ChannelNumber
        {
            get { return this.m_ChannelNumber; }
            set
            {
                if (!object.Equals(this.m_ChannelNumber, value))
                {
                    this.m_ChannelNumber = value;
                    this.OnPropertyChanged("ChannelNumber");
                }
            }
        }
    }
}
