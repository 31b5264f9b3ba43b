using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Models
{
    /// <summary>
    /// Model class for a speaker device offered in an activity: whether the user picked it, and the
    /// volume it starts at, shown with a slider when that is visible.
    /// </summary>
    public class Speaker : INotifyPropertyChanged
    {
        #region Datamembers
        private bool m_IsSelected;
        private bool m_IsSliderVisible;
        private double m_Volume;
        #endregion Datamembers

        #region Properties

        /// <summary>
        /// The speaker device.
        /// </summary>
        public Data.Web.Device DeviceObj { get; set; }

        /// <summary>
        /// The volume the speaker reports as its own; -1 until known.
        /// </summary>
        public double DefaultVolume { get; set; }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public bool IsSliderVisible
        {
            get { return m_IsSliderVisible; }
            set
            {
                m_IsSliderVisible = value;
                RaisePropertyChanged("IsSliderVisible");
            }
        }

        /// <summary>
        /// The volume the speaker starts at in the activity; -1 leaves it unchanged.
        /// </summary>
        public double Volume
        {
            get { return m_Volume; }
            set
            {
                m_Volume = value;
                RaisePropertyChanged("Volume");
            }
        }

        #endregion Properties

        /// <summary>
        /// The device's name, as lists show it.
        /// </summary>
        public override string ToString()
        {
            return DeviceObj != null ? DeviceObj.Name : base.ToString();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
