using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// Model class for a zone of a multi-zone receiver offered in an activity: the zone device (id 0
    /// stands for "all zones") and whether the user included it.
    /// </summary>
    public class Zone : INotifyPropertyChanged
    {
        private bool m_IsIncluded;

        public string Name { get; set; }

        public long DeviceId { get; set; }

        public bool IsIncluded
        {
            get { return m_IsIncluded; }
            set
            {
                m_IsIncluded = value;
                RaisePropertyChanged("IsIncluded");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
