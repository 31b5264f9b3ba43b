/*
 * Bindable data item holding a display name and a video address. Each setter stores its value and
 * raises PropertyChanged with the property's name, so bound UI refreshes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Calbelia.Harmony.Web.Library.Common.Controls.UserControls
{
    public class VideoLink : INotifyPropertyChanged
    {
        private string m_LocalizedName;
        public string LocalizedName
        {
            get
            {
                return m_LocalizedName;
            }

            set
            {
                m_LocalizedName = value;
                // The event is raised on every set, even when the value is unchanged.
                PropertyChange("LocalizedName");
            }
        }

        private string m_VideoURI;
        public string VideoURI
        {
            get
            {
                return m_VideoURI;
            }

            set
            {
                m_VideoURI = value;
                PropertyChange("VideoURI");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no one is subscribed. The name passed in must match the property name
        /// exactly for bindings to react.
        /// </summary>
        private void PropertyChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    } 
}
