/*
 * Holds the content type, status and download percentage of one download item and raises
 * PropertyChanged whenever one of them takes a new value, so bound views can refresh. Each setter
 * compares against the current value first, so assigning an unchanged value raises nothing.
 */
using System.ComponentModel;
namespace Calbelia.Harmony.Web.Library.Models.RemoteSyncAndProvisioningOperations
{
    public class DownloadContentDetail : INotifyPropertyChanged
    {
        #region - Members -

        private ContentType m_ContentType;
        private DownloadContentStatus m_DownloadContentStatus;
        /// <summary>
        /// The setter does not clamp this value, so any int, including negatives or values above
        /// 100, is stored as given.
        /// </summary>
        private int m_DownloadPercentage;

        #endregion

        #region - Properties -

        public ContentType ContentType
        {
            get { return m_ContentType; }
            set
            {
                if (value != ContentType)
                {
                    m_ContentType = value;
                    // The string must match the property name exactly, or listeners watching
                    // ContentType will not see the change.
                    OnPropertyChanged("ContentType");
                }
            }
        }

        public DownloadContentStatus DownloadContentStatus
        {
            get { return m_DownloadContentStatus; }
            set
            {
                if (value != DownloadContentStatus)
                {
                    m_DownloadContentStatus = value;
                    OnPropertyChanged("DownloadContentStatus");
                }
            }
        }

        public int DownloadPercentage
        {
            get { return m_DownloadPercentage; }
            set
            {
                if (value != DownloadPercentage)
                {
                    m_DownloadPercentage = value;
                    OnPropertyChanged("DownloadPercentage");
                }
            }
        }

        #endregion

        #region - INotifyPropertyChanged interface -

        /// <summary>
        /// The property change event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property changed notification
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Skips raising when nothing has subscribed, since invoking a null delegate would
            // throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
