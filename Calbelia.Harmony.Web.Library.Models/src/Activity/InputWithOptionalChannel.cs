/*
 * Holds an input's display name, optional channel and active state as an object that reports
 * changes through PropertyChanged. Name, Channel and HasChannel notify only when the new value
 * differs, while IsActiveInput notifies on every assignment, and InternalInputName and
 * IsTunerInput change silently. Channel and HasChannel are set separately, so nothing keeps them
 * consistent.
 */
using System.ComponentModel;

namespace Calbelia.Harmony.Web.Library.Models.Activity
{
    public class InputWithOptionalChannel : INotifyPropertyChanged
    {
        public InputWithOptionalChannel()
            : this(string.Empty, false)
        {
        }

        public InputWithOptionalChannel(string name)
            : this(name, false)
        {
        }

        /// <summary>
        /// Uses one name for both the internal and display name, while Channel stays null and
        /// HasChannel false until they are set.
        /// </summary>
        public InputWithOptionalChannel(string name, bool isTunerInput)
        {
            InternalInputName = name;
            Name = name;
            IsTunerInput = isTunerInput;
        }

        public InputWithOptionalChannel(string internalInputName, string name, bool isTunerInput)
        {
            InternalInputName = internalInputName;
            Name = name;
            IsTunerInput = isTunerInput;
        }

        private string m_Name;
        public string Name
        {
            get { return m_Name; }
            set
            {
                if (m_Name != value)
                {
                    m_Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string m_Channel;
        public string Channel
        {
            get { return m_Channel; }
            set
            {
                if (m_Channel != value)
                {
                    m_Channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }

        private bool m_HasChannel;
        public bool HasChannel
        {
            get { return m_HasChannel; }
            set
            {
                if (m_HasChannel != value)
                {
                    m_HasChannel = value;
                    OnPropertyChanged("HasChannel");
                }
            }
        }

        private bool m_IsActiveInput;
        public bool IsActiveInput
        {
            get { return m_IsActiveInput; }
            // Unlike the other setters, this raises the event even when the value is unchanged, so
            // setting true twice notifies twice.
            set
            {
                m_IsActiveInput = value;
                OnPropertyChanged("IsActiveInput");
            }
        }

        public string InternalInputName { get; set; }
        public bool IsTunerInput { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached, so setters called from a constructor raise no
        /// event.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
