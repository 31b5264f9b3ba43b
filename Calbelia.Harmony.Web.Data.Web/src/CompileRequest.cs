/*
 * Holds the state of one compile request: approximate size, download URLs, the binary
 * configuration bytes and a polling status. It raises PropertyChanged whenever a setter stores a
 * new value, so bound views update. Each setter compares before assigning, so reassigning the same
 * value raises nothing. ToString builds a one-line summary for logging.
 */
using System.ComponentModel;
using System.Text;
using Calbelia.Harmony.Web.Data.Web.Attributes;

namespace Calbelia.Harmony.Web.Data.Web
{
    public class CompileRequest:INotifyPropertyChanged
    {
        private int m_ApproximateSize;
        private string m_DownloadUrl;
        private string m_SimulationDownloadUrl;
        private byte[] m_BinaryConfiguration;
        private CompilationPollingStatus m_CompilationPollingStatus;

        public int ApproximateSize
        {
            get { return m_ApproximateSize; }
            set
            {
                if (m_ApproximateSize != value)
                {
                    m_ApproximateSize = value;
                    OnPropertyChanged("ApproximateSize");
                }
            }
        }


        public string DownloadUrl
        {
            get { return m_DownloadUrl; }
            set
            {
                if (m_DownloadUrl != value)
                {
                    m_DownloadUrl = value;
                    OnPropertyChanged("DownloadUrl");
                }
            }
        }

        public string SimulationDownloadUrl
        {
            get { return m_SimulationDownloadUrl; }
            set
            {
                if (m_SimulationDownloadUrl != value)
                {
                    m_SimulationDownloadUrl = value;
                    OnPropertyChanged("SimulationDownloadUrl");
                }
            }
        }
        
        [NonWebConvertable]
        public byte[] BinaryConfiguration
        {
            get { return m_BinaryConfiguration; }
            set
            {
                // Arrays compare by reference here, so assigning a different array that holds
                // identical bytes still counts as a change and raises the event.
                if (m_BinaryConfiguration != value)
                {
                    m_BinaryConfiguration = value;
                    OnPropertyChanged("BinaryConfiguration");
                }
            }
        }

        [NonWebConvertable]
        public CompilationPollingStatus CompilationPollingStatus
        {
            get { return m_CompilationPollingStatus; }
            set
            {
                if (m_CompilationPollingStatus != value)
                {
                    m_CompilationPollingStatus = value;
                    OnPropertyChanged("CompilationPollingStatus");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed by another thread
        /// between the null check and the call cannot cause a null invocation. With no subscribers
        /// nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString()
        {
            var toStringReturn = new StringBuilder();
            // A null URL prints as empty brackets and a null configuration as length 0, so
            // ToString does not throw on an unset request. Only the byte count of the
            // configuration is shown, never the bytes themselves.
            toStringReturn.Append("DownloadUrl [" + (this.DownloadUrl == null ? "" : this.DownloadUrl) + "] ");
            toStringReturn.Append("ApproximateSize [" + this.ApproximateSize + "] ");
            toStringReturn.Append("BinaryConfiguration.Length [" + (this.BinaryConfiguration == null ? 0 : this.BinaryConfiguration.Length) + "] ");
            toStringReturn.Append("CompilationPollingStatus [" + this.CompilationPollingStatus.ToString() + "] ");

            return toStringReturn.ToString();
        }
        #endregion
    }
}
