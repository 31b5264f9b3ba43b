using System.ComponentModel;
using System.Runtime.Serialization;

namespace Calbelia.Harmony.Web.Data.Web.DeviceManager
{
    /// <summary>
    /// What a language detection of taught commands came to; the results of the single-code and
    /// multi-code detections add what they found.
    /// </summary>
    [DataContract(Namespace = "http://www.calbelia.com/2009/08/Harmony.Web.Data.Web/")]
    public class DetectLanguageResultBase : INotifyPropertyChanged
    {
        private DetectLanguageStatus m_Status;

        [DataMember]
        public DetectLanguageStatus Status
        {
            get { return this.m_Status; }
            set
            {
                if (!object.Equals(this.m_Status, value))
                {
                    this.m_Status = value;
                    this.OnPropertyChanged("Status");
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

        private System.Collections.ObjectModel.ObservableCollection<CommandToLearn> m_DetectLanguageCommands;

        /// <summary>
        /// The commands to teach next when more are needed to tell the language.
        /// </summary>
        [DataMember]
        public System.Collections.ObjectModel.ObservableCollection<CommandToLearn> DetectLanguageCommands
        {
            get { return this.m_DetectLanguageCommands; }
            set
            {
                if (!object.Equals(this.m_DetectLanguageCommands, value))
                {
                    this.m_DetectLanguageCommands = value;
                    this.OnPropertyChanged("DetectLanguageCommands");
                }
            }
        }
    }
}
