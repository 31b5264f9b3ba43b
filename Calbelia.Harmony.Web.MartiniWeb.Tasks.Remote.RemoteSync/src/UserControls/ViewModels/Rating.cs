/*
 * Pairs a rating value with its selected flag for binding, and raises PropertyChanged on every
 * set.
 */
using System.ComponentModel;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Remote.RemoteSync.UserControls.ViewModels
{
    /// <summary>
    /// One mark (0 to 10) of the setup rating offered after a sync, and whether the user picked it.
    /// </summary>
    public class Rating : INotifyPropertyChanged
    {
        private int m_RatingNumber;
        private bool m_IsSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public int RatingNumber
        {
            get { return m_RatingNumber; }
            set
            {
                m_RatingNumber = value;
                RaisePropertyChanged("RatingNumber");
            }
        }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            // Notifies even when the value is unchanged, so selecting the same rating again still
            // raises IsSelected.
            set
            {
                m_IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // Skipped when nothing subscribes, so values can be set before binding.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
